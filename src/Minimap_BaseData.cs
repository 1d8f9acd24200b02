/*
 * Draws a golf hole minimap on the UI: it projects 3D world positions (balls, aim pole, hole cup)
 * onto a per-hole minimap image and shows distance, height and wind readouts. CopyBaseData
 * supplies each hole's tee and hole pixel positions on an unscaled reference map, Init looks up
 * the scene objects by name, and NextHole selects the hole and derives the scale factors. Every
 * later Set call converts positions through Convert3DtoMinimapUI2D, so the calls must come in that
 * order. SetBallPoleHolePosi stores the three converted positions, which it then uses to stretch
 * and rotate the two connecting lines.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using com.kleberswf.lib.core;

public class Minimap_BaseData : MonoBehaviour
{

	/// <summary>
	/// Handles to the named minimap sign objects, plus the last converted 2D positions of ball,
	/// pole and hole, which the line drawing reads back.
	/// </summary>
	public struct _MINIMAP_SIGN_UI_INFO
	{
		public GameObject comHolecupPosi;
		public GameObject comNextDistBack;
		public GameObject comNextDistText;
		public GameObject comPolePosi;
		public GameObject comCurDistText;
		public GameObject comCurHeightText;
		public GameObject comCurPlayerBallPosi;
		public GameObject[] comPlayerBallPosi;
		public GameObject comWindBack;
		public GameObject comWindDirection;
		public GameObject comWindText;
		public GameObject comBallToPoleLine;
		public GameObject comPoleToHoleLine;
		public Vector2 v2D_CurBallPosi;
		public Vector2 v2D_PolePosi;
		public Vector2 v2D_HolePosi;
	}

	// game process
	private GameProcess m_comGameProc = null;

	// common
	private GameObject[] m_comMinimapImageList = null;
	public Text textDist;
	public Text textHeight;
	public Text textNextDist;

	/// <summary>
	/// Pixel size of the reference map that the base tee and hole positions are measured on. Both
	/// position arrays are indexed by hole number minus one.
	/// </summary>
	public Vector2 m_OriginalMinimapSize;
	public Vector2[] m_BaseTeePosi;
	public Vector2[] m_BaseHolePosi;

	private _MINIMAP_SIGN_UI_INFO m_oMinimapInfo;
	/// <summary>
	/// Shown image width divided by reference width; applied last so reference pixels land on the
	/// image's actual size.
	/// </summary>
	private float m_fMinimapImageRatio = 1f;
	/// <summary>
	/// Reference-map pixels per world unit for the current hole, from NextHole.
	/// </summary>
	private float m_fScaleRatio = 1f;

	private byte m_nHoleIdx;
	private Vector2 m_MinimapSize;
	private Vector3 m_BlackTeePosi;


	/// <summary>
	/// Copies element by element, so later changes to the caller's arrays do not reach this
	/// component.
	/// </summary>
	public void CopyBaseData(Vector2 OriginalMinimapSize, Vector2[] BaseTeePosi, Vector2[] BaseHolePosi)
	{
		m_OriginalMinimapSize = OriginalMinimapSize;
		m_BaseTeePosi = new Vector2[BaseTeePosi.Length];
		m_BaseHolePosi = new Vector2[BaseHolePosi.Length];

		for(byte i = 0; i < BaseTeePosi.Length; i++)
		{
			m_BaseTeePosi[i] = BaseTeePosi[i];
		}

		for(byte i = 0; i < BaseHolePosi.Length; i++)
		{
			m_BaseHolePosi[i] = BaseHolePosi[i];
		}
	}


	//---------------------------------------------------------------

	public void Init()
	{
		// init language
		textDist.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(149);
		// Label texts come from the string table by fixed ids.
		textHeight.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(150);
		textNextDist.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(151);

		// process
		m_comGameProc = GameObject.Find("GameProcess").GetComponent<GameProcess>();

		// minimap
		// - image
		m_comMinimapImageList = new GameObject[18];
		// Looks up one image per hole, Minimap_Hole_01_Image to Minimap_Hole_18_Image;
		// GameObject.Find returns null for missing or inactive objects, which NextHole tolerates.
		for(byte i = 0; i < 18; i++)
		{
			string szOBJName = string.Format("Minimap_Hole_{0:D2}_Image", i+1);
			m_comMinimapImageList[i] = GameObject.Find(szOBJName);
		}

		// minimap sign
		m_oMinimapInfo = new _MINIMAP_SIGN_UI_INFO();

		m_oMinimapInfo.comHolecupPosi = GameObject.Find("Minimap_Sign_UI_Holecup");
		m_oMinimapInfo.comNextDistBack = GameObject.Find("Minimap_Sign_Next_Dist");
		m_oMinimapInfo.comNextDistText = GameObject.Find("Minimap_Sign_Next_Dist_Text");
		m_oMinimapInfo.comPolePosi = GameObject.Find("Minimap_Sign_UI_Pole");
		m_oMinimapInfo.comCurDistText = GameObject.Find("Minimap_Sign_Cur_Dist_Text");
		m_oMinimapInfo.comCurHeightText = GameObject.Find("Minimap_Sign_Cur_Height_Text");
		m_oMinimapInfo.comCurPlayerBallPosi = GameObject.Find("Minimap_Sign_CurrentPlayer_BallPosi");

		m_oMinimapInfo.comPlayerBallPosi = new GameObject[4];
		// Four player ball markers; SetPlayerBallPosi never shows more than this array holds.
		for(byte i = 0; i < 4; i++)
		{
			string szOBJName = string.Format("Minimap_Sign_Player{0}_BallPosi", (i+1));
			m_oMinimapInfo.comPlayerBallPosi[i] = GameObject.Find(szOBJName);
		}

		m_oMinimapInfo.comWindBack = GameObject.Find("Minimap_Sign_Wind_Back");
		m_oMinimapInfo.comWindDirection = GameObject.Find("Minimap_Sign_Wind_Direction");
		m_oMinimapInfo.comWindText = GameObject.Find("Minimap_Sign_Wind_Text");

		m_oMinimapInfo.comBallToPoleLine = GameObject.Find("Minimap_Sign_BallToPole_Line");
		m_oMinimapInfo.comPoleToHoleLine = GameObject.Find("Minimap_Sign_PoleToHole_Line");

		m_oMinimapInfo.v2D_CurBallPosi = Vector3.zero;
		m_oMinimapInfo.v2D_PolePosi = Vector3.zero;
		m_oMinimapInfo.v2D_HolePosi = Vector3.zero;
	}

	public void EnablecMinimap(bool enable)
	{
		gameObject.SetActive(enable);
	}

	/// <summary>
	/// nHoleIdx is 1-based, 1 to 18. Hides every hole image, shows the chosen one and derives both
	/// ratios; if that hole's image is missing it returns before m_fScaleRatio and m_BlackTeePosi
	/// are updated.
	/// </summary>
	public void NextHole(byte nHoleIdx, Vector3 vBlackTeePosi, Vector3 vHolePosi)
	{
		m_nHoleIdx = nHoleIdx;

		for(byte i = 0; i < m_comMinimapImageList.Length; i++)
		{
			if(m_comMinimapImageList[i])
				m_comMinimapImageList[i].SetActive(false);
		}

		if(m_comMinimapImageList[nHoleIdx-1] == null)
			return;

		m_comMinimapImageList[nHoleIdx-1].SetActive(true);
		RectTransform comRect = m_comMinimapImageList[nHoleIdx-1].GetComponent<RectTransform>();
		m_MinimapSize.x = comRect.rect.size.x;
		m_MinimapSize.y = comRect.rect.size.y;

		m_BlackTeePosi = vBlackTeePosi;

		// Example: displayed width 500 with reference width 1000 gives 0.5.
		m_fMinimapImageRatio = m_MinimapSize.x / (float)m_OriginalMinimapSize.x;

		float fTeeToHoleDist;
		Vector3 p1 = vBlackTeePosi;
		Vector3 p2 = vHolePosi;
		// Levels the tee to the hole's height so elevation does not stretch the horizontal
		// distance.
		p1.y = p2.y;
		float fRealDist = Vector3.Magnitude(p1-p2);
		Vector2 v1 = m_BaseTeePosi[nHoleIdx-1];
		Vector2 v2 = m_BaseHolePosi[nHoleIdx-1];
		fTeeToHoleDist = Vector2.Distance(v1, v2);

		// Example: 400 reference pixels between base tee and hole over 200 world units of level
		// distance gives 2 pixels per unit.
		m_fScaleRatio = fTeeToHoleDist / fRealDist;
	}
	
	/// <summary>
	/// Maps a world point to image coordinates relative to the tee. X is the tee minus the point, Z
	/// is the point minus the tee, and Y is flipped against the reference height. Example: tee
	/// (10,_,0), point (0,_,50), scale 2, base tee (300,100), reference height 1000, image ratio
	/// 0.5: offsets (20,100), reference (320,200), flipped (320,800), result (160,400).
	/// </summary>
	public Vector2 Convert3DtoMinimapUI2D(Vector3 vPosi)
	{
		Vector2 vConvert2DPosi;
		Vector3 vRatioWorldPosi = new Vector3();


		vRatioWorldPosi.x = (m_BlackTeePosi.x - vPosi.x) * m_fScaleRatio;
		vRatioWorldPosi.z = (vPosi.z - m_BlackTeePosi.z) * m_fScaleRatio;

		vConvert2DPosi.x = m_BaseTeePosi[m_nHoleIdx-1].x + vRatioWorldPosi.x;
		vConvert2DPosi.y = m_BaseTeePosi[m_nHoleIdx-1].y + vRatioWorldPosi.z;

		vConvert2DPosi.y = m_OriginalMinimapSize.y - vConvert2DPosi.y;

		vConvert2DPosi = vConvert2DPosi * m_fMinimapImageRatio;

		return vConvert2DPosi;
	}

	public void SetBallPoleHolePosi(Vector3 vCurBallPosi, Vector3 vPolePosi, Vector3 vHolePosi)
	{
		float fAngle;
		float fDist;

		// Positive when the pole stands above the ball; SetPolePosi picks the ▲ or ▼ sign from
		// this.
		float fToIPCurHeight = vPolePosi.y - vCurBallPosi.y;
		// Flattens the ball to pole height before measuring, so the shown distance is horizontal
		// only.
		vCurBallPosi.y = vPolePosi.y;
		float fToIPCurDist = (vPolePosi - vCurBallPosi).magnitude;


		vPolePosi.y = vHolePosi.y;
		float fToIPHoleDist = (vHolePosi - vPolePosi).magnitude;

		// These three calls must come first because they fill the v2D positions that the line code
		// below reads.
		SetCurBallPosi(vCurBallPosi);
		SetPolePosi(vPolePosi, fToIPCurDist, fToIPCurHeight);
		SetHolePosi(vHolePosi, fToIPHoleDist);


		// A point 100 units to the right gives a horizontal reference direction; the angle between
		// it and the ball-to-pole direction becomes the line's Z rotation.
		Vector3 pivot = new Vector3(m_oMinimapInfo.v2D_CurBallPosi.x + 100f, m_oMinimapInfo.v2D_CurBallPosi.y);
		Vector3 center = m_oMinimapInfo.v2D_CurBallPosi;
		Vector3 dst = m_oMinimapInfo.v2D_PolePosi;


		Vector3 pivot_center = (pivot - center).normalized;
		Vector3 dst_center = (dst - center).normalized;

		fAngle = m_comGameProc.GetComPointer().GetUtility_Pointer().ContAngle2D(pivot_center, dst_center);
		fDist = Vector2.Distance(m_oMinimapInfo.v2D_CurBallPosi, m_oMinimapInfo.v2D_PolePosi);

		Transform comTrans = m_oMinimapInfo.comBallToPoleLine.GetComponent<Transform>();
		RectTransform comRect = m_oMinimapInfo.comBallToPoleLine.GetComponent<RectTransform>();
		// The line is placed at the ball, sized to the ball-to-pole length and given a fixed
		// thickness.
		comRect.sizeDelta = new Vector2(fDist, 3.5f);
		comTrans.localPosition = new Vector3(m_oMinimapInfo.v2D_CurBallPosi.x, m_oMinimapInfo.v2D_CurBallPosi.y, 0f);
		comTrans.localEulerAngles = new Vector3(0, 0, fAngle);


		// Same construction for the pole-to-hole line, anchored at the pole.
		pivot = new Vector3(m_oMinimapInfo.v2D_PolePosi.x + 100f, m_oMinimapInfo.v2D_PolePosi.y);
		center = m_oMinimapInfo.v2D_PolePosi;
		dst = m_oMinimapInfo.v2D_HolePosi;


		pivot_center = (pivot - center).normalized;
		dst_center = (dst - center).normalized;

		fAngle = m_comGameProc.GetComPointer().GetUtility_Pointer().ContAngle2D(pivot_center, dst_center);
		fDist = Vector2.Distance(m_oMinimapInfo.v2D_PolePosi, m_oMinimapInfo.v2D_HolePosi);

		comTrans = m_oMinimapInfo.comPoleToHoleLine.GetComponent<Transform>();
		comRect = m_oMinimapInfo.comPoleToHoleLine.GetComponent<RectTransform>();
		comRect.sizeDelta = new Vector2(fDist, 3f);
		comTrans.localPosition = new Vector3(m_oMinimapInfo.v2D_PolePosi.x, m_oMinimapInfo.v2D_PolePosi.y, 0f);
		comTrans.localEulerAngles = new Vector3(0, 0, fAngle);
	}

	/// <summary>
	/// Hides all four markers, then shows and positions one per list entry, up to the number of
	/// markers.
	/// </summary>
	public void SetPlayerBallPosi(List<Vector3> listBallPosi)
	{
		byte nPlayerCount = (byte)listBallPosi.Count;
		if(nPlayerCount > m_oMinimapInfo.comPlayerBallPosi.Length)
			nPlayerCount = (byte)m_oMinimapInfo.comPlayerBallPosi.Length;

		for(byte i=0; i < m_oMinimapInfo.comPlayerBallPosi.Length; i++)
			m_oMinimapInfo.comPlayerBallPosi[i].SetActive(false);

		for(byte i=0; i < nPlayerCount; i++)
		{
			m_oMinimapInfo.comPlayerBallPosi[i].SetActive(true);
			Vector2 v2D = Convert3DtoMinimapUI2D(listBallPosi[i]);
			Transform comTrans = m_oMinimapInfo.comPlayerBallPosi[i].GetComponent<Transform>();
			comTrans.localPosition = new Vector3(v2D.x, v2D.y, 0f);
		}
	}

	/// <summary>
	/// Moves the world XZ plane into XY so the 2D angle helper can compare shot and wind
	/// directions; the arrow is rotated relative to the shot direction.
	/// </summary>
	public void SetWindInfo(Vector3 vShotDir, Vector3 vWindDir, float fWindPower)
	{
		vShotDir.y = vShotDir.z;
		vShotDir.z = 0f;
		vWindDir.y = vWindDir.z;
		vWindDir.z = 0f;
		float fAngle = m_comGameProc.GetComPointer().GetUtility_Pointer().ContAngle2D(vShotDir, vWindDir);

		Transform comTrans = m_oMinimapInfo.comWindDirection.GetComponent<Transform>();
		comTrans.localEulerAngles = new Vector3(0, 0, fAngle);

		Text comText = m_oMinimapInfo.comWindText.GetComponent<Text>();
		// Wind power is taken as metres per second; otherwise it is scaled by M2MPH.
		if(m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitSpeed() == GolfParameter.UNIT_SPEED.US_METER)
			comText.text = string.Format("{0:F1}m/sec", fWindPower);
		else
			comText.text = string.Format("{0:F1}mph", (fWindPower * m_comGameProc.GetComPointer().GetConstants_Pointer().M2MPH));
	}

	/// <summary>
	/// Returns silently when Init did not find the marker, leaving the previous v2D_CurBallPosi in
	/// place.
	/// </summary>
	public void SetCurBallPosi(Vector3 vCurBallPosi)
	{
		if(m_oMinimapInfo.comCurPlayerBallPosi == null)
			return;

		m_oMinimapInfo.v2D_CurBallPosi = Convert3DtoMinimapUI2D(vCurBallPosi);
		Transform comTrans = m_oMinimapInfo.comCurPlayerBallPosi.GetComponent<Transform>();
		comTrans.localPosition = new Vector3(m_oMinimapInfo.v2D_CurBallPosi.x, m_oMinimapInfo.v2D_CurBallPosi.y, 0f);
	}

	/// <summary>
	/// fToIPDist and fToIPHeight are in metres and are converted with M2Y or M2FT to match the
	/// course unit settings.
	/// </summary>
	public void SetPolePosi(Vector3 vPolePosi, float fToIPDist, float fToIPHeight)
	{
		if(m_oMinimapInfo.comPolePosi == null)
			return;

		m_oMinimapInfo.v2D_PolePosi = Convert3DtoMinimapUI2D(vPolePosi);
		Transform comTrans = m_oMinimapInfo.comPolePosi.GetComponent<Transform>();
		comTrans.localPosition = new Vector3(m_oMinimapInfo.v2D_PolePosi.x, m_oMinimapInfo.v2D_PolePosi.y, 0f);

		if(m_oMinimapInfo.comCurDistText)
		{
			Text comTextDist = m_oMinimapInfo.comCurDistText.GetComponent<Text>();
			if(m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitLength() == GolfParameter.UNIT_LENGTH.UL_METER)
				comTextDist.text = string.Format("{0:F1}m", fToIPDist);
			else
				comTextDist.text = string.Format("{0:F1}yd", (fToIPDist * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y));

			// The sign and colour carry the direction, so only the magnitude is printed. A height
			// of exactly zero gets no sign and white text.
			float fHeight = Mathf.Abs(fToIPHeight);
			string szSign;
			Color col;

			if(fToIPHeight < 0)
			{
				szSign = string.Format("▼");
				col = new Color(0/255f, 181/255f, 255/255f, 255/255f);
			}
			else if(fToIPHeight > 0)
			{
				col = new Color(255/255f, 64/255f, 64/255f, 255/255f);
				szSign = string.Format("▲");
			}
			else
			{
				col = new Color(255/255f, 255/255f, 255/255f, 255/255f);
				szSign = string.Empty;
			}

			Text comTextHeight = m_oMinimapInfo.comCurHeightText.GetComponent<Text>();
			// Height has its own unit setting with three outcomes: metres, yards, or feet for any
			// other value.
			if(m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitHeight() == GolfParameter.UNIT_LENGTH.UL_METER)
				comTextHeight.text = string.Format("{0}{1:F1}m", szSign, fHeight);
			else if(m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitHeight() == GolfParameter.UNIT_LENGTH.UL_YARD)
				comTextHeight.text = string.Format("{0}{1:F1}yd", szSign, (fHeight * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y));
			else
				comTextHeight.text = string.Format("{0}{1:F1}ft", szSign, (fHeight * m_comGameProc.GetComPointer().GetConstants_Pointer().M2FT));

			comTextHeight.color = col;
		}
	}

	/// <summary>
	/// Unlike the other setters, this one can hide its own marker.
	/// </summary>
	public void SetHolePosi(Vector3 vHolePosi, float fNextDist)
	{
		if(m_oMinimapInfo.comHolecupPosi == null)
			return;

		m_oMinimapInfo.v2D_HolePosi = Convert3DtoMinimapUI2D(vHolePosi);
		Transform comTrans = m_oMinimapInfo.comHolecupPosi.GetComponent<Transform>();
		comTrans.localPosition = new Vector3(m_oMinimapInfo.v2D_HolePosi.x, m_oMinimapInfo.v2D_HolePosi.y, 0f);

		if(m_oMinimapInfo.comNextDistText)
		{
			// At 50 metres or less the cup marker is hidden and the distance text is left
			// unchanged. Example: 30 hides it; 120 shows it and prints 120.0m, or the yard
			// equivalent.
			if(50f >= fNextDist)
			{
				if(m_oMinimapInfo.comHolecupPosi)
					m_oMinimapInfo.comHolecupPosi.SetActive(false);
			}
			else
			{
				if(m_oMinimapInfo.comHolecupPosi)
					m_oMinimapInfo.comHolecupPosi.SetActive(true);

				Text comText = m_oMinimapInfo.comNextDistText.GetComponent<Text>();
				if(m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitLength() == GolfParameter.UNIT_LENGTH.UL_METER)
					comText.text = string.Format("{0:F1}m", fNextDist);
				else
					comText.text = string.Format("{0:F1}yd", (fNextDist * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y));
			}
		}
	}

	public void SetMinimapLine(GameObject comLineOBJ, Vector3 v1, Vector3 v2)
	{

	}

}
