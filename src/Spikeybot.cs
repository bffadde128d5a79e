/*
 * Configures a simple robot with sparks and statics, 2 health, quality 1 and a default SmallBite.
 * It does not set avoidsLedges.
 */
using System.Linq;
using UnityEngine;

public class Spikeybot : Enemy
{
	public Spikeybot()
	{
		this.sparks = true;
		this.statics = true;
		this.debrisAmount = 6;
		this.spriteIsTall = false;
		this.moveBackward = true;
		this.bouncesOnWalls = true;
		this.canMove = true;
		this.canShoot = true;
		this.isSingleSprite = true;
		this.health = 2f;
		// hpOriginal follows the 2 health just assigned.
		this.hpOriginal = this.health;
		this.runSpeed = 0.5f;
		this.attackStandCooldown = 2f;
		this.attackStandCooldownOG = 2f;
		this.quality = 1;
		this.setSprite("enemy_spikeybot_stand");
		this.setIsVisible(false);
		this.singleSprite = new CrewSpriteSegment();
		this.singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_spikeybot_stand");
		this.singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_spikeybot_standshoot");
		this.singleSprite.setSprite("enemy_spikeybot_stand");
		// standing() is called before the run array is created, so only stand and shootgun are set
		// at that point.
		this.singleSprite.standing();
		this.AddChild(this.singleSprite);
		this.singleSprite.run = new FAtlasElement[6];
		for (int i = 0; i < 6; i++)
		{
			int num = i + 1;
			// Run frames with suffixes 1 to 6 land in indices 0 to 5.
			this.singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_spikeybot_run" + num);
		}
		this.healthbar.y = this.height / 2f + 1f + this.healthbar.height / 2f;
		this.detailString = "A simple robot designed to scare off native animals from colonies";
		this.swapGun(new SmallBite());
	}
}
