/*
 * A half-scale coloured text label that starts fully transparent; SpecialFX fades it in and lifts
 * it to 22 above start.
 */
using UnityEngine;

public class TextFX : FContainer
{

    private FLabel label;
    public Vector2 start;

    public TextFX(string text, Vector2 starter, Color color)
    {
        start = starter;
        label = new FLabel("emulogic", text);
        label.scale = 0.5f;
        AddChild(label);
        label.color = color;
        alpha = 0;
    }
}
