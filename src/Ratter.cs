/*
 * Configures a rodent enemy with 8 health, a SmallBite weapon and a six-frame run cycle;
 * runsAtHalfHealth is also set.
 */
using UnityEngine;

public class Ratter : Enemy
{
	public Ratter()
	{
		this.usesBlood = true;
		this.debrisAmount = 8;
		this.spriteIsTall = true;
		this.moveBackward = true;
		this.bouncesOnWalls = true;
		this.canMove = true;
		this.canShoot = true;
		this.avoidsLedges = true;
		this.isSingleSprite = true;
		this.health = 8f;
		// hpOriginal copies the 8 assigned just before, so the two start equal.
		this.hpOriginal = this.health;
		this.runSpeed = 0.8f;
		this.runsAtHalfHealth = true;
		this.quality = 2;
		this.attackStandCooldown = 2f;
		this.attackStandCooldownOG = 2f;
		this.setSprite("enemy_ratter_stand");
		this.setIsVisible(false);
		this.singleSprite = new CrewSpriteSegment();
		this.singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_ratter_stand");
		this.singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_ratter_shootgun");
		this.singleSprite.setSprite("enemy_ratter_stand");
		this.singleSprite.standing();
		this.AddChild(this.singleSprite);
		this.singleSprite.run = new FAtlasElement[6];
		// Suffixes 1 to 6 are loaded into run indices 0 to 5; no punch array is created.
		for (int i = 0; i < 6; i++)
		{
			int num = i + 1;
			this.singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_ratter_run" + num);
		}
		this.healthbar.y = this.height / 2f + 1f + this.healthbar.height / 2f;
		this.detailString = "Small rodents are very common throughout Aibit. They forage the overworld at night, and hide in caves during the day.";
		this.swapGun(new SmallBite());
		// Subtracts 5 from the SmallBite default cooldownOrig, a larger cut than the 2 used on
		// other SmallBite enemies.
		this.getGun().cooldownOrig -= 5f;
	}
}
