/*
 * Sets the "idle" trigger on WingAnimator every time this component is enabled, including the
 * first time.
 */
using UnityEngine;

public class NpcWingAnimator : MonoBehaviour
{
    public Animator WingAnimator;
    private void OnEnable()
    {
        WingAnimator.SetTrigger("idle");
    }
}
