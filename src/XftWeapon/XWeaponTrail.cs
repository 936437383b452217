using UnityEngine;

namespace XftWeapon
{
    /// <summary>
    /// One blade's trail: its two points and look. While active it is registered with
    /// XWeaponTrailManager, which builds and draws the ribbon for all trails together.
    /// </summary>
    public class XWeaponTrail : MonoBehaviour
    {
        public Transform PointStart;
        public Transform PointEnd;
        public int MaxFrame = 14;
        public int Granularity = 60;
        public Color MyColor = Color.white;
        public Material MyMaterial;

        /// <summary>The slot in the manager, -1 while not registered.</summary>
        [HideInInspector]
        public int index = -1;

        private void OnEnable()
        {
            XWeaponTrailManager.instance.Add(this);
        }

        private void OnDisable()
        {
            if (XWeaponTrailManager.hasInstance)
                XWeaponTrailManager.instance.Remove(this);
        }

        public void Activate()
        {
            gameObject.SetActive(true);
        }

        public void Deactivate()
        {
            gameObject.SetActive(false);
        }

        /// <summary>Fades the trail out over fadeTime seconds, then deactivates it.</summary>
        public void StopSmoothly(float fadeTime)
        {
            XWeaponTrailManager.instance.StopSmoothly(index, fadeTime, "_TintColor", MyMaterial.GetColor("_TintColor").a);
        }
    }
}
