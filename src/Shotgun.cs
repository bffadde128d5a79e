using Rewired;
using UnityEngine;

/// <summary>
/// Sets up a two-handed shotgun: three "smallspraybullet" shots per burst, spread 24, power 2.5 and
/// a 12.5 cooldown.
/// </summary>
public class Shotgun : PlayerGun
{
	public Shotgun()
	{
		Init(FFacetType.Quad, Futile.atlasManager.GetElementWithName("shotgun"), 1);
		range = 100f;
		sound = "shotgunsound";
		// Each shot in a burst picks one of gun02_1 to gun02_3 at random.
		sounds = new System.Collections.Generic.List<string>();
		for (int i = 0; i < 3; i++)
		{
			sounds.Add("gun02_" + (i + 1));
		}
		power = 2.5f;
		cooldownOrig = 12.5f;
		isTwoHanded = true;
		ammoString = "smallspraybullet";
		currentAmmo = 15f;
		maxAmmo = 15f;
		amountToFireOG = 3;
		amountToFire = 3;
		name = "shotgun";
		statusSprite = "status_shotgun";
		onSprite = "shotgunOn";
		offSprite = "shotgunOff";
		saveString = "gun_shotgun";
		accuracy = 24f;
	}
}
