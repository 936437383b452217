// Stand-in for the Unity engine's UI package (UnityEngine.UI): components as plain holders of state.
// Nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }
}

namespace UnityEngine.UI
{
    public class Image : Graphic { }
}
