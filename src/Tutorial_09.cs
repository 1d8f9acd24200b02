using UnityEngine;
using UnityEngine.UI;
using com.kleberswf.lib.core;

/// <summary>
/// 튜토리얼 페이지 번호 9
/// </summary>
public class Tutorial_09 : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
