/*
 * Sets up an enemy entirely in its constructor: it fixes its stats and movement flags, builds one
 * sprite from a standing frame plus six run and six punch frames, and arms it with a SnakeBite
 * whose attacks play the punch frames.
 */
using UnityEngine;

public class Abductor : Enemy{

	public Abductor(): base(){
		quality = 20;
		debrisAmount = 15;
		spriteIsTall = false;
		moveBackward = true;
		bouncesOnWalls = true;
		canMove = true;
		canShoot = true;
		avoidsLedges = true;
		isSingleSprite = true;
		health = 50;
		hpOriginal = health;
		runSpeed = 1.6f;
		canChase = true;
		looksAround = true;
		attackStandCooldown = 2;
		attackStandCooldownOG = 2;
		setSprite("enemy_abductor_stand");
		setIsVisible(false);
		singleSprite = new CrewSpriteSegment();
		singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_abductor_stand");
		singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_abductor_stand");
		singleSprite.setSprite("enemy_abductor_stand");
		singleSprite.standing();
		this.AddChild(singleSprite);		
		singleSprite.run = new FAtlasElement[6];
		singleSprite.punch = new FAtlasElement[6];
		// Frame names are numbered from 1, so slot i loads suffix i+1; for example, slot 0 holds
		// enemy_abductor_run1.
		for (int i = 0; i < 6; i++){		
			int index = i + 1;
			singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_abductor_run" + index);
			singleSprite.punch[i] = Futile.atlasManager.GetElementWithName("enemy_abductor_punch" + index);
		}
		Awareness = 96;
		healthbar.y = ((height/2)+1)+healthbar.height/2;
		detailString = "A mysterious and powerful abductor.";
		swapGun(new SnakeBite());
		getGun().requiresPunchAnimation = true;	
	}

}
