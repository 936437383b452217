/*
 * Animates shader properties on one Renderer over an effect's lifetime through a
 * MaterialPropertyBlock. OnStart resolves shader IDs for the float, range, vector, colour and
 * texture lists, collects the entries marked isOpen into allItem and calls AgainPlay. AgainPlay
 * picks the base class's wait or run step depending on m_Delay, lets each item prepare and applies
 * the block. Each Run clears the block, turns the transform toward the camera in the billboard
 * modes and has every item write its value at t = nowTime / m_LifeTime. Enabling replays the
 * effect, and disabling or destroying it hides the renderer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Framework
{
public class CustomPlayEffects : Framework.WaitAgaindUpdate
{
    /// <summary>
    /// A static cache shared by all instances; its key is the property name alone, so the first
    /// entry that registers a name fixes its ID for every instance.
    /// </summary>
    protected static Dictionary<string, int> fresnelColorID = new Dictionary<string, int>();

    /// <summary>
    /// Created once in OnStart and reused; Run clears it each time, so only the current items'
    /// values are applied.
    /// </summary>
    MaterialPropertyBlock propertyBlock;

    public Renderer mRenderer;

    /// <summary>
    /// 显示优先
    /// </summary>
    [Header("渲染排序"), Space(-5)]
    [SerializeField]
    private int m_SortingOrder = 0;

    [Header("模式"), Space(-5)]
    [SerializeField]
    private RendererMode m_RendererMode = RendererMode.Mesh;//模式

    public RendererMode rendererMode
    {
        get {
            return m_RendererMode;
        }
    }

    #region 播放模块

    //浮点类配置
    public List<CustomPlayEffectsMaterialFloat> allFloat = new List<CustomPlayEffectsMaterialFloat>();

    //范围类配置
    public List<CustomPlayEffectsMaterialRange> allRange = new List<CustomPlayEffectsMaterialRange>();

    //Vector类配置
    public List<CustomPlayEffectsMaterialVector> allVector = new List<CustomPlayEffectsMaterialVector>();

    //颜色类配置
    public List<CustomPlayEffectsMaterialColor> allColor = new List<CustomPlayEffectsMaterialColor>();

    //纹理类配置
    public List<CustomPlayEffectsMaterialTexture> allTexture = new List<CustomPlayEffectsMaterialTexture>();

    [SerializeField]
    [Header("公告板旋转角"), Space(-5)]
    public float billboardRotation = 0;

    /// <summary>
    /// Holds only the isOpen entries, in the order float, range, vector, colour, texture. It is
    /// built once, so changing isOpen afterwards has no effect.
    /// </summary>
    CustomPlayEffectsMateriaItem[] allItem;

    /// <summary>
    /// Guards OnStart so that the IDs and allItem are built only once.
    /// </summary>
    bool isStart = false;

    Vector3 stretchedBillboardAddRotation = new Vector3(90, 0, 0);

    public Vector3 stretchedBillboardRotationAxis = new Vector3(1, 0, 0);


    void Start()
    {

    }

    public override void OnStart()
    {
        // This lookup comes before the isStart guard, so even a repeated call fills in a missing
        // renderer.
        if (mRenderer == null)
        {
            mRenderer = this.gameObject.GetComponent<Renderer>();
        }
        if (isStart)
        {
            return;
        }
        isStart = true;
        mRenderer.sortingOrder = m_SortingOrder;
        propertyBlock = new MaterialPropertyBlock();
        // AgainPlay below chooses the final step based on m_Delay.
        func = UpdateWait;
        StartCustomPlayEffectsMaterial(allFloat);
        StartCustomPlayEffectsMaterial(allRange);
        StartCustomPlayEffectsMaterial(allVector);
        StartCustomPlayEffectsMaterial(allColor);
        // The true flag makes texture entries resolve the ID of name + "_ST" (the texture's scale
        // and offset vector) instead of the texture itself.
        StartCustomPlayEffectsMaterial(allTexture,true);
        List<CustomPlayEffectsMateriaItem> tt = new List<CustomPlayEffectsMateriaItem>();
        foreach (var one in allFloat)
        {
            if (one.isOpen == true)
            {
                tt.Add(one);
            }
        }
        foreach (var one in allRange)
        {
            if (one.isOpen == true)
            {
                tt.Add(one);
            }
        }
        foreach (var one in allVector)
        {
            if (one.isOpen == true)
            {
                tt.Add(one);
            }
        }
        foreach (var one in allColor)
        {
            if (one.isOpen == true)
            {
                tt.Add(one);
            }
        }
        foreach (var one in allTexture)
        {
            if (one.isOpen == true)
            {
                tt.Add(one);
            }
        }
        allItem = tt.ToArray();
        AgainPlay();
    }

    /// <summary>
    /// Takes an untyped IList so that one method serves all five lists. It casts each element to
    /// the base item and writes a key for every entry, open or not, replacing any serialized key.
    /// </summary>
    void StartCustomPlayEffectsMaterial(System.Collections.IList list, bool isTexture = false)
    {
 
        if(list.Count > 0)
        {
            foreach (CustomPlayEffectsMateriaItem one in list)
            {
                int v;
                if (!CustomPlayEffects.fresnelColorID.TryGetValue(one.name, out v))
                {
                    if (isTexture == true)
                    {
                        v = CustomPlayEffects.fresnelColorID[one.name] = Shader.PropertyToID(one.name + "_ST");
                    }
                    else
                    {
                        v = CustomPlayEffects.fresnelColorID[one.name] = Shader.PropertyToID(one.name);
                    }
                }
                one.key = v;
            }
        }
    }

    private void Update()
    {
        OnUpdate(Time.deltaTime);
    }
    

    /// <summary>
    /// Unity calls OnEnable before Start, so the first enable runs the full setup, which ends in
    /// AgainPlay; later enables only replay.
    /// </summary>
    private void OnEnable()
    {
        if (!isStart)
        {
            OnStart();
            return;
        }
        AgainPlay();
    }

    private void OnDestroy()
    {
        End();
    }

    /// <summary>
    /// Runs the current step delegate once at zero elapsed time, then End hides the renderer and
    /// clears isRun.
    /// </summary>
    private void OnDisable()
    {
        nowTime = 0;
        func(0);
        End();
    }

    /// <summary>
    /// 运行等待
    /// </summary>
    public override void Wait()
    {
        mRenderer.enabled = false;
    }

    /// <summary>
    /// Does the same reset as OnDisable but without End, so isRun stays as it was.
    /// </summary>
    public void NowDisable()
    {
        nowTime = 0;
        func(0);
    }

    /// <summary>
    /// 结束等待
    /// </summary>
    public override void EndWait()
    {
        mRenderer.enabled = true;
    }

    /// <summary>
    /// 重新播放
    /// </summary>
    public override void AgainPlay()
    {
        // With a positive m_Delay the renderer's enabled state is left as it is while the wait
        // step runs; otherwise the renderer is shown and the run step takes over at once.
        isRun = true;
        if (m_Delay > 0)
        {
            func = UpdateWait;
        }
        else
        {
            mRenderer.enabled = true;
            func = UpdateRun;
        }
        nowTime = 0;
        if (mRenderer == null)
        {
            mRenderer = this.gameObject.GetComponent<Renderer>();
        }
        // In the shown item types, Start only resolves a missing key and, for colours, reads the
        // colour space.
        foreach (CustomPlayEffectsMateriaItem one in allItem)
        {
            one.Start(propertyBlock);
        }
        mRenderer.SetPropertyBlock(propertyBlock);
        OnUpdate(0);
    }
    public override void End()
    {
        isRun = false;
        nowTime = 0;
        mRenderer.enabled = false;
    }

    Vector3 ProjectOnPlane(Vector3 vp, Vector3 vn)
    {
        return vp - vn * Vector3.Dot(vp, vn) / Vector3.Dot(vn, vn);
    }

    /// <summary>
    /// Builds the rotation from a to b out of the half-way vector. For example, a (1,0,0) and b
    /// (0,1,0) give a half-way vector (0.707,0.707,0), cross (0,0,0.707) and dot 0.707, which is a
    /// 90° turn about Z. If a and b are opposite, the half-way vector is zero.
    /// </summary>
    public Quaternion VectorRotation(Vector3 a, Vector3 b)
    {
        a = a.normalized;
        b = (a + b.normalized).normalized;
        Vector3 v3 = Vector3.Cross(a, b);
        Vector4 vec4 = new Vector4(v3.x, v3.y, v3.z, Vector3.Dot(a, b)).normalized;
        return new Quaternion(vec4.x, vec4.y, vec4.z, vec4.w);
    }

    private static Quaternion AxisAlignedXZRotation(Vector3 vx, Vector3 vz)
    {
        vx = vx.normalized;
        vz = vz.normalized;
        float _2bxby = (vz.z - vx.x) / 2.0f;
        float _2bxbz_2bzbz = (vz.x + vx.z) / 4.0f;
        float lambda2 = Mathf.Sqrt((_2bxby - Mathf.Sqrt(_2bxby * _2bxby + 4 * _2bxbz_2bzbz * _2bxbz_2bzbz)) / -2.0f);

        if (lambda2 == 0)
        {
            return Quaternion.identity;
        }

        float bxbz = _2bxbz_2bzbz / lambda2;
        float bxby = (vz.y / 2.0f * bxbz + vx.y / 2.0f * lambda2) / (bxbz * bxbz + lambda2 * lambda2);
        float bzbx = (vz.x / 2.0f - bxbz * lambda2) / bxby;
        return new Quaternion(lambda2, bxby, bxbz, bzbx);
    }

    public override void Run()
    {
        propertyBlock.Clear();
        // For example, m_LifeTime 2 and nowTime 0.5 give t 0.25, the point at which each item's
        // curve or gradient is evaluated.
        float t = nowTime / m_LifeTime;

        switch (m_RendererMode)
        {
            case RendererMode.Billboard:
                Camera cam = Camera.main;
                if (cam)
                {
                    // Points the object's forward along the camera's back vector with the camera's
                    // up, then turns it 180° about Y so that forward matches the camera's forward.
                    // It then spins it by billboardRotation degrees about its own Z. Without a
                    // main camera the rotation is left unchanged.
                    transform.LookAt(transform.position + cam.transform.rotation * Vector3.back, cam.transform.rotation * Vector3.up);
                    transform.rotation *= Quaternion.Euler(0, 180, 0);
                    transform.rotation *= Quaternion.Euler(0, 0, billboardRotation);
                }
                break;
            case RendererMode.StretchedBillboard:
                Camera cam2 = Camera.main;
                if (cam2)
                {
                    //Vector3.forward图形绘制的z轴方向
                    Vector3 dir = Vector3.forward;
                    // The stretch axis is the parent's forward, or world forward when there is no
                    // parent.
                    if(this.transform.parent != null)
                    {
                        dir = this.transform.parent.forward;
                    }
                    //设置你模型的拉伸朝向
                    Vector3 offset = cam2.transform.position - transform.position;
                    offset = offset.normalized;

                    // q is the cosine between the stretch axis and the direction to the camera.
                    // Any value with magnitude 0.9999 or more, including values near -1, becomes
                    // 0.9998.
                    float q = Vector3.Dot(dir, offset);
                    if (Mathf.Abs(q) >= 0.9999f)
                    {
                        // if already aligned with the camera, just rotate around Z
                        q = 0.9998f;
                    }
                    dir *= q;
                    // Removing the part along the stretch axis leaves the part of the camera
                    // direction that is perpendicular to that axis.
                    offset -= dir;

                    // For either sign of q the operand order makes n point along the stretch axis
                    // crossed with the perpendicular offset.
                    Vector3 n = (q > 0) ? Vector3.Cross(dir, offset) : Vector3.Cross(offset, dir);
                    transform.rotation = Quaternion.LookRotation(offset, n);

                    // After these two steps the object's local X lies along the stretch axis and
                    // its local Z points away from the camera.
                    transform.rotation *= Quaternion.Euler(180, 0, 0);
                }
                break;
            case RendererMode.Mesh:
                break;
        }
        // Every open item writes its value for t, and the block is applied to the renderer once at
        // the end.
        foreach (CustomPlayEffectsMateriaItem one in allItem)
        {
            one.SetValue(propertyBlock, t);
        }
        mRenderer.SetPropertyBlock(propertyBlock);
    }

    public enum RendererMode
    {
        Mesh,
        Billboard,
        StretchedBillboard
    }
    #endregion 播放模块
}
/// <summary>
/// A key of -1 means the ID is not resolved yet. The base methods do nothing; each subclass writes
/// one property.
/// </summary>
[Serializable]
public class CustomPlayEffectsMateriaItem
{
    [Space(5), Header("sheder里的字段名称")]
    public string name;//字段名

    [Header("sheder里的字段key"), Space(5)]
    public int key = -1;//缓存

    [Space(5), Header("是否指定初始值，不选则当前值为初始值")]
    public bool appointInitValue;//指定初始位置

    [Space(5), Header("是否开启")]
    public bool isOpen;

    public virtual void Start(MaterialPropertyBlock lwPropertyBlock) { }
    public virtual void SetValue(MaterialPropertyBlock lwPropertyBlock, float time) { }
}
[Serializable]
//颜色变化配置
public class CustomPlayEffectsMaterialColor : CustomPlayEffectsMateriaItem
{
    [SerializeField, Header("初始颜色"), Space(-5), ColorUsage(true, true)]
    public Color init = Color.white;//初始位置
    [SerializeField, Header("色条"), Space(-5), GradientUsage(true)]
    public Gradient values = new Gradient();//变化值

    bool isLinear;
    public override void Start(MaterialPropertyBlock lwPropertyBlock)
    {
        // The colour space is read only here, so SetValue before Start takes the gamma path.
        isLinear = QualitySettings.activeColorSpace == ColorSpace.Linear;
        if (key == -1 && name != null)
        {
            key = Shader.PropertyToID(name);//根据路径缓存key，避免过高的开销
        }
    }
    public override void SetValue(MaterialPropertyBlock lwPropertyBlock, float time)
    {
        if (isLinear == true)
        {
            // In linear space init is converted with .gamma before it is multiplied per channel by
            // the gradient colour at time; in gamma space init is used as it is. For example,
            // white init and a gradient colour (1,0,0,0.5) give (1,0,0,0.5).
            lwPropertyBlock.SetColor(key, init.gamma * values.Evaluate(time));
        }
        else
        {
            lwPropertyBlock.SetColor(key, init * values.Evaluate(time));
        }
    }
}

[Serializable]
//极平滑浮点变化配置
public class CustomPlayEffectsMaterialFloat : CustomPlayEffectsMateriaItem
{
    [SerializeField, Header("初始值")]
    public float init; //初始位置
    [SerializeField, Header("浮点数变化曲线")]
    AnimationCurve values = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 0));//变化值
    public override void Start(MaterialPropertyBlock lwPropertyBlock)
    {
        if (key == -1 && name != null)
        {
            key = Shader.PropertyToID(name);//根据路径缓存key，避免过高的开销
        }
    }
    public override void SetValue(MaterialPropertyBlock lwPropertyBlock, float time)
    {
        // The default curve is flat at 0, so the value stays at init until the curve is edited.
        lwPropertyBlock.SetFloat(key, init + values.Evaluate(time));
    }
}

[Serializable]
//范围值变化配置
public class CustomPlayEffectsMaterialRange : CustomPlayEffectsMateriaItem
{
    [Header("最大最小值"), Space(-5)]
    public Vector2 limit;


    [Header("初始值"), Space(-5)]
    public float init; //初始位置
    [SerializeField, Space(5), Header("浮点数变化曲线")]
    AnimationCurve values = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 0));//变化值
    public override void Start(MaterialPropertyBlock lwPropertyBlock)
    {
        if (key == -1 && name != null)
        {
            key = Shader.PropertyToID(name);//根据路径缓存key，避免过高的开销
        }
    }
    public override void SetValue(MaterialPropertyBlock lwPropertyBlock, float time)
    {
        // The default limit (0,0) clamps every value to 0. For example, with init 0.5, a curve
        // value of 0.8 and limit (0,1), the result is 1.
        lwPropertyBlock.SetFloat(key, Mathf.Clamp(init + values.Evaluate(time), limit.x, limit.y));
    }
}
}
