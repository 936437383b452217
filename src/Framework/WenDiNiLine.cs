/*
 * Moves a thrown object over scene tiles with a simple bounce and drags a trail object behind it.
 * InitEffect sets the horizontal velocity, either from an angle or from the direction to the hit
 * point, and records the tile where the object should stop. Each Update moves the object, keeps Y
 * at or above the current tile's height, and replays followedObj's position frameDelay frames late
 * onto trailObj. It calls the action when the target tile is reached (unless through is set) or
 * when a landing is too slow to bounce. OnDisable clears the state for reuse.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Framework;
using UnityEngine;
using UnityEngine.Serialization;

namespace Framework
{
    public class WenDiNiLine : MonoBehaviour
    {
        // 水平速度
        private float hVelocity;
        //垂直速度
        private float vVelocity;

        [Tooltip("重力")]
        public float gravity = 9.8f;

        [Tooltip("水平摩擦力")]
        public float AerodynamicDragFactor = 1.5f;
    
        [Tooltip("水平初速度")]
        public float horizonInitialVelocity = 5f;

        [Tooltip("弹起时速度衰减百分比")]
        [Range(0f,1f)]
        public float decreaseRate = 0.2f;

        [Tooltip("速度小于多少是不弹起")]
        public float thresholdValue = 0.3f;

        // 速度矢量
        private Vector2 speedHVector = Vector2.zero;
    
        //运动出中途的空格
        Queue<Vector3> posQueue = new Queue<Vector3>();
        [Tooltip("拖尾帧延迟")]
        public int frameDelay = 3;
        [Tooltip("拖尾物体")]
        public Transform trailObj;
        [Tooltip("跟随物体")]
        public Transform followedObj;
        private float dirRad = 0;
        /// <summary>
        /// Tile indices are floor(coordinate / tileSize). With a tileSize of 1, x = -0.2 gives -1.
        /// </summary>
        private Vector2Int hitCell;

        private Action action;
        private float frameTimer;

        private Vector3 initPos;
        private bool through = false;

        private Vector3 curPos = Vector3.zero;

        private Vector2Int curCell;
        private float height;
        //方向角度是处于右侧90°还是左侧90°，正数右侧，负数左侧
        public void InitEffect(float dirDegree, Vector3 hitPos, bool _through, Action action)
        {
            hVelocity = horizonInitialVelocity;
            dirRad = dirDegree * Mathf.Deg2Rad;
            through = _through;
            hitCell = new Vector2Int(Mathf.FloorToInt(hitPos.x / SceneTileData.instance.tileSize), Mathf.FloorToInt(hitPos.z / SceneTileData.instance.tileSize));
            this.action = action;
            frameTimer = frameDelay;
            // Until the delay queue fills, the trail is held at this starting point.
            initPos = trailObj.position;
            //拖尾位置的初始化应该在释放这一刻就定下来，这样才会出现这个人居高临下的拍手扔它的效果，所以这里trailObj的初始化就不应该在下面的判断的控制中进行
            if (dirDegree > 0)
            { 
                // The angle is measured from +Z toward +X. At 90 degrees with the default speed of
                // 5, the vector is (5, 0), moving along +X.
                speedHVector = new Vector2(hVelocity * Mathf.Sin(dirRad), hVelocity * Mathf.Cos(dirRad));
            }
            else
            {
                // Takes X and Z from a normalized 3D vector, so when the points differ in height
                // the horizontal speed is below hVelocity.
                Vector3 dir = (hitPos-initPos).normalized;
                speedHVector = new Vector2(hVelocity * dir.x, hVelocity * dir.z);
            }
        }



        void Update()
        {
            
            curPos = transform.position;
            // Horizontal motion uses speedHVector from InitEffect. Y never drops below height,
            // which was sampled on the previous frame and is 0 on the first one.
            curPos = new Vector3(curPos.x + speedHVector.x * Time.deltaTime, (curPos.y + vVelocity * Time.deltaTime > height) ? curPos.y + vVelocity * Time.deltaTime : height, curPos.z + speedHVector.y * Time.deltaTime);

            curCell = new Vector2Int(Mathf.FloorToInt(curPos.x / SceneTileData.instance.tileSize), Mathf.FloorToInt(curPos.z / SceneTileData.instance.tileSize));
            transform.position = curPos;
            //拖尾物体运动轨迹的计算
            posQueue.Enqueue(followedObj.position);
            // With frameDelay 3, frames 1 and 2 show initPos, and from frame 3 on each frame shows
            // the position from two frames earlier, a lag of frameDelay-1 frames.
            if (posQueue.Count >= frameDelay)
            {
    
                trailObj.position = posQueue.Dequeue();
            }
            else
            {
                trailObj.position = initPos;
            }
            // The action runs on every frame spent in that cell. The return skips the velocity
            // updates, but the position was already moved above.
            if(curCell == hitCell && !through)
            {
                if (action != null)
                    action();
                return;
            }

            // The height of the new cell, used for the clamp on the next frame.
            height = SceneTileData.instance.GetTileHeight(curCell.x, curCell.y);
            //行程中速度的改变
            if (hVelocity > 0)
                hVelocity = (hVelocity - AerodynamicDragFactor * Time.deltaTime > 0) ? hVelocity - AerodynamicDragFactor * Time.deltaTime : 0;
            // Gravity applies while airborne or while vVelocity is non-zero. Once a landing sets
            // it to 0 on the ground, the object stays at rest.
            if (transform.position.y > height||vVelocity!= 0)
                vVelocity -= gravity * Time.deltaTime;
            //这个高度需要根据地图的那个砖计算出这个砖的高度值而来
            if(transform.position.y <= height)
            {
                // A bounce sends the object back up with decreaseRate of its speed lost; for
                // example, -4 with a rate of 0.2 becomes +3.2. A landing at 0.3 or less stops it
                // and runs the action on each such frame.
                if (Mathf.Abs(vVelocity) > thresholdValue)
                    vVelocity = Mathf.Abs(vVelocity) * (1 - decreaseRate);
                else
                {
                    if(action != null)
                        action();
                    vVelocity = 0;
                }
            }
        }


        void OnDisable()
        {
            vVelocity = 0;
            hVelocity = 0;
            height = 0;
            action = null;
            // Returns the object to its parent's origin for the next throw.
            transform.localPosition = new Vector3(0, 0, 0);
            posQueue.Clear();
        }
    }
}
