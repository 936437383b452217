/*
 * In Awake, sets the default clip's playback speed on every Animation on this object or its
 * children, inactive ones included, to speed, logging and skipping any that have no clip; then
 * each non-null entry of animationConfigs sets its own component's clip speed.
 */
using UnityEngine;

public class AnimationSpeedTest : MonoBehaviour
{
    [System.Serializable]
    public class AnimationConfig
    {
        public Animation anim;
        public float speed;

        public void Apply()
        {
            string name = anim.clip.name;

            anim[name].speed = speed;
        }
    }

    private Animation[] animations;

    public float speed;
    public AnimationConfig[] animationConfigs;


    void Awake()
    {
        animations = GetComponentsInChildren<Animation>(true);

        for (int i = 0; i < animations.Length; ++i)
        {
            if (animations[i].clip == null)
            {
                Debug.LogErrorFormat(animations[i].gameObject, "Gameobject {0} has an anmation but no clip",
                    animations[i].gameObject.name);
                continue;
            }

            string name = animations[i].clip.name;

            animations[i][name].speed = speed;
        }

        // Runs after the shared loop, so a config entry's speed wins over speed for the same
        // component.
        if (animationConfigs != null)
        {
            for (int i = 0; i < animationConfigs.Length; i++)
            {
                if (animationConfigs[i] != null)
                {
                    animationConfigs[i].Apply();
                }
            }
        }
    }
}
