using UnityEngine;

/// <summary>
/// Helpers for 2D line and segment tests and for direction angles in degrees.
/// </summary>
public static class VectorUtils
{
    /// <summary>
    /// True only when both parameters lie in [0,1], so the crossing is on both segments, endpoints
    /// included.
    /// </summary>
    public static bool SegmentsIntersect(Vector2 A, Vector2 B, Vector2 C, Vector2 D)
    {
        float r, s;
        if (LinesIntersect(A, B, C, D, out r, out s) && r>=0 && r<=1 && s>=0 && s<=1)
            return true;
        return false;
    }

    public static Vector2 LinesIntersectPoint(Vector2 A, Vector2 B, Vector2 C, Vector2 D, out bool valid)
    {
        float r;
        float s;
        if (LinesIntersect(A, B, C, D, out r, out s))
        {
            // points of intersection
            Vector2 point;
            // find them!
            point.x = A.x + r*(B.x-A.x);
            // Point is A + r*(B-A); the unused second parameter would give the same point along
            // CD.
            point.y = A.y + r*(B.y-A.y);
            valid = true;
            return point;
        }

        valid = false;
        return Vector2.zero;
    }

    /// <summary>
    /// S and T give the crossing as A+S*(B-A) and C+T*(D-C). Example: A(0,0) B(2,0) C(1,-1) D(1,1)
    /// gives denom 4, S=T=0.5, point (1,0).
    /// </summary>
    static public bool LinesIntersect(Vector2 A, Vector2 B, Vector2 C, Vector2 D, out float S, out float T)
    {
        // check for degenerate lines
        if ((A.x == B.x && A.y == B.y) || (C.x == D.x && C.y == D.y))
        {
            // error, one or more segments are zero-length
            S = 0;
            T = 0;
            return false;
        }

        float len1X = B.x-A.x;
        float len1Y = B.y-A.y;
        float len2X = D.x-C.x;
        float len2Y = D.y-C.y;

        float controlLenX = A.x-C.x;
        float controlLenY = A.y-C.y;

        // Zero means the lines are parallel or coincident.
        float denom = len2Y*len1X - len2X*len1Y;

        S = len2X*controlLenY-len2Y*controlLenX;
        T = len1X*controlLenY-len1Y*controlLenX;

        // if numerator and denominator are both 0, it's coincident (also parallel)
        if (denom==0)
        {
            if (S == 0 || T == 0)
            {
                // infinite intersection points: T is the point of CD nearest A, S is that point along AB
                T = Mathf.Clamp01((controlLenX*len2X + controlLenY*len2Y) / (len2X*len2X + len2Y*len2Y));
                S = ((C.x + T*len2X - A.x)*len1X + (C.y + T*len2Y - A.y)*len1Y) / (len1X*len1X + len1Y*len1Y);
                return true;
            }
            else
                return false; // no intersection
        }

        S = S / denom;
        T = T / denom;

        return true; // we have an intersection =)
    }

    /// <summary>
    /// Counterclockwise angle from +x in [0,360). Vector2.Angle is unsigned 0..180, and the cross z
    /// is -vector.y, so (0,-1) gives 90 then 270.
    /// </summary>
    public static float Angle(Vector2 vector)
    {
        Vector2 horizontalRef = new Vector2(1, 0);

        float A = Vector2.Angle(vector, horizontalRef);

        float dir = Vector3.Cross(vector, horizontalRef).z;

        if (dir > 0)
        {
            A = 360 - A;
        }

        return A;
    }
}
