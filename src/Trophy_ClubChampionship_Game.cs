/*
 * Holds an array of trophy objects assigned in the inspector. It returns one by byte index, or
 * null when the index is past the end of the array.
 */
using UnityEngine;

public class Trophy_ClubChampionship_Game : MonoBehaviour
{
    public GameObject[] comTrophyList;

    public GameObject GetTrophyGameObject(byte idx)
    {
        if (idx < 0 || idx >= comTrophyList.Length)
        {
            return null;
        }

        return comTrophyList[idx];
    }

    public GameObject GetThisTrophyRootGameObject()
    {
        return this.gameObject;
    }
}
