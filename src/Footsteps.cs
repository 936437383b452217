/*
 * Emits footprint particles: when this transform has moved more than delta since the last
 * emission, one particle is emitted at each trans_pos point, pushed sideways by gap and rotated to
 * this transform's yaw.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class Footsteps : MonoBehaviour
{
    //移动多少距离产生一次脚印
    public float delta = 1f;

    public bool ShowFootsteps = true;
    //脚印之间的间隔
    public float gap = 0.5f; 
    //目前行走的方向
    private int dir = 1;
    private Vector3 lastEmit;
    private ParticleSystem m_system;
    private ParticleSystem.EmitParams[] m_eps;
  
    public Transform[] trans_pos;

    // Use this for initialization
    void Awake()
    {
        m_system = GetComponent<ParticleSystem>();
        // This array is sized from trans_pos in Awake, so the points must be assigned before then.
        m_eps = new ParticleSystem.EmitParams[trans_pos.Length];
        lastEmit = transform.position;
    }

    private void Update()
    {
        if (!ShowFootsteps)
        {
            return;
        }
        if (Vector3.Distance(lastEmit,transform.position) > delta)
        {
            for (int i = 0; i < trans_pos.Length; i++)
            {
                //计算脚印位置
                Vector3 pos = trans_pos[i].position + transform.right * gap * dir;
                // The sign flips for each footprint, so with two points the first lands at +gap
                // and the second at -gap.
                dir *= -1;

                m_eps[i].position = pos;
                m_eps[i].rotation = transform.rotation.eulerAngles.y;
                m_system.Emit(m_eps[i],1);
            }
            lastEmit = transform.position;
        }
    }
}
