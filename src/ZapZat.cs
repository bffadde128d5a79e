/*
 * Configures a small robot with statics and 2 health that attacks with an OldLasGun. The gun is
 * made one-handed, drawn with the "blankgun" element, and set to recharge. quality is not set, so
 * it keeps the Enemy default.
 */
using UnityEngine;

public class ZapZat : Enemy
{
	public ZapZat()
	{
		this.debrisAmount = 6;
		this.spriteIsTall = false;
		this.moveBackward = true;
		this.bouncesOnWalls = true;
		this.canMove = true;
		this.canShoot = true;
		this.avoidsLedges = true;
		this.isSingleSprite = true;
		this.health = 2f;
		// hpOriginal copies the 2 health just assigned.
		this.hpOriginal = this.health;
		this.runSpeed = 0.4f;
		this.statics = true;
		this.attackStandCooldown = 2f;
		this.attackStandCooldownOG = 2f;
		this.setSprite("enemy_zapzat_stand");
		this.setIsVisible(false);
		this.singleSprite = new CrewSpriteSegment();
		this.singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_zapzat_stand");
		this.singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_zapzat_standshoot");
		this.singleSprite.setSprite("enemy_zapzat_stand");
		this.singleSprite.standing();
		this.AddChild(this.singleSprite);
		this.singleSprite.run = new FAtlasElement[6];
		for (int i = 0; i < 6; i++)
		{
			int num = i + 1;
			this.singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_zapzat_run" + num);
		}
		this.healthbar.y = this.height / 2f + 1f + this.healthbar.height / 2f;
		this.detailString = "An advanced satellite .";
		this.swapGun(new OldLasGun());
		// isOneHanded and isTwoHanded are set as a pair to opposite values.
		this.getGun().isOneHanded = true;
		this.getGun().isTwoHanded = false;
		// The gun's element is replaced with the atlas element named "blankgun".
		this.getGun().element = Futile.atlasManager.GetElementWithName("blankgun");
		this.getGun().recharges = true;
		// Recharging is turned on with a rate of 0.001, and cooldownOrig is set to an absolute 6.
		this.getGun().rechargeRate = 0.001f;
		this.getGun().cooldownOrig = 6f;
	}
}
