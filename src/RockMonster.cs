/*
 * Sets up a slow, knockback-immune giant enemy with an Exploder weapon. Its frames use the
 * "enemy_scm" names while the base sprite is set to a different name and then hidden. The final
 * lines derive width, sprite offset and adjX/adjY from the loaded sprite, so they must stay after
 * the frame setup.
 */
using UnityEngine;

public class RockMonster : Enemy
{
	public RockMonster()
	{
		this.quality = 10;
		this.debrisAmount = 30;
		this.spriteIsTall = true;
		this.canChase = true;
		this.bouncesOnWalls = true;
		this.canMove = true;
		this.canShoot = true;
		this.avoidsLedges = true;
		this.isSingleSprite = true;
		this.health = 60f;
		this.hpOriginal = this.health;
		this.runSpeed = 0.3f;
		this.ignoreKnockback = true;
		this.attackStandCooldown = 2f;
		this.attackStandCooldownOG = 2f;
		this.slowWalk = true;
		this.setSprite("enemy_walkbot_stand");
		this.setIsVisible(false);
		this.singleSprite = new CrewSpriteSegment();
		this.singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_scm_stand");
		this.singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_scm_stand");
		this.singleSprite.setSprite("enemy_scm_stand");
		this.singleSprite.standing();
		this.AddChild(this.singleSprite);
		this.singleSprite.run = new FAtlasElement[6];
		this.singleSprite.punch = new FAtlasElement[6];
		for (int i = 0; i < 6; i++)
		{
			int num = i + 1;
			this.singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_scm_run" + num);
			this.singleSprite.punch[i] = Futile.atlasManager.GetElementWithName("enemy_scm_punch" + num);
		}
		this.spriteIsGiant = true;
		// Width becomes half the sprite width; for example, a 64-wide sprite gives 32.
		this.width = this.singleSprite.width / 2f;
		// The bar sits above the full sprite height plus 2 plus one bar height, and scale 2 is set
		// afterwards.
		this.healthbar.y = this.singleSprite.height + 2f + this.healthbar.height;
		this.healthbar.scale = 2f;
		this.yMinChase = 64f;
		this.detailString = "It appears to be some kind of odd ancient statue.";
		this.swapGun(new Exploder());
		this.singleSprite.y = this.height / 2f + 32f;
		this.Awareness = 256f;
		// adjX and adjY hold half the sprite's width and height, read after the sprite's own y
		// offset is set.
		this.adjX = this.singleSprite.width / 2f;
		this.adjY = this.singleSprite.height / 2f;
	}
}
