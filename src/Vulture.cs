/*
 * Configures a flying enemy that ignores gravity, swoops down, bounces off walls and screen edges,
 * and idles with its run animation. Each instance picks a starting direction at random. Its
 * SmallBite gets a longer cooldown, power 2 and more vertical knockback.
 */
using System;
using System.Linq;
using UnityEngine;

public class Vulture : Enemy
{
	public Vulture()
	{
		this.usesBlood = true;
		this.debrisAmount = 6;
		this.spriteIsTall = true;
		this.canMove = true;
		this.canShoot = true;
		this.canChase = true;
		this.fliesIdle = true;
		this.defiesGravity = true;
		this.bouncesOnWalls = true;
		this.idlesWithRunAnim = true;
		this.bouncesONEdgeOfscreen = true;
		this.isSingleSprite = true;
		this.health = 35f;
		// hpOriginal copies the 35 set just before.
		this.hpOriginal = this.health;
		this.runSpeed = 1.6f;
		this.idlesWithRunAnim = true;
		this.attackStandCooldown = 2f;
		this.attackStandCooldownOG = 2f;
		this.swoopsDown = true;
		// Random.Range(0, 100) returns 0 to 99, so values 51 to 99 (49 of 100) set moveForward and
		// 0 to 50 (51 of 100) set moveBackward.
		int roll = UnityEngine.Random.Range(0, 100);
		if (roll > 50)
		{
			this.moveForward = true;
		}
		else
		{
			this.moveBackward = true;
		}
		this.quality = 4;
		this.setSprite("enemy_vulture_stand");
		this.setIsVisible(false);
		this.singleSprite = new CrewSpriteSegment();
		this.singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_vulture_stand");
		this.singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_vulture_standshoot");
		this.singleSprite.setSprite("enemy_vulture_stand");
		this.singleSprite.standing();
		this.AddChild(this.singleSprite);
		this.singleSprite.run = new FAtlasElement[6];
		for (int i = 0; i < 6; i++)
		{
			// The run frames are numbered from 1.
			int frameNumber = i + 1;
			this.singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_vulture_run" + frameNumber);
		}
		this.Awareness = 128f;
		// Half body height plus 1 plus half bar height; for example, 24 and 2 give 12 + 1 + 1 =
		// 14.
		this.healthbar.y = this.height / 2f + 1f + this.healthbar.height / 2f;
		this.detailString = "The vultures of New Terra were defrosted from hibernation to help balance the fragile ecosystem. They have instead slowly become alpha predators";
		this.swapGun(new SmallBite());
		// All three changes are relative to or replace SmallBite defaults: cooldownOrig gains 6,
		// power becomes 2 and yKNock gains 4.
		this.getGun().cooldownOrig += 6f;
		this.getGun().power = 2f;
		this.getGun().yKNock += 4f;
	}
}
