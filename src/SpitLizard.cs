/*
 * Configures a fast chasing lizard that helps allies within a range of 200. Its SmallBite is
 * changed into a short-range spit.
 */
using UnityEngine;

public class SpitLizard : Enemy
{
	public SpitLizard()
	{
		this.usesBlood = true;
		this.debrisAmount = 6;
		this.spriteIsTall = false;
		this.moveBackward = true;
		this.bouncesOnWalls = true;
		this.canMove = true;
		this.canShoot = true;
		this.canChase = true;
		this.avoidsLedges = true;
		this.isSingleSprite = true;
		this.health = 2f;
		this.hpOriginal = this.health;
		this.runSpeed = 1.5f;
		this.helpsAllies = true;
		// helpRange 200 goes with helpsAllies set on the line before.
		this.helpRange = 200f;
		this.quality = 2;
		this.attackStandCooldown = 2f;
		this.attackStandCooldownOG = 2f;
		this.setSprite("enemy_spitlizard_stand");
		this.setIsVisible(false);
		this.singleSprite = new CrewSpriteSegment();
		this.singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_spitlizard_stand");
		this.singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_spitlizard_standshoot");
		this.singleSprite.setSprite("enemy_spitlizard_stand");
		this.singleSprite.standing();
		this.AddChild(this.singleSprite);
		this.singleSprite.run = new FAtlasElement[6];
		for (int i = 0; i < 6; i++)
		{
			int num = i + 1;
			this.singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_spitlizard_run" + num);
		}
		this.Awareness = 120f;
		// The bar height uses half the body height plus 1 plus half the bar height; for example, a
		// body of 16 and a bar of 2 give 8 + 1 + 1 = 10.
		this.healthbar.y = this.height / 2f + 1f + this.healthbar.height / 2f;
		this.detailString = "This little lizards feast on small bugs, and often travel in packs.";
		this.swapGun(new SmallBite());
		// Speed goes up by 1 and cooldown by 2 over the SmallBite defaults, and the ammo is named
		// "spit".
		this.getGun().speed++;
		this.getGun().cooldown += 2f;
		this.getGun().ammoString = "spit";
		// Range is set outright to 64.
		this.getGun().range = 64f;
	}
}
