/*
 * Drives a shrinking-circle focus effect on a UI material. Starttt centres the shader circle on
 * Target and opens its radius to the farthest Canvas corner. Update then eases that radius toward
 * 5 every frame. Update writes to the material only when the radius changes, so nothing is written
 * before Starttt has run.
 */
using UnityEngine;
using UnityEngine.UI;

public class FocusAnimation : MonoBehaviour
{
    /// <summary>
    /// Target Position
    /// </summary>
    public Image Target;
    public Canvas Canvas;
    public Material material;
    Vector3[] _cornersArray = new Vector3[4];
    Vector4 _center;
    private Material _material;
    /// <summary>
    /// 波纹直径
    /// </summary>
    private float _diameter;
    /// <summary>
    /// 当前直径
    /// </summary>
    private float _current;
    private float _yVelocityTemp;
    /// <summary>
    /// Set by the most recent Awake, so with several instances the last one awakened wins.
    /// </summary>
    public static FocusAnimation m_Instance;

    private float time;
    private void Awake()
    {
        m_Instance = this;
    }

    public void Starttt()
    {
        time = 0.2f;
        Target.rectTransform.GetWorldCorners(_cornersArray);
        _diameter = 5;
        // Corners run bottom-left, top-left, top-right, bottom-right, so corners 0 to 3 span the
        // width and corners 0 to 1 span the height.
        float x = _cornersArray[0].x + (_cornersArray[3].x - _cornersArray[0].x) / 2;
        float y = _cornersArray[0].y + (_cornersArray[1].y - _cornersArray[0].y) / 2;
        Vector3 world = new Vector3(x, y, 0);
        Vector2 coord = Vector2.zero;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(Canvas.transform as RectTransform, world, Canvas.GetComponent<Camera>(), out coord);
        _center = new Vector4(coord.x, coord.y, 0, 0);
        _material = material;
        //这里我们设置中心点坐标数据
        _material.SetVector("_Center", _center);

        (Canvas.transform as RectTransform).GetWorldCorners(_cornersArray);
        for (int i = 0; i < _cornersArray.Length; i++)
        {
            // _current is not reset, so the starting radius is the larger of the farthest corner
            // distance and any radius left from an earlier run.
            _current = Mathf.Max(Vector3.Distance(WoridToCanvasPos(Canvas, _cornersArray[i]), _center), _current);
        }
        _material.SetFloat("_Silder", _current);
    }
  
    private void Update()
    {
        //计算变化的半径 ref 表示引用传入
        float radius = Mathf.SmoothDamp(_current, _diameter, ref _yVelocityTemp, time);
        // Below 150 the smoothing time drops from 0.2s to 0.02s, so the last stretch closes almost
        // at once.
        if (radius <= 150)
        {
            time = 0.02f;
        }
        if (!Mathf.Approximately(radius, _current))
        {
            _current = radius;
            _material.SetFloat("_Silder", _current);
        }
    }

    Vector2 WoridToCanvasPos(Canvas canvas, Vector3 world)
    {
        Vector2 vec = Vector2.zero;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform, world, canvas.GetComponent<Camera>(), out vec);
        return vec;
    }
}
