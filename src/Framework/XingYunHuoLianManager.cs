/*
 * Launches every projectile in curvelist at one position, spreading their circle directions
 * evenly, and makes the caller's callback fire only once however many arrive.
 */
using UnityEngine;
using System;

namespace Framework
{
    public class XingYunHuoLianManager : MonoBehaviour
    {
        public System.Action actionSkill;
        public XingYunHuoLianDanDao[] curvelist;

        private void OnEnable()
        {
            transform.eulerAngles = Vector3.zero;
        }

        /// <summary>
        /// 播放特效
        /// </summary>
        /// <param name="transEffect"></param>
        public void PlayEffect(Transform transEffect, System.Action action)
        {
            PlayEffectPos(transEffect.position, action);
        }

        public void PlayEffectPos(Vector3 pos, System.Action action)
        {
            actionSkill = action;
            // With four projectiles, the directions are 0, 90, 180 and 270 degrees.
            var otherAngle = 360f / curvelist.Length;
            for (int i = 0; i < curvelist.Length; i++)
            {
                var angle = i * otherAngle;
                curvelist[i].SetTargetPos(pos, () =>
                {
                    if (actionSkill != null)
                    {
                        // The first arrival runs the callback and clears it, so later arrivals and
                        // repeated per-frame calls do nothing.
                        actionSkill();
                        actionSkill = null;
                    }
                }, angle);
                curvelist[i].gameObject.SetActive(true);
            }
        }

        public void OnDisable()
        {
            actionSkill = null;
        }
    }
}
