using UnityEngine;

/// <summary>
/// A 200-health enemy that charges the player, ignores knockback and always drops one set item.
/// </summary>
public class AntQueen : Enemy {

	public AntQueen(): base(){
		usesBlood = true;
		quality = 10;
		looksAround = true;
		debrisAmount = 20;
		spriteIsTall = false;
		moveBackward = true;
		bouncesOnWalls = true;
		canMove = true;
		canShoot = true;
		avoidsLedges = true;
		isSingleSprite = true;
		health = 200;
		hpOriginal = health;
		runSpeed = 1.5f;
		canChase = true;				
		returnToMovement = true;
		//make this enemy charge at the player
		dashesToPlayer = true;
		//make this enemy immune to knockbacks
		ignoreKnockback = true;
		miscCooldownOG = 15;
		attackStandCooldown = 2;
		attackStandCooldownOG = 2;
		setSprite("enemy_qb_stand");
		setIsVisible(false);
		singleSprite = new CrewSpriteSegment();
		singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_qb_stand");
		singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_qb_stand");
		singleSprite.setSprite("enemy_qb_stand");
		singleSprite.standing();
		this.AddChild(singleSprite);		
		singleSprite.run = new FAtlasElement[6];
		singleSprite.punch = new FAtlasElement[6];
		// Run and punch frames use suffixes 1 to 6 on the qb sprite names.
		for (int i = 0; i < 6; i++){		
			int index = i + 1;
			singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_qb_run" + index);
			singleSprite.punch[i] = Futile.atlasManager.GetElementWithName("enemy_qb_punch" + index);
		}
		healthbar.y = ((height/2)+1)+healthbar.height/2;
		detailString = "A young Kaidun queen. Once it reaches maturity it will lose its ability to walk and will only lay eggs.";
		swapGun(new SmallBite());
		//make this weapon a bit faster than the standard small bite
		getGun().cooldownOrig -= 9;
		getGun().knockBackAmount += 1;
		getGun().yKNock = 6;
		getGun().power += 2;
		//give spear a punch animation
		getGun().requiresPunchAnimation = true;	
		//add these specific items to be dropped on the death of this enemy
		addItemToDefinitelyDrop("drop_lasp");
	}
}
