/*
 * Receives animation events from clips. At a clip's end it fires a random trigger named by a
 * number. Mid-clip it restarts a listed particle object by index.
 */
using UnityEngine;

//Animator上的animator控制脚本
public class NpcAnimatorControl : MonoBehaviour
{
    [SerializeField]
    private GameObject[] m_Particles;

    [SerializeField]
    private int m_AnimationNum;

    private Animator animator;

    void Start()
    {
        animator = GetComponent<Animator>();
    }

    //动画播放完毕时执行
    void AnimationClipEnd(int index)
    {
        // The upper bound is exclusive, so m_AnimationNum 3 gives trigger names "0" to "3".
        int random = Random.Range(0, (m_AnimationNum + 1));
        if (animator)
        {
            animator.SetTrigger(random.ToString());
        }
    }

    //动画过程中执行
    void AnimationEventTrigger(int index)
    {
        //index 对应从0开始
        if (m_Particles.Length > index)
        {
            var _particleObj = m_Particles[index];
            // Turning the object off first makes SetActive(true) restart one that was already
            // active.
            if (_particleObj.activeSelf) { _particleObj.SetActive(false); }
            _particleObj.SetActive(true);
        }
    }
}
