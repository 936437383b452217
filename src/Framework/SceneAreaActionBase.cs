using UnityEngine;

namespace Framework
{
/// <summary>
/// 当对象进出范围时的行为
/// </summary>
public abstract class SceneAreaActionBase : MonoBehaviour
{
    // 当t进入时执行
    public abstract void OnObjectEnter(Transform t);

    // 当t离开时执行
    public abstract void OnObjectLeave(Transform t);
}
}
