using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The current hole's cup, on "GameProcess". Init runs for each hole (ComponentPointer.NextHole)
/// and reads the course objects of the active hole: the cup marker "HoleCupPosi" at the bottom of
/// the cup, every cup of the hole (objects named "..._HoleCupPosi"; a putting zone has several, one
/// of which SelectHolecupIndex picks) and the QuaveVex target zones ("TargetZone_" + the
/// QUAVEVEX_TARGET_INDEX name). The top position is the cup's rim (bottom + cup height), where the
/// pole and the shot aim. The driving range places the cup itself through SetHolecupPosi and
/// SetHolecupTopPosi; a hole without an active "HoleCupPosi" keeps the cup placed last.
/// </summary>
public class Holecup : MonoBehaviour
{
	private GameProcess m_comGameProc				= null;
	private Transform m_transHolecup				= null;
	private Vector3 m_vHolecupTopPosi				= Vector3.zero;
	private List<Transform> m_listHolecup			= null;
	private short m_nHolecupIndex					= 0;
	private Transform[] m_transTargetZone			= null;
	private Transform m_transHolecupMarker			= null;
	private Transform m_transDart					= null;

	public void Init()
	{
		m_comGameProc		= GameObject.Find("GameProcess").GetComponent<GameProcess>();
		m_listHolecup		= new List<Transform>();
		m_nHolecupIndex		= 0;

		GameObject goTerrain = GameObject.Find("Terrain");
		if (goTerrain)
		{
			foreach (Transform trans in goTerrain.GetComponentsInChildren<Transform>())
			{
				if (trans.name.EndsWith("_HoleCupPosi"))
				{
					m_listHolecup.Add(trans);
				}
			}
		}

		// Without an active cup marker (the driving range's short-game drills) the cup placed last
		// stays: the range moves it itself.
		GameObject goHolecup = GameObject.Find("HoleCupPosi");
		if (goHolecup)
		{
			SetHolecupBottom(goHolecup.transform);
		}
		else if (m_transHolecup == null && m_listHolecup.Count > 0)
		{
			SetHolecupBottom(m_listHolecup[0]);
		}
		else if (m_transHolecup == null)
		{
			// A course without a cup: the cup is the GameProcess object itself.
			SetHolecupBottom(transform);
		}
		m_transHolecupMarker = m_transHolecup;
		GameObject goDart = GameObject.Find("Dart1");
		m_transDart = goDart ? goDart.transform : m_transHolecupMarker;

		int nTargetCount = System.Enum.GetValues(typeof(QuaveVex_Type.QUAVEVEX_TARGET_INDEX)).Length;
		m_transTargetZone = new Transform[nTargetCount];
		for (int i = 0; i < nTargetCount; i++)
		{
			GameObject goTarget = GameObject.Find("TargetZone_" + (QuaveVex_Type.QUAVEVEX_TARGET_INDEX)i);
			m_transTargetZone[i] = goTarget ? goTarget.transform : null;
		}
	}

	// The cup with its bottom at trans: the rim is one cup height above it.
	private void SetHolecupBottom(Transform trans)
	{
		m_transHolecup		= trans;
		m_vHolecupTopPosi	= trans.position;
		m_vHolecupTopPosi.y	+= m_comGameProc.GetComPointer().GetConstants_Pointer().m_HoleCupHeight;
	}

	/// <summary>
	/// The cup the shot aims at. In a QuaveVex target battle that is the target zone chosen last
	/// (Play_QuaveVex.ChangeTarget reads it to move the flag there), and in the golf dart the board
	/// "Dart1" the distance selector moved; putting keeps the cup SelectHolecupIndex picked.
	/// </summary>
	public Transform GetHolecupPosi()
	{
		if (m_comGameProc != null && m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX)
		{
			QuaveVexInfo comQuaveVexInfo = m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer();
			if (comQuaveVexInfo.GetCurPlayMainType() == (short)QUAVEVEX_MAIN_GAME_TYPE.FMGT_TARGET_BATTLE)
			{
				return GetHolecupPosi_QuaveVexTargetZone((QuaveVex_Type.QUAVEVEX_TARGET_INDEX)comQuaveVexInfo.GetCurPlayTargetIdx());
			}
			if (comQuaveVexInfo.GetCurPlayMainType() == (short)QUAVEVEX_MAIN_GAME_TYPE.FMGT_GOLFDART)
			{
				return m_transDart;
			}
		}
		return m_transHolecup;
	}

	public void SetHolecupPosi(Transform trans)
	{
		m_transHolecup = trans;
	}

	public Vector3 GetHolecupTopPosi()
	{
		return m_vHolecupTopPosi;
	}

	public void SetHolecupTopPosi(Vector3 vPosi)
	{
		m_vHolecupTopPosi = vPosi;
	}

	/// <summary>
	/// The transform of a QuaveVex target zone, or the hole's cup marker when the course has no such
	/// zone (the drive-to-tile target 8: the tiles lie around the marker).
	/// </summary>
	public Transform GetHolecupPosi_QuaveVexTargetZone(QuaveVex_Type.QUAVEVEX_TARGET_INDEX nIndex)
	{
		if (m_transTargetZone != null && (int)nIndex >= 0 && (int)nIndex < m_transTargetZone.Length && m_transTargetZone[(int)nIndex] != null)
		{
			return m_transTargetZone[(int)nIndex];
		}
		return m_transHolecupMarker;
	}

	/// <summary>
	/// Makes one of the hole's cups, picked at random, the current cup; returns its index.
	/// </summary>
	public short SelectHolecupIndex()
	{
		if (m_listHolecup == null || m_listHolecup.Count == 0)
		{
			return 0;
		}
		return SelectHolecupIndex((byte)Random.Range(0, m_listHolecup.Count));
	}

	/// <summary>
	/// Makes the hole's cup of that index the current cup (an index out of range keeps the cup).
	/// </summary>
	public short SelectHolecupIndex(byte nIndex)
	{
		if (m_listHolecup != null && nIndex < m_listHolecup.Count)
		{
			m_nHolecupIndex = nIndex;
			SetHolecupBottom(m_listHolecup[nIndex]);
		}
		return m_nHolecupIndex;
	}

	/// <summary>
	/// Resizes the cup (and the green around it) to the radius of the putting level chosen in the
	/// game settings, through the course's ChangeHolecupSize when it has one.
	/// </summary>
	public void PlayGameChangeHolecupSize()
	{
		GameObject goTerrain = GameObject.Find("Terrain");
		ChangeHolecupSize comChangeSize = goTerrain ? goTerrain.GetComponent<ChangeHolecupSize>() : null;
		if (comChangeSize == null)
		{
			return;
		}

		Constants comConstants = m_comGameProc.GetComPointer().GetConstants_Pointer();
		float fRadius = comConstants.GetPuttingLevelHolecupRaidus(CCEnv.Instance.GetPuttingLevel());
		comChangeSize.RechangeHolecupGreenSize(m_transHolecup, comConstants.GetBaseHolecupRadius(), fRadius, comConstants.m_HoleCupHeight);
	}
}
