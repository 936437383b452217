/*
 * Casts rays up to 200 units long against colliders and returns the hit object plus the hit point
 * as three floats. Rays start either at the mouse or a given screen point through a camera, or at
 * a world point along a direction. The default mask covers the Ground and Interact layers from
 * LayerEx. A miss returns null and zeros, so callers must test the object, not the coordinates.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Framework
{
    public static class PhysicsEx
    {
        public static GameObject MouseRaycast(Camera cam, out float hitX, out float hitY, out float hitZ)
        {
            // Each layer index becomes one bit; for example, layers 8 and 9 give 256 + 512 = 768.
            return MouseRaycast(cam, (1 << LayerEx.Ground) + (1 << LayerEx.Interact), out hitX, out hitY, out hitZ);
        }

        public static GameObject MouseRaycast(Camera cam, int layerMask, out float hitX, out float hitY, out float hitZ)
        {
            // Input.mousePosition is in screen pixels, which ScreenPointToRay turns into a ray
            // leaving the camera.
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, 200, layerMask))
            {
                hitX = hit.point.x;
                hitY = hit.point.y;
                hitZ = hit.point.z;
                return hit.collider.gameObject;
            }
            hitX = 0;
            hitY = 0;
            hitZ = 0;
            return null;
        }

        public static GameObject CameraPointRaycast(Camera cam, Vector3 point, int layerMask, out float hitX, out float hitY, out float hitZ)
        {
            Ray ray = cam.ScreenPointToRay(point);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, 200, layerMask))
            {
                hitX = hit.point.x;
                hitY = hit.point.y;
                hitZ = hit.point.z;
                return hit.collider.gameObject;
            }
            hitX = 0;
            hitY = 0;
            hitZ = 0;
            return null;
        }

        public static GameObject PointDirectionRaycast(Vector3 point, Vector3 dire, int layerMask, out float hitX, out float hitY, out float hitZ)
        {
            Ray ray = new Ray(point, dire);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, 200, layerMask))
            {
                hitX = hit.point.x;
                hitY = hit.point.y;
                hitZ = hit.point.z;
                return hit.collider.gameObject;
            }
            hitX = 0;
            hitY = 0;
            hitZ = 0;
            return null;
        }

        public static void LinearCastGround(Camera cam, out float hitX, out float hitY, out float hitZ)
        {
            int mask = (1 << LayerEx.Ground) + (1 << LayerEx.Interact);
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            // RaycastAll returns every hit in no set order, hence the sort by distance before
            // taking the nearest.
            RaycastHit[] results = Physics.RaycastAll(ray, 200.0f, mask);
            System.Array.Sort(results, (a, b) => a.distance.CompareTo(b.distance));
            // The loop runs at most once: the first, nearest hit fills the outputs and returns,
            // and no hits leaves all three at zero.
            for (int i = 0; i < results.Length; i++)
            {
                RaycastHit item = results[i];
                hitX = item.point.x;
                hitY = item.point.y;
                hitZ = item.point.z;
                return;
            }
            hitX = 0;
            hitY = 0;
            hitZ = 0;
        }

    }
}
