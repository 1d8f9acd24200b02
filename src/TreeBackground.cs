/*
 * Once Init is called, multiplies the local scale of every descendant Transform under this object
 * by m_fBillboardScale.
 */
using UnityEngine;
using System.Collections.Generic;

// 原本的樹幹類，改名區別之
public class TreeBackground : MonoBehaviour 
{
	//樹木物件列表，取得樹木物件
	private List<Transform> m_comTreeOBJList = null;

	//棵樹放大倍率
	public float m_fBillboardScale = 1.0f;

	/// <summary>
	/// Scaling multiplies the current scale, so each extra call compounds it. For example, a factor
	/// of 2 applied twice gives four times the original.
	/// </summary>
	public void Init()
	{
		m_comTreeOBJList = new List<Transform> ();
		//取得所有子物件第一id會是自己這個物件
		this.gameObject.GetComponentsInChildren<Transform>(m_comTreeOBJList);
		//移掉自己
		m_comTreeOBJList.RemoveAt (0);

		for(short i = 0; i < m_comTreeOBJList.Count; i++)
		{
			Transform comTransform = m_comTreeOBJList [i].GetComponent<Transform> ();
			comTransform.localScale = new Vector3 (comTransform.localScale.x * m_fBillboardScale,
				comTransform.localScale.y * m_fBillboardScale, 
				comTransform.localScale.z * m_fBillboardScale);
		}
	}
}
