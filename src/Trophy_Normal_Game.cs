/*
 * Inspector list of normal trophy objects; the index is its offset within the normal range, and
 * null comes back past the end.
 */
using UnityEngine;

using UnityEngine.UI;

using ObnoTro;





public class Trophy_Normal_Game : MonoBehaviour { 

	public GameObject[]	comTrophyList;



	public GameObject GetTrophyGameObject(byte idx)

	{

		if(idx < 0 || idx >= comTrophyList.Length)

			return null;



		return comTrophyList[idx];

	}



	public GameObject GetThisTrophyRootGameObject()

	{

		return gameObject;

	}

}
