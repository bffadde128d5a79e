/*
 * Configures a creature with 2 health and a runSpeed of 0 even though canMove is set. It attacks
 * with a Pusha whose knockback is set to 2.
 */
using UnityEngine;

public class SnowGoat : Enemy
{
	public SnowGoat()
	{
		this.usesBlood = true;
		this.debrisAmount = 6;
		this.spriteIsTall = false;
		this.moveBackward = true;
		this.bouncesOnWalls = true;
		this.canMove = true;
		this.canShoot = true;
		this.isSingleSprite = true;
		this.health = 2f;
		this.hpOriginal = this.health;
		// A speed of 0 is assigned, unlike the other moving enemies here.
		this.runSpeed = 0f;
		this.attackStandCooldown = 2f;
		this.attackStandCooldownOG = 2f;
		this.quality = 3;
		this.setSprite("enemy_snowgoat_stand");
		this.setIsVisible(false);
		this.singleSprite = new CrewSpriteSegment();
		this.singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_snowgoat_stand");
		this.singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_snowgoat_standshoot");
		this.singleSprite.setSprite("enemy_snowgoat_stand");
		this.singleSprite.standing();
		this.AddChild(this.singleSprite);
		this.singleSprite.run = new FAtlasElement[6];
		for (int i = 0; i < 6; i++)
		{
			int num = i + 1;
			// Suffixes 1 to 6 fill run indices 0 to 5.
			this.singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_snowgoat_run" + num);
		}
		this.healthbar.y = this.height / 2f + 1f + this.healthbar.height / 2f;
		this.detailString = "A rare life form found only on trenzalore";
		this.swapGun(new Pusha());
		// Sets Pusha knockback to an absolute 2, replacing its default.
		this.getGun().knockBackAmount = 2f;
	}
}
