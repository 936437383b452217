/*
 * Shows multi-line text by splitting it on newlines and driving one cloned CSLabel per line,
 * stacked vertically by SpaceY under this transform. Labels are cloned from a hidden template when
 * needed and kept in labelList for reuse; labels beyond the current line count are blanked rather
 * than destroyed. The text setter and ForceText both rebuild through TryCreateLabel, and Awake
 * rebuilds from the serialized text.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 多行的标签组件
/// </summary>

[ExecuteInEditMode]
public class CSMultiLabel : MonoBehaviour
{
    public CSLabel template;                //文本模板

    [HideInInspector]
    [SerializeField]
    string mText;
    string[] mSplitText;
    List<CSLabel> labelList = new List<CSLabel>();
    public int SpaceY = 20;

    [Header("0:左右居中 1:左对齐 2:右对齐")]
    public int anchorX;
    public int SpaceX;
    
    [Header("0:上下居中 1:上对齐 2:下对齐")]
    public int anchorY;

    void Awake()
    {
        if (template != null)
        {
            template.gameObject.SetActive(false);
        }
        ForceText();
    }

    public string text
    {
        get { return mText; }
        set {
            // Equal text returns early, so assigning the same string again does not relayout; call
            // ForceText to rebuild regardless.
            if (mText == value)
            {
                return;
            }
            mText = value;
            mSplitText = mText.Split('\n');
            TryCreateLabel();
        }
    }


    public void ForceText()
    {
        mSplitText = mText.Split('\n');
        TryCreateLabel();
    }

    void TryCreateLabel()
    {
        for (int i = 0; i < mSplitText.Length; ++i)
        {
            string text = mSplitText[i];
            CSLabel label = null;

            if (i >= labelList.Count)
            {
                label = AddLable();
                labelList.Add(label);
            }
            else if (labelList[i] == null)
            {
                label = AddLable();
                labelList[i] = label;
            }
            else
            {
                label = labelList[i];
            }

            bool moved = label.anchor != anchorX;
            label.anchor = anchorX;
            label.SpaceX = SpaceX;
            label.text = text;
            if (moved) label.Fill();
            label.transform.localPosition = new Vector3(0, GetDeltaY(i, mSplitText.Length), 0);
        }

        for (int i = mSplitText.Length; i < labelList.Count; ++i)
        {
            labelList[i].text = string.Empty;
        }
    }

    float GetDeltaY(int index, int maxLine)
    {
        int tmp = maxLine <= 1 ? 0 : maxLine - 1;
        if (anchorY == 0)
        {
            // With centered alignment, 3 lines and SpaceY 20 give tmp 2 and y values of 20, 0 and
            // -20, so the block centers on 0.
            return tmp * SpaceY * 0.5f - index * SpaceY;
        }
        else if (anchorY == 1)
        {
            return - index * SpaceY;
        }
        else 
        {
            // Bottom alignment stacks lines upward from 0, so the last line sits at 0 and line 0
            // highest.
            return (tmp - index) * SpaceY;
        }
    }

    CSLabel AddLable()
    {
        var go = GameObject.Instantiate(template.gameObject);
        // DontSave keeps the clones out of saved scenes; this ExecuteInEditMode component also
        // creates them in the editor.
        go.hideFlags = HideFlags.DontSave;
        go.SetActive(true);
        go.transform.parent = transform;
        go.transform.localScale = Vector3.one;
        go.transform.localRotation = Quaternion.identity;
        CSLabel label = go.GetComponent<CSLabel>();
        label.ClearShareMesh();
        return label;
    }

    void Update()
    {
    }
}
