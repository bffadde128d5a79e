/*
 * Builds the final boss entirely in its constructor. It sets behaviour flags and stats on the
 * Enemy base and builds one CrewSpriteSegment child with stand, shoot, run and punch frames. It
 * equips a LasPistol as the primary weapon and a kickPush as the secondary. The order matters only
 * where a value is read back, as with hpOriginal, the health bar height and the gun returned by
 * getGun().
 */
using UnityEngine;

public class General : Enemy
{
	public General()
	{
		this.usesBlood = true;
		this.isSingleSprite = true;
		this.spriteIsTall = true;
		this.moveBackward = true;
		this.bouncesOnWalls = true;
		this.avoidsLedges = true;
		this.pausesWhenAttacks = true;
		this.canAttack = true;
		this.canShoot = true;
		this.attacksWhenClose = true;
		this.returnToMovement = true;
		this.debrisAmount = 10;
		this.ignoreKnockback = true;
		this.quality = 100;
		this.health = 350f;
		// hpOriginal is copied after health is assigned, so both start at 350.
		this.hpOriginal = this.health;
		this.shield = new PersonalShield();
		this.setSprite("enemy_bossone_stand1");
		this.setIsVisible(false);
		this.runSpeed = 1f;
		this.canChase = true;
		this.attackStandCooldown = 2f;
		this.attackStandCooldownOG = 2f;
		this.singleSprite = new CrewSpriteSegment();
		this.singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_final_stand");
		this.singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_final_standshoot");
		this.singleSprite.setSprite("enemy_final_stand");
		this.singleSprite.standing();
		this.AddChild(this.singleSprite);
		this.singleSprite.run = new FAtlasElement[6];
		this.singleSprite.punch = new FAtlasElement[6];
		// Each pass loads frame suffix i + 1 into index i, so suffixes 1 to 6 fill indices 0 to 5
		// of both the run and punch arrays.
		for (int i = 0; i < 6; i++)
		{
			int num = i + 1;
			this.singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_final_run" + num);
			this.singleSprite.punch[i] = Futile.atlasManager.GetElementWithName("enemy_final_punch" + num);
		}
		this.shootpoint = new Vector2(0f, 4f);
		this.healthbar.y = this.height / 2f + 1f + this.healthbar.height / 2f;
		this.ignoreYKnock = true;
		this.detailString = "The General";
		this.swapGun(new LasPistol());
		// getGun() is read only after swapGun, so these edits go to the new LasPistol; current and
		// max ammo get the same value, so it starts full.
		this.getGun().currentAmmo = 10000000f;
		this.getGun().maxAmmo = 10000000f;
		this.getGun().y = 2f;
		this.secondGun = new kickPush();
		this.secondGun.requiresUseANimation = false;
		this.secondGun.requiresPunchAnimation = true;
		this.secondGun.knockBackAmount = 10f;
		this.swapOG = 30f;
		this.usesSecondaryWeapon = true;
	}
}
