/*
 * Fades the objects of a named scene object group while something is inside the area. Entering
 * rebuilds the list of fade targets and plays the curve forward. Leaving plays it backward from
 * wherever it stands. Update moves a timer along the curve at FadeSpeed, clamped to the last key's
 * time, and writes the curve value as alpha to every collected material, stopping at either end.
 * Objects loaded after entry are wrapped through the group's load callback and given the current
 * alpha.
 */
using System.Collections.Generic;
using DynamicScene;
using Framework;
using UnityEngine;
using UnityEngine.Rendering;
public class SceneFadeEvent : SceneAreaActionBase
{
    /// <summary>
    /// The default runs from alpha 1 at time 0 to alpha 0 at time 1, so entering fades the objects
    /// out.
    /// </summary>
    public AnimationCurve FadeCurve = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 0));
    public float FadeSpeed = 1.0f;
    public string referenceObjectGroupKey;
    public BlendMode srcBlendMode;
    public BlendMode dstBlendMode;
    public int RenderQueue;

    private HashSet<FadeObject> fadeObjects = new HashSet<FadeObject>();

    private float timer = 0;
    private bool sampling;
    private float curCurveValue;
    private bool playForward;
    private float maxCurveTime;
    private Color tmpColor;
    private float curAlpha;
    private SceneObjectGroup objectGroup;
    void Awake()
    {
        // The last key sets the end time; an empty curve throws here.
        maxCurveTime = FadeCurve.keys[FadeCurve.keys.Length - 1].time;
    }

    void Update()
    {
        Sample();
    }

    void Sample()
    {
        if (sampling == true)
        {
            // The direction comes from playForward, so a reversal mid-fade continues from the
            // current timer instead of restarting.
            timer += Time.deltaTime * FadeSpeed * (playForward ? 1 : -1);
            timer = Mathf.Clamp(timer, 0, maxCurveTime);
            curAlpha = FadeCurve.Evaluate(timer);
            foreach (var fo in fadeObjects)
            {
                fo.SetAlpha(curAlpha);
            }
            // Exact comparisons hold because Clamp returns the bound itself once the timer passes
            // it.
            if (timer == 0 || timer == maxCurveTime)
            {
                sampling = false;
            }
        }
    }

    void Fade(bool forward)
    {
        playForward = forward;
        sampling = true;
    }

    void ResetFadeObjects()
    {
        fadeObjects.Clear();
        // The group is looked up once and then cached.
        if (objectGroup == null)
        {
            objectGroup = SceneObjectGroupManager.Instance.FindGroup(referenceObjectGroupKey);
        }
        if (objectGroup != null)
        {
            // Objects not loaded yet join later through OnFadeObjectLoaded. The group hands each load
            // on to all its listeners, while an object keeps only one.
            objectGroup.UnregistOnObjectLoaded(OnFadeObjectLoaded);
            objectGroup.RegistOnObjectLoaded(OnFadeObjectLoaded);
            SceneObject obj = null;
            for (int i = 0; i < objectGroup.sceneObjectList.Count; i++)
            {
                obj = objectGroup.sceneObjectList[i];
                if (obj != null && obj.LoadPrefab != null)
                {
                    // Entries are new objects each time, and FadeObject keeps default reference
                    // equality, so the set is cleared first to avoid holding two wrappers for one
                    // object.
                    fadeObjects.Add(new FadeObject(obj.LoadPrefab, srcBlendMode, dstBlendMode, RenderQueue));
                }
            }
        }
    }

    private void OnFadeObjectLoaded(SceneObjectGroup group, SceneObject obj)
    {
        var fadeObj = new FadeObject(obj.LoadPrefab, srcBlendMode, dstBlendMode, RenderQueue);
        // Takes the current alpha at once, so an object loaded mid-fade matches the others.
        fadeObj.SetAlpha(curAlpha);
        fadeObjects.Add(fadeObj);
    }

    public override void OnObjectEnter(Transform t)
    {
        ResetFadeObjects();
        Fade(true);
    }

    public override void OnObjectLeave(Transform t)
    {
        Fade(false);
    }

    public class FadeObject
    {
        public GameObject fadeGo;
        public HashSet<Material> mats;

        public FadeObject(GameObject fadeTarget, BlendMode srcBlendMode, BlendMode dstBlendMode, int renderqueue)
        {
            fadeGo = fadeTarget;
            mats = new HashSet<Material>();
            var r = fadeGo.GetComponent<Renderer>();
            if (r != null)
            {
                SetAsFadeGo(r, srcBlendMode, dstBlendMode, renderqueue);
            }
            // GetComponentsInChildren also returns the root's own renderer, so that renderer
            // passes through SetAsFadeGo a second time.
            var rs = fadeGo.GetComponentsInChildren<Renderer>();
            if (rs != null)
            {
                for (int i = 0; i < rs.Length; i++)
                {
                    SetAsFadeGo(rs[i], srcBlendMode, dstBlendMode, renderqueue);
                }
            }
            //修改面片材质以适应淡入淡出
        }

        void SetAsFadeGo(Renderer renderer, BlendMode _srcBlendMode, BlendMode _dstBlendMode, int _renderqueue)
        {
            for (int i = 0; i < renderer.materials.Length; i++)
            {
                // Writes the blend factors as floats and moves the material to the given render
                // queue. These settings only matter for shaders that read _SrcBlend and _DstBlend.
                renderer.materials[i].SetFloat("_SrcBlend", (float)_srcBlendMode);
                renderer.materials[i].SetFloat("_DstBlend", (float)_dstBlendMode);
                renderer.materials[i].renderQueue = _renderqueue;
                mats.Add(renderer.materials[i]);
            }
        }

        public void SetAlpha(float alpha)
        {
            // Alpha 0 switches the whole object off rather than drawing it invisible; any positive
            // alpha switches it back on.
            fadeGo.SetActive(alpha > 0);
            foreach (var m in mats)
            {
                // Only the alpha of the material's main color changes; the RGB values are written
                // back unchanged.
                var c = m.color;
                c.a = alpha;
                m.color = c;
            }
        }
    }
}
