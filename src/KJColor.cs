/*
 * Converts between Unity colors and six-digit RGB hex strings without a leading '#'. Alpha is
 * dropped when writing and set to fully opaque when reading.
 */
using UnityEngine;

public class KJColor
{
    public static string ColorToHex(Color32 color)
    {
        // Example: (255, 128, 0) becomes "FF8000".
        string hex = color.r.ToString("X2") + color.g.ToString("X2") + color.b.ToString("X2");
        return hex;
    }

    public static Color HexToColor(string hex)
    {
        // Needs at least six hex characters, or Substring or Parse throws.
        System.Byte r = System.Byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
        System.Byte g = System.Byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
        System.Byte b = System.Byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
        return new Color32(r, g, b, 255);
    }

}
