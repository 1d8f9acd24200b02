/*
 * Finds the tee boxes under this object, drops each one onto the ground, and places the colored
 * left and right tee markers beside them. Init must run first. It finds the GameProcess, the
 * hidden tee mesh and the ten marker objects by name. It then builds m_TeeList from the children
 * named RedTee, GoldTee, WhiteTee, BlueTee or BlackTee, and raycasts each one down to the ground.
 * GetTeePosition and SetTeeMarkPosition read m_TeeList by index, so the order of the tee children
 * in the hierarchy decides which position belongs to which tee type.
 */
using UnityEngine;
using System.Collections.Generic;

// 球爹地標記類
/* 若非特別主角或時間優化使用，否則要修改此類時請先告知以避免共用衝突問題。 */
public class Tee : MonoBehaviour 
{
	private GameProcess m_comGameProc = null;

	/********************** 球爹的3D物件開始 **********************/
	// 球爹mesh物件
	private GameObject m_comGO_TeeMesh;

	// 球爹標誌物件，不同顏色
	GameObject m_com_RedTeeMark_Left = null;
	GameObject m_com_RedTeeMark_Right = null;

	GameObject m_com_GoldTeeMark_Left = null;
	GameObject m_com_GoldTeeMark_Right = null;

	GameObject m_com_WhiteTeeMark_Left = null;
	GameObject m_com_WhiteTeeMark_Right = null;

	GameObject m_com_BlueTeeMark_Left = null;
	GameObject m_com_BlueTeeMark_Right = null;

	GameObject m_com_BlackTeeMark_Left = null;
	GameObject m_com_BlackTeeMark_Right = null;

	//取得球爹列表用
	private List<Transform> m_TeeList = null;

	/********************** 球爹的3D物件結束 **********************/

	/********************** 初始化開始 **********************/

	/* 球爹初始化
	 * 更動紀錄:
	 * 20170803取得地形Y值，並設定球爹相對於地形位置
	 * 20170807將前置參考與一些非數值之宣告也移到此，確保是在場景建立完成後才執行，不會遇到Unity未完成初始化的錯誤
	 */

	public void Init()
	{
		m_comGameProc = GameObject.Find("GameProcess").GetComponent<GameProcess>();

		/*************************** 3D物件初始化開始 ***************************/
		{
			m_comGO_TeeMesh = GameObject.Find("TeeMesh");
			if (m_comGO_TeeMesh)
			{
				m_comGO_TeeMesh.GetComponent<MeshRenderer>().enabled = false;
			}

			m_com_RedTeeMark_Left = GameObject.Find("RedTee_Left");
			m_com_RedTeeMark_Right = GameObject.Find("RedTee_Right");

			m_com_GoldTeeMark_Left = GameObject.Find("GoldTee_Left");
			m_com_GoldTeeMark_Right = GameObject.Find("GoldTee_Right");

			m_com_WhiteTeeMark_Left = GameObject.Find("WhiteTee_Left");
			m_com_WhiteTeeMark_Right = GameObject.Find("WhiteTee_Right");

			m_com_BlueTeeMark_Left = GameObject.Find("BlueTee_Left");
			m_com_BlueTeeMark_Right = GameObject.Find("BlueTee_Right");

			m_com_BlackTeeMark_Left = GameObject.Find("BlackTee_Left");
			m_com_BlackTeeMark_Right = GameObject.Find("BlackTee_Right");
		}
		/*************************** 3D物件初始化結束 ***************************/

		/*************************** 位置計算開始 ***************************/
		{
			if (null != m_TeeList)
			{
				m_TeeList.Clear();
			}
			else
			{
				m_TeeList = new List<Transform>();
			}

			//取得所有子物件第一id會是自己這個物件
			this.gameObject.GetComponentsInChildren<Transform>(m_TeeList);
			// GetComponentsInChildren puts this object's own Transform first, so dropping index 0
			// leaves only descendants. Descendants that are not tees are removed by the name
			// filter below.
			m_TeeList.RemoveAt(0); //移掉自己

			/* Layer ~ （排除Ball、Flag、Pole） */
			int layerMask = 1 << LayerMask.NameToLayer("Ball")
			                | 1 << LayerMask.NameToLayer("Flag")
			                | 1 << LayerMask.NameToLayer("Pole");
			// Inverting the mask makes the ray hit every layer except Ball, Flag and Pole, so it
			// lands on the ground rather than on the ball or pin.
			layerMask = ~layerMask;

			for (short Index = 0; Index < m_TeeList.Count; Index++)
			{
				if (m_TeeList[Index].name != "RedTee"
				    && m_TeeList[Index].name != "GoldTee"
				    && m_TeeList[Index].name != "WhiteTee"
				    && m_TeeList[Index].name != "BlueTee"
				    && m_TeeList[Index].name != "BlackTee")
				{
					// Removing an item shifts the next one into this slot, so Index steps back to
					// check that slot again.
					m_TeeList.RemoveAt(Index);
					Index--;

				}
				else
				{
					//20170803 取得地形Y值，並設定球爹相對於地形之位置
					RaycastHit _hit;
					// The ray starts 10 units above the tee, so ground up to 10 units above its
					// current position is still found. When nothing is hit, the tee keeps its
					// position.
					if(Physics.Raycast(
						new Vector3(m_TeeList[Index].position.x, m_TeeList[Index].position.y + 10.0f, m_TeeList[Index].position.z),
						Vector3.down, out _hit, Mathf.Infinity, layerMask)) 
					{	//實際球爹Y值 = 地形Y值 + 1/2球徑 (此時位置應為Mesh中心點)
						// Adding the ball radius puts the point at the ball's center height. For
						// example, ground at y 2.0 with a radius of 0.02 gives y 2.02.
						m_TeeList[Index].position = new Vector3(
							_hit.point.x,
							_hit.point.y + m_comGameProc.GetComPointer ().GetBall_Mana_Pointer ().GetGolfBallRadius(),
							_hit.point.z);
					}
				} //if (m_TeeList[i].name != "RedTee" && ...
			} //for (short i = 0; i < m_TeeList.Count; i++)
		} //{ //位置計算結束
	} // public void Init()

	/********************** 初始化結束 **********************/

	/********************** 一些主要Get/Set方法開始 **********************/

	// 取得球爹座標，回傳座標
	public Vector3 GetTeePosition(GolfParameter._TEE_BOX_TYPE nTeeIndex)
	{
		// Type values out of range return Vector3.zero. So do values past the number of tees
		// found, for example 4 when only three tees were found.
		if(nTeeIndex < 0 || (int)nTeeIndex >= 5)
		{
			return Vector3.zero;
		}
		if (nTeeIndex >= (GolfParameter._TEE_BOX_TYPE)m_TeeList.Count)
		{
			return Vector3.zero;
		}

		return m_TeeList[(int)nTeeIndex].position;
	} // public Vector3 GetTeePosition(GolfParameter._TEE_BOX_TYPE nTeeIndex)



	// 設定球爹mesh顯示與否
	public void ShowTee(bool show)
	{
		if (m_comGO_TeeMesh)
		{
			m_comGO_TeeMesh.GetComponent<MeshRenderer>().enabled = show;
		}
	}

	// 設定球爹mesh位置 (會比球稍高)
	public void SetTeePosition(Vector3 posi)
	{
		// This moves the renderer's own GameObject, so the whole tee mesh object moves.
		if (m_comGO_TeeMesh)
		{
			m_comGO_TeeMesh.GetComponent<MeshRenderer>().transform.position = posi;
		}
	}

	// 設定球爹的標誌位置，顏色不同
	public void SetTeeMarkPosition(Vector3 vShotPathFirstPosi)
	{
		// Indexes 0 to 4 are read directly, so Init must have found at least five tees. The
		// forward offset shrinks from 0.6 for red to 0.2 for black, setting each marker pair's
		// distance ahead of its tee.
		MoveTeeMark(ref m_com_RedTeeMark_Left, ref m_com_RedTeeMark_Right, m_TeeList[0].position, vShotPathFirstPosi, 0.6f);
		MoveTeeMark(ref m_com_GoldTeeMark_Left, ref m_com_GoldTeeMark_Right, m_TeeList[1].position, vShotPathFirstPosi, 0.5f);
		MoveTeeMark(ref m_com_WhiteTeeMark_Left, ref m_com_WhiteTeeMark_Right, m_TeeList[2].position, vShotPathFirstPosi, 0.4f);
		MoveTeeMark(ref m_com_BlueTeeMark_Left, ref m_com_BlueTeeMark_Right, m_TeeList[3].position, vShotPathFirstPosi, 0.3f);
		MoveTeeMark(ref m_com_BlackTeeMark_Left, ref m_com_BlackTeeMark_Right, m_TeeList[4].position, vShotPathFirstPosi, 0.2f);
	}

	// 依球爹與射線位置擺放左右標誌
	private void MoveTeeMark(ref GameObject objLeft, ref GameObject objRight, Vector3 vTeePosi, Vector3 vShotPathFirstPosi, float fIntervalDist)
	{
		// 以球爹的高度為準
		vShotPathFirstPosi.y = vTeePosi.y;

		Vector3 vOffsetLR;
		Vector3 vOffsetRL;
		Vector3 vRayPosition;
		// Vector3.Normalize returns zero when the shot point is at the tee's horizontal position.
		// In that case both markers land on the ground at the tee itself.
		Vector3 vdir = Vector3.Normalize(vShotPathFirstPosi - vTeePosi);
		// With dir (0,0,1), Cross(dir, up) is (-1,0,0) and Cross(up, dir) is (1,0,0). After
		// scaling by 3 and adding 0.6 forward for red, the offsets become (-3,0,0.6) and
		// (3,0,0.6).
		vOffsetLR = Vector3.Cross(vdir, Vector3.up).normalized;
		vOffsetRL = Vector3.Cross(Vector3.up, vdir).normalized;

		vOffsetLR *= 3.0f;
		vOffsetRL *= 3.0f;
		vOffsetLR += (vdir * fIntervalDist);
		vOffsetRL += (vdir * fIntervalDist);

		RaycastHit hit;
		/* Layer ~ （排除Ball、Flag、Pole） */
		int layerMask = 1 << LayerMask.NameToLayer("Ball")
		                | 1 << LayerMask.NameToLayer("Flag")
		                | 1 << LayerMask.NameToLayer("Pole");
		layerMask = ~layerMask;

		// LEFT
		vRayPosition = vTeePosi + vOffsetLR;
		// Starting 100 units up lets the downward ray find ground that is higher than the tee at
		// the marker spot. When nothing is hit, the marker keeps its old position.
		vRayPosition.y += 100.0f; //射線從上往下照
		if (Physics.Raycast(vRayPosition, -Vector3.up, out hit, Mathf.Infinity, layerMask))
		{
			objLeft.transform.position = hit.point;
		}

		// RIGHT
		vRayPosition = vTeePosi + vOffsetRL;
		vRayPosition.y += 100.0f; //射線從上往下照
		if (Physics.Raycast(vRayPosition, -Vector3.up, out hit, Mathf.Infinity, layerMask))
		{
			objRight.transform.position = hit.point;
		}
	}
}
