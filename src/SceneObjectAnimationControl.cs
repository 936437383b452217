/*
 * Caches this object's Animation and its state enumerator in Awake, then in Start sets every
 * AnimationState's speed to the speed field; without an Animation nothing changes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 控制场景中物件的动画速度
/// </summary>
public class SceneObjectAnimationControl : MonoBehaviour
{
    public float speed = 0.2f;

    private Animation anim;
    private System.Collections.IEnumerator enumerator;

    void Awake()
    {
        anim = GetComponent<Animation>();
        if (anim)
        {
            enumerator = anim.GetEnumerator();
        }
    }

    void Start()
    {
        UpdateAnimationSpeed(anim, speed);
    }

    private void UpdateAnimationSpeed(Animation anim, float _speed)
    {
        if (anim == null) return;

        // Rewinds the enumerator kept from Awake so the loop starts at the first state.
        enumerator.Reset();
        while (enumerator.MoveNext())
        {
            AnimationState animationState = (AnimationState) enumerator.Current;
            if (animationState != null)
                animationState.speed = _speed;
        }
    }
}
