/*
 * Sets a randomly chosen Animator trigger, picked by weight, then picks again after the chosen
 * entry's length has passed a random number of extra times. GenerateNextClip sets the trigger once
 * and starts PlayNextClip. PlayNextClip reschedules itself, counting playNums down without setting
 * the trigger again, and calls GenerateNextClip when the count is spent.
 */
using UnityEngine;
using UnityEngine.Rendering;
using Framework;
using UnityEngine.AI;
using System.Collections.Generic;
using System.Collections;
[System.Serializable]
public class AnimationArgs
{
    /// <summary>
    /// Relative chance of this entry compared with the others' weights.
    /// </summary>
    public int Wight;
    public int MinPlayNums;
    public int MaxPlayerNums;
    public string Triger;
    public string TrigerName
    {
        get { return Triger; }
        set { Triger = value; }
    }
    public float animationTime = 1;
}

public class ShowCtr :MonoBehaviour {

    Animator animator = null;
    public List<AnimationArgs> ClipArgs;
    void Start()
    {
        animator = GetComponent<Animator>();
        GenerateNextClip();
    }

    IEnumerator PlayNextClip(float timeLength,int playNums)
    {
        // Waits 95% of the given length, so 2 seconds gives 1.9 per round. With playNums 2 the
        // next pick comes after three rounds, 5.7 seconds.
        yield return new WaitForSeconds(timeLength - timeLength * 0.05f);
        if (playNums <= 0 )
        {
            GenerateNextClip();
        }
        else
        {
            playNums--;
            StartCoroutine(PlayNextClip(timeLength, playNums));
        }
        yield return null;
    }

    void PlayClipAndNextClip(string trigerName, int playNums, float time)
    {
        animator.SetTrigger(trigerName);
        float timeLength = time;
        StartCoroutine(PlayNextClip(timeLength,playNums));
    }

    void GenerateNextClip()
    {
        if (ClipArgs.Count == 0) return;
        int total = 0;

        foreach(var clipArg in ClipArgs)
        {
            total += clipArg.Wight;
        }

        // Rand(total) is 1 to total. Weights 2 and 3 give 1 to 5: 1-2 picks the first, 3-5 the
        // second. A total of 1 or less returns 1.
        var randRes = Rand(total);

        var totalVal = 0;
        // Defaults to the first entry. If all weights are zero, Rand(0) returns 1, no running
        // total reaches it, and that first entry is used.
        var arg = ClipArgs[0];
        foreach (var clipArg in ClipArgs)
        {
            totalVal += clipArg.Wight;
            if (randRes <= totalVal)
            {
                arg = clipArg;
                break;
            }
        }
        // The int Range excludes its upper bound, so MinPlayNums 1 and MaxPlayerNums 3 give 1 or 2
        // extra rounds.
        var playNums = Rand(arg.MinPlayNums,arg.MaxPlayerNums);

        PlayClipAndNextClip(arg.TrigerName, playNums, arg.animationTime);
    }

    int Rand(int num)
    {
        return UnityEngine.Random.Range(1,num + 1);
    }

    int Rand(int min,int max)
    {
        return UnityEngine.Random.Range(min, max);
    }
}
