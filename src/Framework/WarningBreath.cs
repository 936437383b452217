/*
 * Awake builds two paused DOTween sequences on this mesh's material. One pulses _Color to
 * targetColor and back, and the other pulses _LightIntensity to 6 and back. Each leg lasts half a
 * second and the pulse loops five times. BreathWarning restarts both together.
 */
using DG.Tweening;
using UnityEngine;

namespace Framework
{
    public class WarningBreath : MonoBehaviour
    {
        private Material _material;
        private Color _originColor;
        public Color targetColor;

        private float _originIntensity;
        public float targetIntensity;

        private Sequence colorSq;
        private Sequence intensitySq;
        private void Awake()
        {
            // Set before the tween below reads it, so any inspector value is replaced by 6.
            targetIntensity = 6;
            colorSq = DOTween.Sequence();
            // Reading material gives this renderer its own instance, so the pulse doesn't reach
            // other meshes.
            _material = GetComponent<MeshRenderer>().material;
            // The values captured here are what each pulse returns to.
            _originColor = _material.GetColor("_Color");
            _originIntensity = _material.GetFloat("_LightIntensity");
            Tweener tweener = _material.DOColor(targetColor, "_Color", 0.5f);
            colorSq.Append(tweener);
            tweener = _material.DOColor(_originColor, "_Color", 0.5f);
            colorSq.Append(tweener);
            colorSq.SetLoops(5);
            // Auto-kill off keeps the sequence alive after it finishes, so BreathWarning can
            // replay it any number of times.
            colorSq.SetAutoKill(false);
            colorSq.Pause();

            intensitySq = DOTween.Sequence();
            Tweener tweener1 = _material.DOFloat(targetIntensity, "_LightIntensity", 0.5f);
            intensitySq.Append(tweener1);
            tweener1 = _material.DOFloat(_originIntensity, "_LightIntensity", 0.5f);
            intensitySq.Append(tweener1);
            intensitySq.SetLoops(5);
            intensitySq.SetAutoKill(false);
            intensitySq.Pause();
        }
        public void BreathWarning()
        {
            // Replays both sequences from the beginning, even while a pulse is already running.
            colorSq.Restart(true, -1);
            intensitySq.Restart(true, -1);
        }
    }
}
