/*
 * Configures a floating enemy that ignores gravity, chases, swaps anger and idles with its run
 * animation. Its speed and starting direction are randomized per instance, and it has a SmallBite
 * with a reduced cooldown.
 */
using System;
using UnityEngine;

public class Wisp : Enemy
{
	public Wisp()
	{
		this.spriteIsTall = false;
		this.canMove = true;
		this.canChase = true;
		this.fliesIdle = true;
		this.defiesGravity = true;
		this.bouncesOnWalls = true;
		this.isSingleSprite = true;
		this.health = 0.8f;
		this.hpOriginal = this.health;
		this.runSpeed = 0.2f;
		// Float Random.Range includes both ends, so runSpeed ends between 0.2 and 0.4.
		this.runSpeed += UnityEngine.Random.Range(0f, 0.2f);
		this.swapsAnger = true;
		this.idlesWithRunAnim = true;
		// idleCooldown is set to 15 and miscFloat to 0.02 with no other use in this constructor.
		this.idleCooldown = 15;
		this.miscFloat = 0.02f;
		this.quality = 2;
		this.attackStandCooldown = 2f;
		this.attackStandCooldownOG = 2f;
		this.setSprite("enemy_wisp_stand");
		this.setIsVisible(false);
		this.singleSprite = new CrewSpriteSegment();
		this.singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_wisp_stand");
		this.singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_wisp_standshoot");
		this.singleSprite.setSprite("enemy_wisp_stand");
		this.singleSprite.standing();
		this.AddChild(this.singleSprite);
		this.singleSprite.run = new FAtlasElement[6];
		for (int i = 0; i < 6; i++)
		{
			int frameNumber = i + 1;
			this.singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_wisp_run" + frameNumber);
		}
		// Values 51 to 99 set moveForward and 0 to 50 set moveBackward, so backward is chosen 51
		// times in 100.
		int roll = UnityEngine.Random.Range(0, 100);
		if (roll > 50)
		{
			this.moveForward = true;
		}
		else
		{
			this.moveBackward = true;
		}
		this.Awareness = 64f;
		this.healthbar.y = this.height / 2f + 1f + this.healthbar.height / 2f;
		this.swapGun(new SmallBite());
		// Subtracts 4 from the SmallBite cooldownOrig.
		this.getGun().cooldownOrig -= 4f;
		this.detailString = "The wisps of Cylus are semi-intelligent. They will seek suitable plots of land to plant themselves in, and lose all thought.";
	}
}
