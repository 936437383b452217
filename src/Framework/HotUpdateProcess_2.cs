using Framework;
using System.Net.NetworkInformation;
using UnityEngine;
using UnityEngine.Networking;

namespace Framework
{
    public class ConditionProcess : IHotUpdateProcess
    {
        internal override float GetPercent()
        {
            return 0;
        }

        internal override string GetDescription()
        {
            return "";
        }

        internal override void Excute()
        {
            Debug.Log("ConditionProcess------------------");

            // Outside HotUpdate mode the chain is marked to stop. m_isDone is not set here.
            if (ResourceAsset.instance.mode != ResourceMode.HotUpdate)
            {
                m_shouldbreak = true;
                return;
            }
        }
    }
    public class DeCompressProcess : IHotUpdateProcess
    {
        internal override float GetPercent() { return 0; }

        internal override string GetDescription()
        {
            return "zip decompress...";
        }

        internal override void Excute()
        {
            Debug.Log("DeCompressProcess------------------");
            m_isDone = true;
        }
    }
}
