/*
 * Configures a worm enemy that chases and looks around with 8 health, ignores knockback, and
 * attacks with a short-range SmallBite tied to the punch animation. It has no usesBlood flag.
 */
using System.Linq;
using UnityEngine;

public class Tremor : Enemy
{
	public Tremor()
	{
		this.looksAround = true;
		this.debrisAmount = 10;
		this.spriteIsTall = false;
		this.canMove = true;
		this.canChase = true;
		this.canShoot = true;
		this.avoidsLedges = true;
		this.isSingleSprite = true;
		this.health = 8f;
		this.hpOriginal = this.health;
		this.runSpeed = 0.9f;
		this.ignoreKnockback = true;
		this.attackStandCooldown = 2f;
		this.attackStandCooldownOG = 2f;
		this.quality = 2;
		this.setSprite("enemy_tremor_stand");
		this.setIsVisible(false);
		this.singleSprite = new CrewSpriteSegment();
		this.singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_tremor_stand");
		this.singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_tremor_stand");
		this.singleSprite.setSprite("enemy_tremor_stand");
		this.singleSprite.standing();
		this.AddChild(this.singleSprite);
		this.singleSprite.run = new FAtlasElement[6];
		// The punch array is filled in the same loop as run, suffixes 1 to 6.
		this.singleSprite.punch = new FAtlasElement[6];
		for (int i = 0; i < 6; i++)
		{
			int num = i + 1;
			this.singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_tremor_run" + num);
			this.singleSprite.punch[i] = Futile.atlasManager.GetElementWithName("enemy_tremor_punch" + num);
		}
		this.healthbar.y = this.height / 2f + 1f + this.healthbar.height / 2f;
		this.swapGun(new SmallBite());
		// The punch animation requirement needs the punch frames loaded above.
		this.getGun().requiresPunchAnimation = true;
		// Range is cut to 16 and vertical knockback set to 5.
		this.getGun().range = 16f;
		this.getGun().yKNock = 5f;
		this.detailString = "These worms cause massive tremiors as they explode from the ground. Be careful! They attack regardless of enemy.";
		// Awareness is 128, the same value used by RabidDog and Vulture.
		this.Awareness = 128f;
	}
}
