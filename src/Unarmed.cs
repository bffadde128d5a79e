using Rewired;
using UnityEngine;

/// <summary>
/// Sets up the invisible bare-hands weapon: power 0.1, range 24, a 10 cooldown,
/// requiresPunchAnimation set and no save string.
/// </summary>
public class Unarmed : PlayerGun
{
	public Unarmed()
	{
		Init(FFacetType.Quad, Futile.atlasManager.GetElementWithName("blankgun"), 1);
		isVisible = false;
		power = 0.1f;
		speed = 1.5f;
		cooldown = 7f;
		cooldownOrig = 10f;
		requiresPunchAnimation = true;
		isOneHanded = true;
		usesBullets = true;
		isTwoHanded = false;
		sound = "googun";
		// Each punch plays one of weapon_melee_1 to weapon_melee_4 at random.
		sounds = new System.Collections.Generic.List<string>();
		for (int i = 0; i < 4; i++)
		{
			sounds.Add("weapon_melee_" + (i + 1));
		}
		range = 24f;
		ammoString = "bite";
		currentAmmo = 1E+15f;
		maxAmmo = 1E+15f;
		name = "unarmed";
		onSprite = string.Empty;
		offSprite = string.Empty;
		saveString = string.Empty;
		accuracy = 0f;
	}
}
