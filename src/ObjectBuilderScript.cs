/*
 * Launches a rigidbody from a set position and velocity. On its first collision, the body gets
 * spin torque and drag, and its angular drag then ramps up to a cap. Shot clears the flag so that
 * the cycle restarts.
 */
using UnityEngine;

public class ObjectBuilderScript : MonoBehaviour
{
	public Rigidbody
		comRigidbody = null;

	public Vector3
		Position = Vector3.zero;
	public Vector3
		Force = Vector3.zero;
	public Vector3
		AngularSpeed = Vector3.zero;

	public float RPM = 0.0f;

	bool
		bCollision = false;

	public float FirstAngularDrag = 0.5f;
	public float AddAngularDrag = 0.5f;
	public float MaxAngularDrag = 3.0f;

	public void Shot()
	{
		bCollision = false;
		comRigidbody.Sleep();
		comRigidbody.maxAngularVelocity = 1000000.0f;
		comRigidbody.transform.position = Position;
		comRigidbody.velocity = Force;
		comRigidbody.AddRelativeTorque( Vector3.zero );
		comRigidbody.drag = 0.0f;
		comRigidbody.angularDrag = 0.0f;
		comRigidbody.WakeUp();
	}

	void FixedUpdate()
	{
		if( bCollision )
		{
			// Inside FixedUpdate, deltaTime is the fixed step, so with the defaults drag climbs
			// from 0.5 by 0.5 per second and caps at 3.0 after 5 seconds.
			comRigidbody.angularDrag += Time.deltaTime * AddAngularDrag;
			if( comRigidbody.angularDrag >= MaxAngularDrag )
			{
				comRigidbody.angularDrag = MaxAngularDrag;
			}
		}
	}

	void Update()
	{
		RPM = Vector3.Magnitude( comRigidbody.angularVelocity );
	}

	void OnCollisionEnter( Collision collision )
	{
		// Only the first contact after Shot adds torque; later contacts are ignored.
		if( bCollision )
		{
			return;
		}
		bCollision = true;
		comRigidbody.AddRelativeTorque( AngularSpeed );
		comRigidbody.drag = 0.75f;
		comRigidbody.angularDrag = FirstAngularDrag;
	}
}
