/*
 * Inspector list of world championship trophies, indexed by offset within that range; null past
 * the end.
 */
using UnityEngine;

using UnityEngine.UI;

using ObnoTro;





public class Trophy_WorldChampionship_Game : MonoBehaviour { 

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
