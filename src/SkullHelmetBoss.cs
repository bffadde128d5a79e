/*
 * Configures a boss-style enemy that pauses to attack, looks around and takes half knockback with
 * no vertical knockback. It has a four-frame use animation, a boosted MinorBuster and a kickPush
 * secondary. It also registers an item it must drop.
 */
using UnityEngine;

public class SkullHelmetBoss : Enemy
{
	public SkullHelmetBoss()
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
		this.looksAround = true;
		this.ignoreYKnock = true;
		this.halfKnockback = true;
		this.debrisAmount = 10;
		this.quality = 6;
		this.health = 30f;
		this.hpOriginal = this.health;
		this.runSpeed = 1.2f;
		this.setSprite("enemy_bossone_stand1");
		this.setIsVisible(false);
		this.attackStandCooldown = 2f;
		this.attackStandCooldownOG = 2f;
		this.singleSprite = new CrewSpriteSegment();
		this.singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_bossone_stand1");
		this.singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_bossone_standshoot");
		this.singleSprite.setSprite("enemy_bossone_stand1");
		this.singleSprite.standing();
		this.AddChild(this.singleSprite);
		this.singleSprite.run = new FAtlasElement[6];
		// Six run frames with suffixes 1 to 6 go into indices 0 to 5.
		for (int i = 0; i < 6; i++)
		{
			int num = i + 1;
			this.singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_bossone_run" + num);
		}
		// The use frames are loaded in the order 2, 3, 1, 1, so frame 1 is shown twice at the end.
		this.singleSprite.use = new FAtlasElement[4];
		this.singleSprite.use[0] = Futile.atlasManager.GetElementWithName("enemy_bossone_use2");
		this.singleSprite.use[1] = Futile.atlasManager.GetElementWithName("enemy_bossone_use3");
		this.singleSprite.use[2] = Futile.atlasManager.GetElementWithName("enemy_bossone_use1");
		this.singleSprite.use[3] = Futile.atlasManager.GetElementWithName("enemy_bossone_use1");
		this.healthbar.y = this.height / 2f + 1f + this.healthbar.height / 2f;
		this.detailString = "Nomad Bryan - WANTED. 15000";
		this.swapGun(new MinorBuster());
		// Power is set to 2 instead of keeping the MinorBuster default; the kickPush keeps all of
		// its own defaults.
		this.getGun().power = 2f;
		this.secondGun = new kickPush();
		this.swapOG = 30f;
		this.usesSecondaryWeapon = true;
		// "xiwang_note" is registered through addItemToDefinitelyDrop.
		this.addItemToDefinitelyDrop("xiwang_note");
	}
}
