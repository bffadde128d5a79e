/*
 * Sets up a giant reptile enemy with blood, a SnakeBite weapon and a single sprite that is doubled
 * in health bar scale and offset upward. The sizing lines run after the frames are loaded because
 * they read the sprite's width and height.
 */
using UnityEngine;

public class GiantDino : Enemy
{
	public GiantDino()
	{
		this.usesBlood = true;
		this.debrisAmount = 45;
		this.spriteIsTall = true;
		this.moveBackward = true;
		this.bouncesOnWalls = true;
		this.canMove = true;
		this.canShoot = true;
		this.avoidsLedges = true;
		this.isSingleSprite = true;
		this.health = 75f;
		this.hpOriginal = this.health;
		this.runSpeed = 2f;
		this.ignoreKnockback = true;
		this.attackStandCooldown = 2f;
		this.attackStandCooldownOG = 2f;
		this.quality = 100;
		this.setSprite("enemy_walkbot_stand");
		this.setIsVisible(false);
		this.singleSprite = new CrewSpriteSegment();
		this.singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_rex_stand");
		this.singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_rex_stand");
		this.singleSprite.setSprite("enemy_rex_stand");
		this.singleSprite.standing();
		this.AddChild(this.singleSprite);
		this.singleSprite.run = new FAtlasElement[6];
		this.singleSprite.punch = new FAtlasElement[6];
		for (int i = 0; i < 6; i++)
		{
			int num = i + 1;
			this.singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_rex_run" + num);
			this.singleSprite.punch[i] = Futile.atlasManager.GetElementWithName("enemy_rex_punch" + num);
		}
		this.spriteIsGiant = true;
		// The bar sits above the full sprite height rather than half the body height; for example,
		// a 64-high sprite and a 2-high bar give 64 + 2 + 2 = 68. healthbar.height is read here
		// before the scale is set on the next line.
		this.healthbar.y = this.singleSprite.height + 2f + this.healthbar.height;
		this.healthbar.scale = 2f;
		this.detailString = "These giant reptiles are kings of the overworld.";
		this.swapGun(new SnakeBite());
		// Adds 0.5 to whatever power SnakeBite starts with, rather than setting a fixed value.
		this.getGun().power += 0.5f;
		// Width comes from half the sprite width, and the sprite is then lifted by half the body
		// height plus 32.
		this.width = this.singleSprite.width / 2f;
		this.singleSprite.y = this.height / 2f + 32f;
	}
}
