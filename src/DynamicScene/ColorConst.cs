/*
 * Shared color values, each given as 8-bit RGBA components through Color32 and converted to Color.
 */
namespace DynamicScene
{
    using UnityEngine;

    public static class ColorConst
    {
        public static Color mindcolor = new Color32(0, 66, 255, 255);
        public static Color maxdcolor = new Color32(133, 165, 255, 255);
        public static Color objcolor = new Color32(0, 210, 255, 255);
        public static Color hitcolor = new Color32(255, 216, 0, 255);
    }
}
