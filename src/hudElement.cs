using UnityEngine;

/// <summary>
/// Base for HUD panels; subclasses assign elementImage and add it as a child.
/// </summary>
public class HudElement : FContainer {

    public FSprite elementImage;

	// Use this for initialization
	public HudElement () : base () {
       
	}
}
