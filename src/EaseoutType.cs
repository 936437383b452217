/*
 * Eases an integer amount along a quarter sine of time/duration: going 0 to 100 over 1s gives
 * (int)(100*0.707)=70 at 0.5s.
 */
using System;
using System.Security.Cryptography;
using UnityEngine;
using DG.Tweening;

public class EaseoutType : ChangeTypeBase
{
    public EaseoutType(int startNum, int targetNum, float duration) : base(startNum, targetNum, duration)
    {
    }

    public override int ChangeText(float time)
    {
        return (int)((targetNum - startNum) * Math.Sin(Math.PI / 2 * (time / duration)));
    }
}
