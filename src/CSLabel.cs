/*
 * Extends the outline label with one process-wide fan-out of Font.textureRebuilt to registered
 * callbacks, a two-color text setter, and a Fill call each frame while filling is applied.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class CSLabel : CSOutlineLabel
{
    public delegate void OnTextureRebuildCallback(Font font);
    static List<OnTextureRebuildCallback> fontRebuildCallBackList = new List<OnTextureRebuildCallback>();
    static bool isCallBackInit = false;
   
    protected override void Awake()
    {
        base.Awake();
        // The static flag subscribes once for all instances, and removing the handler before
        // adding it keeps it from being attached twice.
        if (!isCallBackInit)
        {
            isCallBackInit = true;
            Font.textureRebuilt -= OnFontRebuildCallBack;
            Font.textureRebuilt += OnFontRebuildCallBack;
        }
    }

    void Start()
    {
        if (!string.IsNullOrEmpty(mText))
        {
            // Setting the text to empty before restoring it gives the setter a changed value both
            // times, so a setter that skips unchanged text still rebuilds.
            string tmp = mText;
            text = "";
            text = tmp;
        }
    }

    /// <summary>
    /// 用于支持勋章的设置，此处left为勋章占位文本对应的字符串，right为具体的勋章描述，col2为具体在UI中的字体颜色
    /// </summary>
    /// <param name="left"></param>
    /// <param name="right"></param>
    /// <param name="col2"></param>
    public void SetTwoColTex(string left, string right, Color col1, Color col2)
    {
        text = left + right;
        color = col1;
        // For left "AB" and right "xyz", the text becomes "ABxyz" and index 2 is passed along with
        // col2.
        SetRightColor(left.Length, col2);
    }
    
    public static void OnFontRebuildCallBack(Font font)
    {
        for (int i = 0; i < fontRebuildCallBackList.Count; ++i)
        {
            if (fontRebuildCallBackList[i] != null)
                fontRebuildCallBackList[i](font);
        }
    }

    public static void RegFontRebuild(OnTextureRebuildCallback callback)
    {
        fontRebuildCallBackList.Add(callback);
    }

    public static void UnRegFontRebuild(OnTextureRebuildCallback callback)
    {
        fontRebuildCallBackList.Remove(callback);
    }

    void Update()
    {
        if (mIsApplyFill && this.enabled)
        {
            Fill();
        }

    }
}
