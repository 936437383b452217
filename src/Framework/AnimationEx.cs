/*
 * Extension helpers that look up or cross-fade Animation clips by an integer id resolved through
 * StringPool, plus a helper that scales a named clip's playback rate by its length.
 */
using UnityEngine;

namespace Framework
{
    public static class AnimationEx
    {
        public static AnimationState GetState(this Animation animation, int id)
        {
            return animation[StringPool.Get(id)];
        }

        public static void Play(this Animation animation, int id, float fadeLength)
        {
            animation.CrossFade(StringPool.Get(id), fadeLength);
        }

		public static void PlayAnimationInSpeed(Animation animation, string animationName, float speed)
		{
			if(animation[animationName] != null)
			{
				// Multiplying by length makes the clip last 1/speed seconds: a 2-second clip with
				// speed 0.5 gets rate 1 and runs 2 seconds.
				animation[animationName].speed = speed * animation[animationName].length;
			}
		}
    }

}
