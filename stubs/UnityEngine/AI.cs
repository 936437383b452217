// Stand-in for the Unity engine (a host program, not rebuilt): the UnityEngine.AI namespace, which
// the code imports without using any of its types.
namespace UnityEngine.AI
{
}
