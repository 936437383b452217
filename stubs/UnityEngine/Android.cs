// Stand-in for the Unity engine (a host program, not rebuilt): the UnityEngine.Android namespace,
// which the code imports without using any of its types.
namespace UnityEngine.Android
{
}
