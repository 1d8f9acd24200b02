/*
 * Even-odd point-in-polygon test on the XZ plane that ignores height; vertices are taken in list
 * order, and the closing edge runs from the last to the first.
 */
using UnityEngine;
using System.Collections.Generic;

public class PtInPolygon  {

    public PtInPolygon()
    {

    }

    public bool pointInPolygon(List<Transform> poly, float x, float z)
    {
        bool bInside = false;

        if (poly.Count < 3) {
            return bInside;
        }

        Vector3 vSrc = new Vector3(poly[poly.Count -1].position.x, 0, poly[poly.Count - 1].position.z);
        Vector3 vInside;
        Vector3 vOutside;
        
        for(int index = 0; index < poly.Count; ++index)
        {
            Vector3 vDest = new Vector3(poly[index].position.x, 0, poly[index].position.z);

            if (vDest.x > vSrc.x) {
                vInside = vSrc;
                vOutside = vDest;
            } else {
                vInside = vDest;
                vOutside = vSrc;
            }

            // The first test keeps edges whose x span, half-open, holds the point, so a shared
            // vertex counts once. The second asks whether the point lies below the edge in z.
            // Example: square (0,0),(2,0),(2,2),(0,2) and point (1,1) give one flip, at the top
            // edge: inside.
            if ((vDest.x < x) == (x <= vSrc.x) &&
                (z - vInside.z) * (vOutside.x -vInside.x) < (vOutside.z -vInside.z) * (x - vInside.x)) {
                bInside = !bInside;
            }
            vSrc = vDest;
        }
        return bInside;
    }
}
