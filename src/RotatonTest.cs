/*
 * Launches the attached Rigidbody once at Start with velocity -3.75 on x and y and a fast spin
 * about z.
 */
using UnityEngine;

public class RotatonTest : MonoBehaviour {

	Rigidbody m_comRigidbody;

	// Use this for initialization
	void Start () {

		m_comRigidbody = gameObject.GetComponent<Rigidbody>();

		m_comRigidbody.velocity = new Vector3(-1.5f / 0.4f, -1.5f/0.4f , 0.0f);
		
		// Raises the cap so the -1000 spin is not clamped.
		m_comRigidbody.maxAngularVelocity = 100000.0f;
		m_comRigidbody.angularVelocity = new Vector3(0.0f, 0.0f, -1000.0f);
		
		
	}
	

}
