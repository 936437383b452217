/*
 * Resource loading modes; after the three the summary lists, SimulationMode takes the value 3 and
 * Web the value 4.
 */
using Framework;
using UnityEngine;

namespace Framework
{
    /// <summary>
    /// 资源加载[0:EditorAssetBundle,1:assetbundle打包后的资源,2:热更新资源]
    /// </summary>
    public enum ResourceMode
    { 
        Editor = 0,
        Package,
        HotUpdate,
        SimulationMode,
        Web,
    }
}
