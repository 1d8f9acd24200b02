using UnityEngine;
using UnityEngine.UI;

public class SetPuttingParam : MonoBehaviour {

	//Object.
	private GameProcess m_comGameProc;				//Gameprocess.
	/// <summary>
	/// Stays null until Init runs, so ShowActive and IsShowActive do nothing or report false before
	/// then.
	/// </summary>
	private GameObject m_comSetPuttingParam_Root;	//Rootオブジェクト.

	//--------------------------------------------------
	public void Init(float ballSpeedWeight, float ballRigidbodyDrag, float ballRigidbodyAfterMinute,
	                 float ballRigidbodyAfterRate, float ballRigidbodyAngularDrag, float greenDynamicFriction,
	                 float greenStaticFriction) {

		// GameObject.Find only returns active objects, so the panel and GameProcess must be active
		// when Init runs or these lookups come back null.
		m_comGameProc = GameObject.Find ("GameProcess").GetComponent<GameProcess> ();
		m_comSetPuttingParam_Root = GameObject.Find ("SetPuttingParam_Root");

		//BallSpeedRate.
		InputField comBallSpeedRate = GameObject.Find ("BallSpeedRate_Edit").GetComponent<InputField> ();
		// The "{0}" format uses the current culture, so 0.5 may show as "0.5" or "0,5", and the
		// handlers parse it back with that same culture.
		comBallSpeedRate.text = string.Format ("{0}", ballSpeedWeight);

		//BallRigidbodyDrag.
		comBallSpeedRate = GameObject.Find ("Ball_Rigidbody_Drag_Edit").GetComponent<InputField> ();
		comBallSpeedRate.text = string.Format ("{0}", ballRigidbodyDrag);

		//BallRigidbodyAfterMinute.
		comBallSpeedRate = GameObject.Find ("Ball_Rigidbody_Drag_After_Minute").GetComponent<InputField> ();
		comBallSpeedRate.text = string.Format ("{0}", ballRigidbodyAfterMinute);

		//BallRigidbodyAfterRate.
		comBallSpeedRate = GameObject.Find ("Ball_Rigidbody_Drag_After_Rate").GetComponent<InputField> ();
		comBallSpeedRate.text = string.Format ("{0}", ballRigidbodyAfterRate);

		//BallRigidbodyAngularDrag.
		comBallSpeedRate = GameObject.Find ("Ball_Rigidbody_AngDrag_Edit").GetComponent<InputField> ();
		comBallSpeedRate.text = string.Format ("{0}", ballRigidbodyAngularDrag);

		//GreenDynamicFriction.
		comBallSpeedRate = GameObject.Find ("GreenMaterial_DF_Edit").GetComponent<InputField> ();
		comBallSpeedRate.text = string.Format ("{0}", greenDynamicFriction);

		//GreenStaticFriction.
		comBallSpeedRate = GameObject.Find ("GreenMaterial_SF_Edit").GetComponent<InputField> ();
		comBallSpeedRate.text = string.Format ("{0}", greenStaticFriction);

		//Ballspeed.
		comBallSpeedRate = GameObject.Find ("PuttingShot_BallSpeed_Edit").GetComponent<InputField> ();
		// The test shot speed does not come from the arguments; every Init resets it to "1.0".
		comBallSpeedRate.text = "1.0";
	}

	//--------------------------------------------------
	public void ShowActive(bool show) {
		// Unity's overloaded bool check also treats a destroyed root as missing.
		if (m_comSetPuttingParam_Root) {
			m_comSetPuttingParam_Root.SetActive (show);
		}
	}

	//--------------------------------------------------
	public bool IsShowActive() {
		if (m_comSetPuttingParam_Root) {
			// activeSelf reports only the root's own flag, so it can be true while a hidden parent
			// keeps the panel invisible.
			return m_comSetPuttingParam_Root.activeSelf;
		}
		return false;
	}

	//--------------------------------------------------Events.
	public void OnBallSpeedRate_Edit_Change() {
		//InputField.
		InputField comBallSpeedRate = GameObject.Find ("BallSpeedRate_Edit").GetComponent<InputField> ();
		m_comGameProc.GetComPointer ().GetGolfParameter_Pointer ().PutterBallSpeedRate = (float)System.Convert.ToDouble (comBallSpeedRate.text);
	}

	//--------------------------------------------------
	public void OnBallRigidbodyDrag_Edit_Change() {
		//InputField.
		InputField comBallSpeedRate = GameObject.Find ("Ball_Rigidbody_Drag_Edit").GetComponent<InputField> ();
		m_comGameProc.GetComPointer ().GetConstants_Pointer ().BASE_BALL_PHYSIC_PUTTING_DRAG = (float)System.Convert.ToDouble (comBallSpeedRate.text);
	}

	//--------------------------------------------------
	public void OnBallRigidbodyDragAfterMinute_Edit_Change() {
		//InputField.
		InputField comBallSpeedRate = GameObject.Find ("Ball_Rigidbody_Drag_After_Minute").GetComponent<InputField> ();
		// Unlike the drag constants, this time setting is written to the ball manager itself.
		m_comGameProc.GetComPointer ().GetBall_Mana_Pointer().m_fPuttingRunDragAddTime = (float)System.Convert.ToDouble (comBallSpeedRate.text);
	}

	//--------------------------------------------------
	public void OnBallRigidbodyDragAfterRate_Edit_Change() {
		//InputField.
		InputField comBallSpeedRate = GameObject.Find ("Ball_Rigidbody_Drag_After_Rate").GetComponent<InputField> ();
		m_comGameProc.GetComPointer ().GetBall_Mana_Pointer().m_fPuttingRunDragWeight = (float)System.Convert.ToDouble (comBallSpeedRate.text);
	}

	//--------------------------------------------------
	public void OnBallRigidbodyAngularDrag_Edit_Change() {
		//InputField.
		InputField comBallSpeedRate = GameObject.Find ("Ball_Rigidbody_AngDrag_Edit").GetComponent<InputField> ();
		m_comGameProc.GetComPointer ().GetConstants_Pointer ().BASE_BALL_PHYSIC_PUTTING_ANGULAR_DRAG = (float)System.Convert.ToDouble (comBallSpeedRate.text);
	}

	//--------------------------------------------------
	public void OnGreenPhysicalMaterial_DynamicFriction_Edit_Change() {
		//InputField.
		InputField comBallSpeedRate = GameObject.Find ("GreenMaterial_DF_Edit").GetComponent<InputField> ();
		
		MeshCollider comGreen = GameObject.Find ("Green").GetComponent<MeshCollider> ();
		// Reading Collider.material gives this collider its own material instance, so the edit
		// affects only the Green collider.
		comGreen.material.dynamicFriction = (float)System.Convert.ToDouble (comBallSpeedRate.text);
	}

	//--------------------------------------------------
	public void OnGreenPhysicalMaterial_StaticFriction_Edit_Change() {
		//InputField.
		InputField comBallSpeedRate = GameObject.Find ("GreenMaterial_SF_Edit").GetComponent<InputField> ();
		
		MeshCollider comGreen = GameObject.Find ("Green").GetComponent<MeshCollider> ();
		comGreen.material.staticFriction = (float)System.Convert.ToDouble (comBallSpeedRate.text);
	}

	//--------------------------------------------------
	public void OnShotButton() {
		//InputField.
		InputField comBallSpeedRate = GameObject.Find ("PuttingShot_BallSpeed_Edit").GetComponent<InputField> ();
		float puttingBallSpeed = (float)System.Convert.ToDouble (comBallSpeedRate.text);
		// Only the speed is passed; the other five arguments are zero, so the shot uses the parsed
		// speed alone, e.g. text "1.0" fires with 1.0.
		m_comGameProc.GetComPointer ().GetBall_Mana_Pointer ().ShotProcess(puttingBallSpeed, 0f, 0f, 0f, 0f, 0f);
	}
}
