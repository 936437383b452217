/*
 * Switches two effect objects by flag. 0 hides the times effect; 1 hides both and restarts only
 * the times effect; 2 hides both and restarts both; 3 hides the end effect. Any other value does
 * nothing.
 */
using UnityEngine;

namespace Framework
{
    /// <summary>
    /// 致命一击野怪死亡特效
    /// </summary>
    public class EffectZhiMingYiJiLine : MonoBehaviour
    {
        GameObject effPowerUpTimes;
        GameObject effPowerUpEnd;


        public void Show(int nflag)
        {
            if (nflag == 0)
            {
                Effect.DeActiveEffect(effPowerUpTimes);
            }
            else if (nflag == 1)
            {
                Effect.DeActiveEffect(effPowerUpTimes);
                Effect.DeActiveEffect(effPowerUpEnd);
                Effect.ActiveEffect(effPowerUpTimes);
            }
            else if (nflag == 2)
            {
                Effect.DeActiveEffect(effPowerUpTimes);
                Effect.DeActiveEffect(effPowerUpEnd);
                Effect.ActiveEffect(effPowerUpTimes);
                Effect.ActiveEffect(effPowerUpEnd);
            }
            else if (nflag == 3)
            {
                Effect.DeActiveEffect(effPowerUpEnd);
            }
        }
    }
}
