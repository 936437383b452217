/*
 * Raycast helpers that return the GameObject whose collider was hit and pass the hit point back as
 * three out floats. The floats are set to zero whenever nothing is hit or the call gives up. Three
 * variants cast from a camera, two through the mouse position and one through a world point, and
 * they give up without a camera or when the pointer lies beyond the screen's right or top edge.
 * PointDirectionRaycast casts a free ray with no camera or pointer checks. LinearCastGround skips
 * physics and marches along the camera ray, sampling SceneTileData heights until the ray drops
 * under the terrain.
 */
using UnityEngine;

namespace Framework
{
    public static class PhysicsEx
    {
        /// <summary>
        /// 鼠标射线相交检测碰撞物体
        /// </summary>
        /// <returns>返回碰撞到的物体</returns>
        public static GameObject MouseRaycast(Camera camera, int layerMask, out float hitX, out float hitY, out float hitZ)
        {
            //无效
            if (!camera)
            {
                hitX = hitY = hitZ = 0;
                return null;
            }
            // Only the right and top edges are tested, so a pointer left of or below the screen
            // still casts.
            if (Input.mousePosition.x > Screen.width || Input.mousePosition.y > Screen.height)
            {
                hitX = hitY = hitZ = 0;
                return null;
            }
            //把射线投到屏幕上
            Ray ray = camera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hitInfo;
            // With infinite distance, only layerMask limits what can be hit.
            float distance = float.PositiveInfinity;
            if (Physics.Raycast(ray, out hitInfo, distance, layerMask))
            {
                hitX = hitInfo.point.x;
                hitY = hitInfo.point.y;
                hitZ = hitInfo.point.z;
                return hitInfo.collider.gameObject;
            }
            else
            {
                hitX = hitY = hitZ = 0;
                return null;
            }
        }
        //点击射线检测
        public static GameObject MouseRaycast(Camera camera, out float hitX, out float hitY, out float hitZ)
        {
            //无效
            if (!camera)
            {
                hitX = hitY = hitZ = 0;
                return null;
            }
            if (Input.mousePosition.x > Screen.width || Input.mousePosition.y > Screen.height)
            {
                hitX = hitY = hitZ = 0;
                return null;
            }
            //把射线投到屏幕上
            Ray ray = camera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hitInfo;
            // Without a mask or distance, Physics.Raycast tests the default raycast layers at
            // infinite range.
            if (Physics.Raycast(ray, out hitInfo))
            {
                hitX = hitInfo.point.x;
                hitY = hitInfo.point.y;
                hitZ = hitInfo.point.z;
                return hitInfo.collider.gameObject;
            }
            else
            {
                hitX = hitY = hitZ = 0;
                return null;
            }
        }

        //点击某个世界坐标点的射线检测
        public static GameObject CameraPointRaycast(Camera camera, Vector3 currentPos, int layerMask, out float hitX, out float hitY, out float hitZ)
        {
            //无效
            if (!camera)
            {
                hitX = hitY = hitZ = 0;
                return null;
            }

            // The pointer check runs here even though this ray is built from currentPos, not from
            // the mouse.
            if (Input.mousePosition.x > Screen.width || Input.mousePosition.y > Screen.height)
            {
                hitX = hitY = hitZ = 0;
                return null;
            }

            //把射线投到屏幕上
            Vector3 pos = camera.WorldToScreenPoint(currentPos);
            Ray ray = camera.ScreenPointToRay(pos);
            RaycastHit hitInfo;
            float distance = float.PositiveInfinity;
            if (Physics.Raycast(ray, out hitInfo, distance, layerMask))
            {
                hitX = hitInfo.point.x;
                hitY = hitInfo.point.y;
                hitZ = hitInfo.point.z;
                return hitInfo.collider.gameObject;
            }
            else
            {
                hitX = hitY = hitZ = 0;
                return null;
            }
        }

        //指定点，指定方向的射线检测
        public static GameObject PointDirectionRaycast(Vector3 rayPos, Vector3 direction, int layerMask, out float hitX, out float hitY, out float hitZ)
        {
            // direction need not be normalised, because Physics.Raycast uses it only as a
            // direction.
            Ray ray = new Ray(rayPos, direction);
            RaycastHit hitInfo;
            float distance = float.PositiveInfinity;
            if (Physics.Raycast(ray, out hitInfo, distance, layerMask))
            {
                hitX = hitInfo.point.x;
                hitY = hitInfo.point.y;
                hitZ = hitInfo.point.z;
                return hitInfo.collider.gameObject;
            }
            else
            {
                hitX = hitY = hitZ = 0;
                return null;
            }

        }

        /// <summary>
        /// 沿着射线找到与地面的交点(使用get tile high方法，比射线检测稳定性高)
        /// </summary>
        /// <param name="camera"></param>
        public static void LinearCastGround(Camera camera, out float coordX, out float height, out float coordZ)
        {
            if (camera == null)
            {
                Debug.LogWarning("获取地面点击高度失败！camera == null");
                coordX = 0f;
                height = 0f;
                coordZ = 0f;
                return;
            }
            if (SceneTileData.instance == null)
            {
                Debug.LogWarning("获取地面点击高度失败！SceneTileData.instance = null");
                coordX = 0f;
                height = 0f;
                coordZ = 0f;
                return;
            }
            Vector3 screenPoint = Input.mousePosition;
            // Unlike MouseRaycast, an off-screen pointer is clamped to the nearest edge rather
            // than rejected.
            screenPoint.x = Mathf.Clamp(screenPoint.x, 0, Screen.width);
            screenPoint.y = Mathf.Clamp(screenPoint.y, 0, Screen.height);
            Ray ray = camera.ScreenPointToRay(screenPoint);

            Vector3 rayDir = ray.direction.normalized;
            // The start jumps ahead along the ray by the camera's height above maxHeight. Because
            // the ray is not vertical, y falls by less than that distance, so the start stays at
            // or above maxHeight. Example: a camera at y 100, maxHeight 20 and direction y -0.5
            // give a distance of 80 and a start at y 60.
            Vector3 rayPos = ray.GetPoint(ray.origin.y - SceneTileData.instance.maxHeight);
            // Each step moves 0.1 world units along the ray; with direction y -0.5, that is 0.05
            // lower per step.
            rayDir *= 0.1f;

            // A ray that is level or points upwards skips the loop, so the start point's x and z
            // are returned.
            while (rayDir.y < 0)
            {
                height = SceneTileData.instance.GetHeight(rayPos.x, rayPos.z);
                // The loop stops at the first sample under the ground, which can be up to one step
                // past the true crossing.
                if (rayPos.y < height)
                {
                    break;
                }
                rayPos += rayDir;
            }
            coordX = rayPos.x;
            coordZ = rayPos.z;

            // The height is sampled again at the final x and z, so the returned point lies on the
            // ground rather than on the ray.
            height = SceneTileData.instance.GetHeight(coordX, coordZ);
        }
    }
}
