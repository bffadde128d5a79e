/*
 * Configures a small chasing animal enemy with 2 health, a barking SmallBite attack and a
 * six-frame run cycle but no punch frames.
 */
using UnityEngine;

public class RabidDog : Enemy
{
	public RabidDog()
	{
		this.usesBlood = true;
		this.debrisAmount = 6;
		this.spriteIsTall = false;
		this.canMove = true;
		this.canChase = true;
		this.canShoot = true;
		this.isSingleSprite = true;
		this.health = 2f;
		this.hpOriginal = this.health;
		this.runSpeed = 0.9f;
		this.quality = 2;
		this.attackStandCooldown = 2f;
		this.attackStandCooldownOG = 2f;
		this.setSprite("enemy_rabiddog_stand");
		this.setIsVisible(false);
		this.singleSprite = new CrewSpriteSegment();
		this.singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_rabiddog_stand");
		this.singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_rabiddog_shootgun");
		this.singleSprite.setSprite("enemy_rabiddog_stand");
		// standing() runs before the run array exists, so at that point only the stand and
		// shootgun frames are assigned.
		this.singleSprite.standing();
		this.AddChild(this.singleSprite);
		this.singleSprite.run = new FAtlasElement[6];
		for (int i = 0; i < 6; i++)
		{
			int num = i + 1;
			this.singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_rabiddog_run" + num);
		}
		this.healthbar.y = this.height / 2f + 1f + this.healthbar.height / 2f;
		this.swapGun(new SmallBite());
		// Relative to the SmallBite default: 2 is subtracted from its cooldownOrig, and the attack
		// sound is set to "bark".
		this.getGun().cooldownOrig -= 2f;
		this.getGun().sound = "bark";
		this.detailString = "Zephyr has very few native species. Usually only lost and feral household pets.";
		this.Awareness = 128f;
	}
}
