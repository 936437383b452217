/*
 * Once, when the component starts, gives this renderer's material a random _Speed with a random
 * sign.
 */
using UnityEngine;

namespace Framework
{
[RequireComponent(typeof(MeshRenderer))]
public class EffectTianKongZhiChengYan : MonoBehaviour
{
    [System.Serializable]
    public struct RangeValue
    {
        public float MinSpeed;
        public float MaxSpeed;
    }

    public RangeValue range;

    void Start()
    {
        MeshRenderer mr = GetComponent<MeshRenderer>();
        if (mr != null)
        {
            float speed = Random.Range(range.MinSpeed, range.MaxSpeed);
            // Integer Random.Range excludes its maximum, so flag is 0 or 1 and the factor
            // -2*flag+1 is 1 or -1.
            int flag = Random.Range(0, 2);
            speed = speed * (-2 * flag + 1);
            mr.material.SetFloat("_Speed", speed);
        }
    }
}
}
