/*
 * Segment sampling helpers that work on x and y only. getArrPointsOnSegment multiplies both ends
 * by 100, walks from start toward end in step-sized increments and divides each point back by 100.
 */
using System.Collections;
using UnityEngine;
 
public class ClassMath : MonoBehaviour {

    public static ArrayList getArrPointsOnSegment(Vector3 start, Vector3 end, float step = 1)
    {
        start *= 100;
        end *= 100;
        ArrayList arrayList = new ArrayList();
        // Vector2.Distance ignores z. When start equals end, the distance is 0, the loop never
        // runs and the list is empty.
        float dist = Vector2.Distance(start, end);

        // The end point is excluded. For start (0,0), end (1,0) and step 20, the distance is 100,
        // giving points at x 0, 0.2, 0.4, 0.6 and 0.8.
        for (float distAlong = 0; distAlong < dist; distAlong += step) {
            arrayList.Add(getPointOnSegment(start, end, distAlong) / 100);
        }

        return arrayList;
    }

    public static Vector3 getPointOnSegment(Vector3 start, Vector3 end, float distance) {

        Vector3 tPoint = new Vector3();

        // Distance 0 returns start itself, z included. Every other result keeps z at 0.
        if (distance == 0)
            tPoint = start;
        else {
            float Pab = Mathf.Sqrt((start.x - end.x) * (start.x - end.x) + (start.y - end.y) * (start.y - end.y));
            if (Pab == 0)
                tPoint = start;
            else {
                // Pab becomes the fraction of the segment length covered, so a distance longer
                // than the segment extrapolates past end.
                Pab = distance / Pab;
                tPoint.x = start.x + Pab * (end.x - start.x);
                tPoint.y = start.y + Pab * (end.y - start.y);
                
            }
        }
        return tPoint;
    }
}
