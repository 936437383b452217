/*
 * Launches every ShengLingCurve in curvelist at one target Transform or point, and shares one
 * completion callback among them. Each curve gets a wrapper that runs actionSkill and then clears
 * it. The callback therefore runs once per launch, on whichever curve arrives first, even if
 * curves report arrival many times.
 */
using UnityEngine;

namespace Framework
{
    public class ShengLingCurveManager : MonoBehaviour
    {
        public System.Action actionSkill;

        public ShengLingCurve[] curvelist;

        public void PlayEffect(Transform transEffect, System.Action action)
        {
            actionSkill = action;
            for (var i = 0; i < curvelist.Length; i++)
            {
                // The wrapper reads the field when it runs, so a newer PlayEffect call replaces
                // the callback for curves still in flight.
                curvelist[i].SetTarget(transEffect, delegate {
                    if(actionSkill!= null)
                    {
                        actionSkill();
                        actionSkill = null;
                    }
                });
                // The target is set before activation, so the curve's starting data is in place
                // before its Update runs.
                curvelist[i].gameObject.SetActive(true);
            }
        }
        public void PlayEffectPos(Vector3 pos, System.Action action)
        {
            actionSkill = action;
            for (var i = 0; i < curvelist.Length; i++)
            {
                curvelist[i].SetTargetPos(pos, delegate {
                    if (actionSkill != null)
                    {
                        actionSkill();
                        actionSkill = null;
                    }
                });
                curvelist[i].gameObject.SetActive(true);
            }
        }
        public void OnDisable()
        {
            // Disabling the manager drops a callback that has not run yet, so later arrivals call
            // nothing.
            actionSkill = null;
        }
    }
}
