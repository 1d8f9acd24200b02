/*
 * Angle helpers: AngleDir tells which side of fwd targetDir lies on about an axis, and the
 * ContAngle methods use it to extend Vector3.Angle's 0 to 180 result to 0 to 360.
 */
using UnityEngine;

public class Utility : MonoBehaviour {

    public float ContAngle3D_UpVector(Vector3 fwd, Vector3 targetDir)
    {
        float angle = Vector3.Angle(fwd, targetDir);
        int nDir = AngleDir(fwd, targetDir, Vector3.up);
        if(nDir == -1)
        {
            // Example: Vector3.Angle gives 90 and AngleDir gives -1, so the result is 270; a value
            // above 359.9999 wraps to near 0.
            angle = 360.0f - angle;

            if(angle > 359.9999f)
                angle = angle - 360.0f;
            return angle;
        }
        else
            return angle;
    }

    public float ContAngle2D(Vector3 fwd, Vector3 targetDir)
    {
        float angle = Vector3.Angle(fwd, targetDir);
        int nDir = AngleDir(fwd, targetDir, Vector3.forward);
        if(nDir == -1)
        {
            angle = 360.0f - angle;

            if(angle > 359.9999f)
                angle = angle - 360.0f;
            return angle;
        }
        else
            return angle;
    }

    public int AngleDir(Vector3 fwd, Vector3 targetDir, Vector3 up)
    {
        // The sign of (fwd × targetDir)·up gives 1 or -1; parallel vectors give 0.
        Vector3 perp = Vector3.Cross(fwd, targetDir);
        float dir = Vector3.Dot(perp,up);

        if (dir > 0.0)
        {
            return 1;
        }
        else
            if (dir < 0.0) {

            return -1;

        }

        else
            return 0;
    }
}
