/*
 * Builds a fast creature enemy whose SmallBite is changed into a spit attack with zero power that
 * carries a poison StatusCondition. The condition object is fully set up before it is attached to
 * the gun. Each instance gets a condition name chosen at random when it is built.
 */
using System;
using System.Linq;
using UnityEngine;

public class Skorpion : Enemy
{
	public Skorpion()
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
		this.health = 24f;
		// hpOriginal matches the 24 health set just before.
		this.hpOriginal = this.health;
		this.runSpeed = 1.5f;
		this.quality = 6;
		this.attackStandCooldown = 2f;
		this.attackStandCooldownOG = 2f;
		this.setSprite("enemy_skorpion_stand");
		this.setIsVisible(false);
		this.singleSprite = new CrewSpriteSegment();
		this.singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_skorpion_stand");
		this.singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_skorpion_standshoot");
		this.singleSprite.setSprite("enemy_skorpion_stand");
		this.singleSprite.standing();
		this.AddChild(this.singleSprite);
		this.singleSprite.run = new FAtlasElement[6];
		for (int i = 0; i < 6; i++)
		{
			int num = i + 1;
			this.singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_skorpion_run" + num);
		}
		this.Awareness = 120f;
		this.healthbar.y = this.height / 2f + 1f + this.healthbar.height / 2f;
		this.detailString = "All new Terra species descend from earth species. This is a scorpions descendent.";
		this.swapGun(new SmallBite());
		this.getGun().speed++;
		// Here cooldown is raised, not cooldownOrig as in other enemies, and speed rises by 1 from
		// the SmallBite default.
		this.getGun().cooldown += 2f;
		this.getGun().ammoString = "spit";
		// Power is zeroed, so the attack's effect rests on the status condition enabled on the
		// next line.
		this.getGun().power = 0f;
		this.getGun().hasStatusCondition = true;
		StatusCondition statusCondition = new StatusCondition();
		// conditionCooldown and its OG copy both start at 6, next to a cooldown of 60 and an
		// amount of 0.1.
		statusCondition.conditionCooldown = 6f;
		statusCondition.conditionCooldownOG = 6f;
		statusCondition.isPoison = true;
		statusCondition.cooldown = 60f;
		statusCondition.amount = 0.1f;
		// Random.Range with ints excludes the upper bound, so the name is "psn0" through "psn3".
		statusCondition.name = "psn" + UnityEngine.Random.Range(0, 4);
		statusCondition.halfSpeed = true;
		statusCondition.iconString = "psnicon";
		this.getGun().condition = statusCondition;
	}
}
