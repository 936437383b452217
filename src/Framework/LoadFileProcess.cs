/*
 * Load step at the head of the chain; Excute marks itself done at once, so the manager moves to
 * the compare step on the same call.
 */
using Framework;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

namespace Framework
{
    public class LoadFileProcess : IHotUpdateProcess
    {
        internal override float GetPercent()
        {
            return 0;
        }

        internal override string GetDescription()
        {
            return "加载本地信息";
        }

        internal override void Excute()
        {
           Debug.Log("LoadFileProcess------------------");
           m_isDone = false;
           m_isDone = true;
        }

        IEnumerator Check()
        {
            m_isDone = true;
            yield break;
        }

    }

}
