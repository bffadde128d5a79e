/*
 * Configures a robot enemy that pauses and attacks when close, with sparks and statics flags and a
 * MinorBuster gun. Its stand and shoot frames are the first two "robotshooter_shoot" images.
 */
using UnityEngine;

public class ShootBot : Enemy
{
	public ShootBot()
	{
		this.sparks = true;
		this.isSingleSprite = true;
		this.spriteIsTall = true;
		this.moveBackward = true;
		this.bouncesOnWalls = true;
		this.avoidsLedges = true;
		this.pausesWhenAttacks = true;
		this.canAttack = true;
		this.canShoot = true;
		this.attacksWhenClose = true;
		this.statics = true;
		this.debrisAmount = 10;
		this.quality = 3;
		this.detailString = "Mega form of the simple bot - Rock solid design";
		this.health = 3f;
		this.hpOriginal = this.health;
		this.runSpeed = 0.4f;
		this.setSprite("robotshooter_walk_1");
		this.setIsVisible(false);
		this.attackStandCooldown = 2f;
		this.attackStandCooldownOG = 2f;
		this.singleSprite = new CrewSpriteSegment();
		// The standing frame is shoot image 1 and the shooting frame is shoot image 2, so only the
		// shoot pose changes between the two.
		this.singleSprite.stand = Futile.atlasManager.GetElementWithName("robotshooter_shoot_1");
		this.singleSprite.shootgun = Futile.atlasManager.GetElementWithName("robotshooter_shoot_2");
		this.singleSprite.setSprite("robotshooter_shoot_1");
		this.singleSprite.standing();
		this.AddChild(this.singleSprite);
		this.singleSprite.run = new FAtlasElement[6];
		// Run frames use the "robotshooter_walk_" prefix with suffixes 1 to 6, matching the name
		// passed to setSprite above.
		for (int i = 0; i < 6; i++)
		{
			int num = i + 1;
			this.singleSprite.run[i] = Futile.atlasManager.GetElementWithName("robotshooter_walk_" + num);
		}
		this.healthbar.y = this.height / 2f + 1f + this.healthbar.height / 2f;
		this.swapGun(new MinorBuster());
	}
}
