/*
 * Keeps a set fraction of the trees under this object, scales the kept ones and hides the rest.
 * Each frame it turns the kept trees to face the main camera around their vertical axis. Init
 * builds the list and must run before Update does anything. Update also waits until GameProcess
 * reports that its asset bundles have finished loading.
 */
using UnityEngine;
using System.Collections.Generic;

public class TreeBillboard : MonoBehaviour 
{
	// 取得主要物件，顯示面向與主要物件位置相對方向
	public GameObject target = null;

	private GameProcess m_comGameProc = null;

	//樹木物件列表，取得樹木物件
	private List<Transform> m_comTreeOBJList = null;

	//棵樹放大倍率
	public float m_fBillboardScale = 1.0f;

	// 提供大量樹木略過Billboard功能，僅使用設定比例取得一定數量Billboard樹木, 0.1 ~ 100% ( 消耗CPU資源大戶 )
	public float m_fUseBillboardRate = 1.0f; // 百分比

	public void Init()
	{
		m_comGameProc = GameObject.Find("GameProcess").GetComponent<GameProcess>();

		//取得主要物件，顯示面向與主要物件位置相對方向
		target = GameObject.Find("Main Camera");

		//樹木物件列表
		if (null != m_comTreeOBJList)
		{
			m_comTreeOBJList.Clear ();
		}
		else
		{
			m_comTreeOBJList = new List<Transform> ();
		}
		//取得所有子物件第一id會是自己這個物件
		this.gameObject.GetComponentsInChildren<Transform>(m_comTreeOBJList);
		//移掉自己
		m_comTreeOBJList.RemoveAt (0);

		// 提供大量樹木略過Billboard功能，僅使用設定比例取得一定數量Billboard樹木, 0.1 ~ 100% ( 消耗CPU資源大戶 )
		if (m_fUseBillboardRate > 1.0f) m_fUseBillboardRate = 1.0f;
		// A rate of zero or below becomes 0.01, which is a step of 100 trees.
		if (m_fUseBillboardRate <= 0.0f) m_fUseBillboardRate = 0.01f;

		short index, index2;
		Transform comTransform;
		// The rate becomes a step. A rate of 0.25 gives 4, keeping trees at original positions 0,
		// 4, 8 and so on. A rate of 0.3 gives 3.33, which is cut to 3.
		byte byTreeRenderRate = (byte)(1.0f / m_fUseBillboardRate);

		for(index = 0, index2 = 0; index < m_comTreeOBJList.Count; index++, index2++)
		{
			// index2 counts original positions while index steps back after each removal, so the
			// step follows the trees' original order.
			if (index2 % byTreeRenderRate == 0)
			{
				comTransform = m_comTreeOBJList [index].GetComponent<Transform> ();
				comTransform.localScale = new Vector3 (comTransform.localScale.x * m_fBillboardScale,
					comTransform.localScale.y * m_fBillboardScale, 
					comTransform.localScale.z * m_fBillboardScale);
			}
			else
			{
				// Hide the tree through its own object, so trees sharing a name do not matter.
				m_comTreeOBJList [index].gameObject.SetActive (false);
                m_comTreeOBJList.RemoveAt (index);
                index--; // 物件已被移除
            }
		}
	}

	void Update () 
	{
		if (null == m_comGameProc)
		{
			return;
		}

		if (false == m_comGameProc.IsCompleteLoadAssetsBundle ())
		{
			return;
		}

		//樹木物件, 不為空的時候做
		if (null != m_comTreeOBJList)
		{
			Vector3 vCompare = Vector3.zero;
			//取得樹木列表去判斷
			for(short index = 0; index < m_comTreeOBJList.Count; index++)
			{
				//看向主角(Camera)
				vCompare = target.transform.position - m_comTreeOBJList[index].position;
				// Zeroing x and z gives a look point at the camera's x and z but at the tree's own
				// height, so trees only turn about y. For example, a camera at (10,5,0) and a tree
				// at the origin give a look point of (10,0,0).
				vCompare.x = 0;
				vCompare.z = 0;
				m_comTreeOBJList[index].LookAt (target.transform.position - vCompare);
			}
		}
	}
}
