/*
 * Configures a small, fast ground creature with 2 health, a six-frame run cycle and an unmodified
 * SmallBite.
 */
using UnityEngine;

public class SmallSpider : Enemy
{
	public SmallSpider()
	{
		this.usesBlood = true;
		this.debrisAmount = 6;
		this.spriteIsTall = false;
		this.moveBackward = true;
		this.bouncesOnWalls = true;
		this.canMove = true;
		this.canShoot = true;
		this.avoidsLedges = true;
		this.isSingleSprite = true;
		this.health = 2f;
		// hpOriginal copies the 2 health set on the line before.
		this.hpOriginal = this.health;
		this.runSpeed = 1f;
		this.attackStandCooldown = 2f;
		this.attackStandCooldownOG = 2f;
		this.quality = 2;
		this.setSprite("enemy_smallSpider_stand");
		this.setIsVisible(false);
		this.singleSprite = new CrewSpriteSegment();
		this.singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_smallSpider_stand");
		this.singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_smallSpider_shootgun");
		this.singleSprite.setSprite("enemy_smallSpider_stand");
		this.singleSprite.standing();
		this.AddChild(this.singleSprite);
		this.singleSprite.run = new FAtlasElement[6];
		for (int i = 0; i < 6; i++)
		{
			int num = i + 1;
			// The run frames are looked up under the "enemy_smallspider_run" prefix with suffixes
			// 1 to 6.
			this.singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_smallspider_run" + num);
		}
		this.healthbar.y = this.height / 2f + 1f + this.healthbar.height / 2f;
		this.detailString = "A native spider to Xiwang. It's very fast moving, and patrols cave floors for tasty morsels";
		// The SmallBite is used with its default values.
		this.swapGun(new SmallBite());
	}
}
