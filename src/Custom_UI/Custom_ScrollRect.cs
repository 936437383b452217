using UnityEngine.UI;

namespace Custom_UI
{
    /// <summary>
    /// The project's scroll view (ScrollRectEx: normalizedPosition, content): UGUI's ScrollRect
    /// under the project's name.
    /// </summary>
    public class Custom_ScrollRect : ScrollRect
    {
    }
}
