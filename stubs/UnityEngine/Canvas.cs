// Stand-in for the Unity engine (a host program, not rebuilt): the UI Canvas as a plain holder of
// state. Nothing is drawn.
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        public bool overrideSorting { get; set; }
        public int sortingOrder { get; set; }
    }
}
