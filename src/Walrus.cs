/*
 * Configures a slow, heavy creature with 50 health, a shorter attack stand cooldown of 1.8, and a
 * SmallBite with a reduced cooldown.
 */
using UnityEngine;

public class Walrus : Enemy
{
	public Walrus()
	{
		this.usesBlood = true;
		this.debrisAmount = 20;
		this.spriteIsTall = false;
		this.moveBackward = true;
		this.bouncesOnWalls = true;
		this.canMove = true;
		this.canShoot = true;
		this.isSingleSprite = true;
		this.health = 50f;
		this.hpOriginal = this.health;
		this.runSpeed = 0.25f;
		this.quality = 3;
		// Both the cooldown and its OG copy get 1.8, where the other enemies here use 2.
		this.attackStandCooldown = 1.8f;
		this.attackStandCooldownOG = 1.8f;
		this.setSprite("enemy_walrus_stand");
		this.setIsVisible(false);
		this.singleSprite = new CrewSpriteSegment();
		this.singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_walrus_stand");
		this.singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_walrus_standshoot");
		this.singleSprite.setSprite("enemy_walrus_stand");
		this.singleSprite.standing();
		this.AddChild(this.singleSprite);
		this.singleSprite.run = new FAtlasElement[6];
		for (int i = 0; i < 6; i++)
		{
			int num = i + 1;
			// Suffixes 1 to 6 go into run indices 0 to 5.
			this.singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_walrus_run" + num);
		}
		this.healthbar.y = this.height / 2f + 1f + this.healthbar.height / 2f;
		this.swapGun(new SmallBite());
		// Subtracts 2 from the SmallBite cooldownOrig.
		this.getGun().cooldownOrig -= 2f;
		this.detailString = "These blubbery creatures seem to thrive in the cold. Their skin is like armor";
	}
}
