/*
 * Emits particles from a set of transform points at a fixed interval derived from RateOverTime,
 * either from all points at once, cycling through them in order, or from one random point.
 */
using UnityEngine;


[RequireComponent(typeof(ParticleSystem))]
public class ParticleSSMP : MonoBehaviour
{
    [SerializeField]
    public enum EmitType
    {
        Sync = 0,
        Order = 1,
        Random = 2
    }

    public EmitType EmitEnum;

    public float RateOverTime=1;
    int m_emitcountPerEmit=1;
    float m_deltaTimePerEmit =1;

    public Transform[] trans_pos;
    ParticleSystem.EmitParams[] m_eps;
    ParticleSystem m_system;

    float m_tempTime =0;
    int m_curIndex=0;

    private void Awake()
    {
        m_system = GetComponent<ParticleSystem>();
        m_eps = new ParticleSystem.EmitParams[trans_pos.Length];
        // RateOverTime is read only here. A zero or negative rate sets the interval to
        // float.MaxValue, so in practice nothing is emitted, and a rate of 4 gives 0.25 s.
        if(RateOverTime <= 0)
        {
            m_deltaTimePerEmit = float.MaxValue;
        }
        else
        {
            m_deltaTimePerEmit = 1 / RateOverTime;
        }
    }

    private void Update()
    {
        m_tempTime += Time.deltaTime;
        if(m_tempTime < m_deltaTimePerEmit)
        {
            return;
        }
        // Resetting to zero, rather than subtracting the interval, starts each wait fresh from
        // this frame.
        m_tempTime = 0;
        if(EmitEnum == EmitType.Sync)
        {
            Sync_Func();
        }
        else if(EmitEnum == EmitType.Order)
        {
            Order_Func();
        }
        else if(EmitEnum == EmitType.Random)
        {
            Random_Func();
        }
    }
    private void Sync_Func()
    {
        for (int i = 0; i < trans_pos.Length; i++)
        {
            m_eps[i].position = trans_pos[i].position;
            m_system.Emit(m_eps[i], m_emitcountPerEmit);
        }
    }
    private void Order_Func()
    {
        m_eps[m_curIndex].position = trans_pos[m_curIndex].position;
        m_system.Emit(m_eps[m_curIndex], m_emitcountPerEmit);
        ++m_curIndex;
        if(m_curIndex >= trans_pos.Length)
        {
            m_curIndex = 0;
        }
    }
    private void Random_Func()
    {
        // The integer overload of Range excludes its maximum, so any index from 0 to Length-1 can
        // be chosen.
        int ranIndex = Random.Range(0, trans_pos.Length);
        m_eps[ranIndex].position = trans_pos[ranIndex].position;
        m_system.Emit(m_eps[ranIndex], m_emitcountPerEmit);
    }
}
