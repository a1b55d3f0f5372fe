/*
 * Shared color constants plus two helpers: Grey builds an opaque gray from one channel value, and
 * MixAlpha replaces or scales a color's alpha; the nested Gizmos class holds a separate set of
 * colors, some translucent.
 */
using UnityEngine;

public static class AiColors
{
    // Colors
    public static Color white = new Color(1, 1, 1, 1);
    public static Color black = new Color(0, 0, 0, 1);
    public static Color antiqueWhite = new Color(0.980392f, 0.921569f, 0.843137f, 1);
    public static Color ivory = new Color(1, 1, 0.941176f, 1);
    /// <summary>
    /// The three-argument Color constructor leaves alpha at 1, and dividing by 255 maps byte
    /// channel values into the 0..1 range.
    /// </summary>
    public static Color mintCream = new Color(245f/255, 1f,250/255f);
    public static Color honeyDew = new Color(240f/255, 1f, 240f/255);
    public static Color mineShaft = new Color(0.2f,0.2f,0.2f,1);
    public static Color lochmara = new Color(0, 0.5f, 0.8f);
    public static Color flushOrange = new Color(1, 0.6f, 0);
	public static Color java = new Color(30f/255, 180f/255, 220f/255);

	public static Color Grey(float value){
		return new Color (value, value, value, 1.0f);
	}

    /// <summary>
    /// With mul false the alpha is replaced; with mul true it is multiplied, so alpha 0.5 times 0.5
    /// gives 0.25.
    /// </summary>
    public static Color MixAlpha(Color color, float alpha, bool mul = false)
    {
        return mul ? new Color(color.r, color.g, color.b, color.a * alpha) : new Color(color.r, color.g, color.b, alpha);
    }

    // Colors for Gizmos
    public static class Gizmos
    {
        public static Color LightRouge = new Color(1, 0, 0.75f, 0.5f);
        public static Color DarkRouge = new Color(0.8f, 0, 0.25f, 0.4f);
        public static Color GreenMint = new Color(0, 1, 0.5f, 1);
        public static Color Cyan = new Color(0, 0.75f, 1, 1);
    }
}
