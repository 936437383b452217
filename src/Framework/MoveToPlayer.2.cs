/*
 * Eases the object toward a point 1.2 units above targetTrans, covering 5% of the remaining gap
 * each frame. It deactivates the object within 0.1 units of that point, or when the target is
 * missing.
 */
using UnityEngine;

namespace Framework
{
    /// <summary>
    /// 移动到目标
    /// </summary>
    public class MoveToPlayer : MonoBehaviour
    {
        /// <summary>
        /// 目标位置
        /// </summary>
        public Transform targetTrans;

        void Update()
        {
            if(targetTrans == null)
            {
                gameObject.SetActive(false);
                return;
            }
            // SetActive(false) does not end this Update call, so the easing step below still runs
            // once.
            if(Vector3.Distance(transform.position, targetTrans.position + Vector3.up * 1.2f) < 0.1f)
            {
                gameObject.SetActive(false);
            }
            // Frame-rate dependent: 10 units away becomes 9.5 after one frame and about 6 after
            // ten.
            Vector3 currentPos = Vector3.Lerp(transform.position, targetTrans.position + Vector3.up * 1.2f, 0.05f);
            transform.position = currentPos;
        }
    }
}
