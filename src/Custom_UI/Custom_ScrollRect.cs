using UnityEngine.UI;

namespace Custom_UI
{
    /// <summary>
    /// The project's scroll view, missing from the first commit and written from its callers
    /// (ScrollRectEx: normalizedPosition, content): UGUI's ScrollRect under the project's name.
    /// </summary>
    public class Custom_ScrollRect : ScrollRect
    {
    }
}
