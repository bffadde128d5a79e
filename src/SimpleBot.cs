/*
 * Configures a basic walking robot with 3 health and a SmallBite weapon. It looks around on a
 * counter that is doubled from the base value.
 */
using UnityEngine;

public class SimpleBot : Enemy
{
	public SimpleBot()
	{
		this.statics = true;
		this.looksAround = true;
		// The base constructor has already run, so this doubles whatever looksAroundCounterOG it
		// set; for example, 60 would become 120.
		this.looksAroundCounterOG *= 2f;
		this.sparks = true;
		this.debrisAmount = 6;
		this.spriteIsTall = false;
		this.moveBackward = true;
		this.bouncesOnWalls = true;
		this.canMove = true;
		this.canShoot = true;
		this.avoidsLedges = true;
		this.isSingleSprite = true;
		this.health = 3f;
		this.hpOriginal = this.health;
		this.runSpeed = 0.4f;
		this.quality = 3;
		this.attackStandCooldown = 2f;
		this.attackStandCooldownOG = 2f;
		this.setSprite("enemy_walkbot_stand");
		// setIsVisible(false) follows setSprite, and all frames for this enemy are loaded into
		// singleSprite below.
		this.setIsVisible(false);
		this.singleSprite = new CrewSpriteSegment();
		this.singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_walkbot_stand");
		this.singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_walkbot_standshoot");
		this.singleSprite.setSprite("enemy_walkbot_stand");
		this.singleSprite.standing();
		this.AddChild(this.singleSprite);
		this.singleSprite.run = new FAtlasElement[6];
		for (int i = 0; i < 6; i++)
		{
			int num = i + 1;
			this.singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_walkbot_run" + num);
		}
		this.healthbar.y = this.height / 2f + 1f + this.healthbar.height / 2f;
		this.detailString = "Simple assistant robots designed for simple tasks. Can be upgraded to a mega form.";
		// The stock SmallBite is kept without changes.
		this.swapGun(new SmallBite());
	}
}
