using UnityEngine;

/// <summary>
/// The scene's sun on "Directional light". BallShadow turns the ball's blob-shadow projector with
/// the light's rotation, so the shadow falls away from the light.
/// </summary>
public class LightMana : MonoBehaviour
{
	private Transform m_comLightTransform = null;

	public void Init()
	{
		m_comLightTransform = transform;
	}

	public Quaternion GetLightRotation()
	{
		return m_comLightTransform.rotation;
	}
}
