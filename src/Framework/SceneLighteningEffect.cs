/*
 * Shows random flash objects near the main player at random intervals. Each cycle waits a random
 * time within randomTime and activates one randomly chosen object. It moves this transform to the
 * player position plus a random X and Z offset within randomPos, then deactivates the object after
 * existTime seconds and starts the next cycle. Nothing runs, and the timer does not advance, while
 * the main player or the object list is missing.
 */
using UnityEngine;

namespace Framework
{
    public class SceneLighteningEffect : MonoBehaviour
    {
        public Vector2 randomTime = new Vector2(3.0f,5.0f);
        /// <summary>
        /// Offset ranges: x to y for X, z to w for Z.
        /// </summary>
        public Vector4 randomPos = new Vector4(-5.0f,5.0f,-5.0f,5.0f);
        public static SceneLighteningEffect Instance;
        [HideInInspector]
        public Transform detectorTrans;

        public float existTime = 0.2f;
        public GameObject[] randomObject;

        private float timer;
        private Vector3 lightenPos = Vector3.zero;
        private float randomAppearTime;
        private bool showEffect;
        private int randomIndex;

        void Start()
        {
            Instance = this;
        }

        void Update()
        {
            if (CSMainPlayerAction.Instance == null || CSMainPlayerAction.Instance.mainPlayerTrans == null || randomObject == null)
            {
                return;
            }
            // Zero marks that no wait has been chosen; setting it back to zero after a flash
            // starts the next cycle.
            if (randomAppearTime == 0.0f)
            {
                randomAppearTime = Random.Range(randomTime.x,randomTime.y);
                timer = 0.0f;
            }
            if (timer >= randomAppearTime)
            {
                if (!showEffect)
                {
                    // The int overload excludes the upper bound, so the index runs from 0 to
                    // Length - 1.
                    randomIndex = Random.Range(0,randomObject.Length);
                    randomObject[randomIndex].SetActive(true);
                    lightenPos = new Vector3(Random.Range(randomPos.x,randomPos.y),0,Random.Range(randomPos.z,randomPos.w));
                    transform.position = CSMainPlayerAction.Instance.mainPlayerTrans.position + lightenPos;                
                    showEffect = true;
                }

                // A flash stays on until the timer reaches the wait plus existTime, e.g. 4.0 + 0.2
                // = 4.2 seconds.
                if (showEffect && timer >= (randomAppearTime + existTime))
                {
                    randomObject[randomIndex].SetActive(false);
                    randomAppearTime = 0.0f;

                    showEffect = false;
                }
            }

            timer += Time.deltaTime;
        }

        /// <summary>
        /// Hides the last chosen object, which may already be hidden, and clears the static
        /// instance.
        /// </summary>
        void OnDestroy()
        {
            if (randomIndex < randomObject.Length)
            {
                randomObject[randomIndex].SetActive(false);
            }
            Instance = null;
            timer = 0.0f;
            randomAppearTime = 0.0f;
            randomIndex = 0;
            showEffect = false;
        }
    }
}
