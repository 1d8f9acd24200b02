/*
 * Wraps one GolfBall_CarryEngine and forwards shot start, stop, the movement query and per-frame
 * stepping to it. Init must run first, because it creates the carry engine and calls its Init.
 * ShotProcess then starts a flight, FrameMove advances it one trajectory sample per call, and
 * GetBallMoveInfo copies out the latest state.
 */
using UnityEngine;

public class GolfBall_PhysicsEngine
{
    private GolfBall_CarryEngine CarryEngine;

    public void Init()
    {
        CarryEngine = new GolfBall_CarryEngine();
        CarryEngine.Init();
    }

    public void ShotProcess(Transform BallTransform, float fBallSpeed, float fSideAngle, float fLaunchAngle,
                            float fBackSpin, float fSideSpin, float fRifleSpin, bool bZeroBounce)
    {
        CarryEngine.BegineCarryBall(BallTransform, fBallSpeed, fSideAngle, fLaunchAngle, fBackSpin, fSideSpin, fRifleSpin, bZeroBounce);
    }

    public void StopBallMove()
    {
        CarryEngine.StopBallMove();
    }

    public bool IsBallMove()
    {
        return CarryEngine.IsBallMove();
    }

    public bool FrameMove(float fElapsedTime)
    {
        return CarryEngine.FrameMove(fElapsedTime);
    }

    public void GetBallMoveInfo(ref Vector3 vBallPosi, ref Vector3 vBallSpeed, ref Vector3 vBallAngSpeed, ref Matrix4x4 matBallWorld)
    {
        vBallPosi = CarryEngine.GetCurrentBallPosi();
        vBallSpeed = CarryEngine.GetCurrentBallSpeed();
        // Reports the angular speed projected onto the shot direction, not the unprojected
        // GetCurrentBallOriginalAngleSpeed value.
        vBallAngSpeed = CarryEngine.GetCurrentBallAngleSpeed();
        matBallWorld = CarryEngine.GetCurrentBallMatrix();
    }

}
