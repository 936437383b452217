/*
 * Packs colors into one int as RGBA bytes, with red in the highest byte, and unpacks them. Color
 * values pass through Color32, so their components are quantized to 0-255.
 */
using UnityEngine;

namespace Framework
{
	public class ColorEx
	{
		public static int ColorToInt(byte r, byte g, byte b, byte a = 255)
		{
			// Red 255 shifted left by 24 reaches the sign bit, so opaque white packs to -1. The
			// bytes never overlap, so adding them equals OR-ing them.
			return (r << 24) + (g << 16) + (b << 8) + a;
		}
		public static int ColorToInt(Color32 color)
		{
			return ColorToInt(color.r, color.g, color.b, color.a);
		}
		public static int ColorToInt(Color color)
		{
			return ColorToInt((Color32)color);
		}
		public static Color IntToColor(int rgba)
		{
			return (Color)IntToColor32(rgba);
		}
		public static Color32 IntToColor32(int rgba)
		{
			byte r = (byte)(rgba >> 24);
			byte g = (byte)(rgba >> 16);
			byte b = (byte)(rgba >> 8);
			byte a = (byte)rgba;
			return new Color32(r, g, b, a);
		}
	}
}
