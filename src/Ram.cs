/*
 * Sets a stationary enemy with 1.5 health, no separate sprite segment, and no weapon.
 */
using UnityEngine;

public class Ram : Enemy
{
	public Ram()
	{
		this.avoidsLedges = true;
		this.bouncesOnWalls = true;
		this.canMove = false;
		this.canAttack = true;
		this.canChase = true;
		this.health = 1.5f;
		this.hpOriginal = this.health;
		this.runSpeed = 0f;
		this.debrisAmount = 10;
		this.setSprite("ram_sit_1");
		// Reads height after setSprite, so the bar is placed for the "ram_sit_1" sprite.
		this.healthbar.y = this.height / 2f + 1f + this.healthbar.height / 2f;
		this.spriteIsTall = true;
		this.detailString = "Several human animals have thrived off world. Rams have become plentiful on Secondus";
	}
}
