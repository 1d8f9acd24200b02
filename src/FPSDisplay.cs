/*
 * Shows frame time and rate on the Text component of its own GameObject. Each Update smooths the
 * frame time as a moving average weighted 0.1 toward the newest frame.
 */
using UnityEngine;
using UnityEngine.UI;

public  class FPSDisplay : MonoBehaviour
{
	Text textFPS = null;

	float deltaTime = 0.0f;

	//---------------	
	// member method
	void Awake()
	{
		Init();
	}

	public void Init()
	{
		textFPS		= GetComponent<Text>();
	}

	void Start()
	{

	}

	void Update()
	{
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
	}

	void OnGUI()
	{
		float msec	= deltaTime * 1000.0f;
		float fps	= 1.0f / deltaTime;

		textFPS.text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
	}
}
