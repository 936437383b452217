/*
 * Makes the attached Text breathe by fading its alpha to 0 over 0.7s and back endlessly, playing
 * while enabled and pausing while disabled.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class NoticeBreathFlash : MonoBehaviour
{
    DG.Tweening.Sequence colorSq;

    void Awake()
    {
        Text temp = GetComponent<Text>();
        colorSq = DOTween.Sequence();
        var b1 = temp.DOFade(0, 0.7f);
        colorSq.Append(b1);
        colorSq.SetLoops(-1, LoopType.Yoyo);
        colorSq.SetAutoKill(false);
    }

    void OnEnable()
    {
        colorSq.Restart(true, -1f);
    }

    void OnDisable()
    {
        colorSq.Pause();
    }
}
