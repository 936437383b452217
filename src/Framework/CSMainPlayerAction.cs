using UnityEngine;

namespace Framework
{
    /// <summary>
    /// Keeps the main player's transform for the effects that follow it; the player's object hands
    /// its transform on each frame and lets go when it is destroyed.
    /// </summary>
    public class CSMainPlayerAction : CSingletonLife<CSMainPlayerAction>
    {
        public Transform mainPlayerTrans;

        public void Update(Transform trans)
        {
            mainPlayerTrans = trans;
        }

        public void OnDestroy()
        {
            mainPlayerTrans = null;
        }
    }
}
