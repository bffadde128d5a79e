/*
 * A small data node that pairs a numeric amount with a descriptor string and a display color,
 * which defaults to white.
 */
using UnityEngine;

public class PopMod:FNode
{
public float amount;
public string descriptor = string.Empty;
public Color color = Color.white; 
    public PopMod()
    {
    }
}
