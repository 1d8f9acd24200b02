/*
 * Moves a Projector shadow with the golf ball each frame, but only once Init has found the
 * GameProcess object and asset bundles have loaded; it sizes the shadow to the ball's diameter and
 * turns it to the light's rotation.
 */
using UnityEngine;
using com.kleberswf.lib.core;
using ObnoTro;

public class BallShadow : MonoBehaviour {


    [HideInInspector]
    Projector m_comProjector;

    [HideInInspector]
    public GameProcess m_comGameProc;



    public void Init()
    {
        m_comProjector = GetComponent<Projector>();
        m_comGameProc = GameObject.Find("GameProcess").GetComponent<GameProcess>();
    }

	// Update is called once per frame
	void Update () {

        if (m_comGameProc == null) return;
        if (!m_comGameProc.IsCompleteLoadAssetsBundle()) return;
        m_comProjector.orthographicSize = m_comGameProc.GetComPointer().GetBall_Mana_Pointer().GetGolfBallRadius() * 2f;

        Vector3 ballPosi = m_comGameProc.GetComPointer().GetBall_Mana_Pointer().GetBallPosi();
        // The offset equals the size on x and y: a 0.5 radius gives size 1 and a position of (x+1,
        // y+1, z).
        transform.position = new Vector3(ballPosi.x + m_comProjector.orthographicSize, ballPosi.y + m_comProjector.orthographicSize, ballPosi.z);
        transform.rotation = m_comGameProc.GetComPointer().GetLightMana_Pointer().GetLightRotation();


    }
}
