/*
 * Configures a stealthy chasing cat enemy with 30 health that looks around. It loads both run and
 * punch frames, because its SnakeBite is set to need the punch animation.
 */
using UnityEngine;

public class StealthCat : Enemy
{
	public StealthCat()
	{
		this.usesBlood = true;
		this.debrisAmount = 8;
		this.spriteIsTall = false;
		this.moveBackward = true;
		this.bouncesOnWalls = true;
		this.canMove = true;
		this.canShoot = true;
		this.avoidsLedges = true;
		this.isSingleSprite = true;
		this.health = 30f;
		this.hpOriginal = this.health;
		this.runSpeed = 0.8f;
		this.canChase = true;
		// canstealth is set only here and on no other enemy shown.
		this.canstealth = true;
		this.quality = 3;
		this.attackStandCooldown = 2f;
		this.attackStandCooldownOG = 2f;
		this.looksAround = true;
		this.setSprite("enemy_stealthlion_stand");
		this.setIsVisible(false);
		this.singleSprite = new CrewSpriteSegment();
		this.singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_stealthlion_stand");
		this.singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_stealthlion_stand");
		this.singleSprite.setSprite("enemy_stealthlion_stand");
		this.singleSprite.standing();
		this.AddChild(this.singleSprite);
		this.singleSprite.run = new FAtlasElement[6];
		this.singleSprite.punch = new FAtlasElement[6];
		// Each pass fills one run frame and one punch frame, suffixes 1 to 6 into indices 0 to 5.
		for (int i = 0; i < 6; i++)
		{
			int num = i + 1;
			this.singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_stealthlion_run" + num);
			this.singleSprite.punch[i] = Futile.atlasManager.GetElementWithName("enemy_stealthlion_punch" + num);
		}
		this.healthbar.y = this.height / 2f + 1f + this.healthbar.height / 2f;
		this.detailString = "These large felines prefer to hide instead of confront the hearty wildlife.";
		this.swapGun(new SnakeBite());
		// requiresPunchAnimation relies on the punch array loaded above.
		this.getGun().requiresPunchAnimation = true;
		// cooldownOrig is set to an absolute 8 and power to 1.5, while knockback is raised by 1
		// from the default.
		this.getGun().cooldownOrig = 8f;
		this.getGun().power = 1.5f;
		this.getGun().knockBackAmount += 1f;
		// yKNock is set to 2.
		this.getGun().yKNock = 2f;
	}
}
