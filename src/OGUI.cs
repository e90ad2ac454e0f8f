/*
 * Draws a label with a colored outline: the text is drawn four times, shifted left, right, up and
 * down by a fixed width in the outline color, then once at the original spot on top. Both
 * overloads change the passed GUIStyle's normal text color. The first puts the earlier color back
 * for the center draw, and the second leaves the style set to the given inner color.
 */
using UnityEngine;

public class OGUI {
    const float outLineWidth = 2f;

    public static void DrawOutline(Rect position, string text, GUIStyle style, Color outColor) {
        var styleBack = style.normal.textColor;
        
        style.normal.textColor = outColor;
        position.x -= outLineWidth;
        GUI.Label(position, text, style);
        
        position.x += outLineWidth * 2f;
        GUI.Label(position, text, style);
        
        // Returns to the original x before moving up, so each offset is measured from the starting
        // position.
        position.x -= outLineWidth;
        position.y -= outLineWidth;
        GUI.Label(position, text, style);
        
        position.y += outLineWidth * 2f;
        GUI.Label(position, text, style);
        
        position.y -= outLineWidth;
        style.normal.textColor = styleBack;
        GUI.Label(position, text, style);
    }
    public static void DrawOutline(Rect position, string text, GUIStyle style, Color outColor, Color inColor) {
        style.normal.textColor = outColor;
        position.x -= outLineWidth;
        GUI.Label(position, text, style);
        
        position.x += outLineWidth * 2f;
        GUI.Label(position, text, style);
        
        position.x -= outLineWidth;
        position.y -= outLineWidth;
        GUI.Label(position, text, style);
        
        position.y += outLineWidth * 2f;
        GUI.Label(position, text, style);
        
        position.y -= outLineWidth;
        style.normal.textColor = inColor;
        GUI.Label(position, text, style);
    }
}
