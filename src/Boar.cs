/*
 * Defines a boar with 1.4 health that uses blood, starts moving backward and turns at walls,
 * biting with a default SmallBite. It leaves avoidsLedges unset, and Enemy.run reverses its
 * direction only when AIencounteredwall is raised.
 */
using UnityEngine;

public class Boar : Enemy
{
    public Boar()
        : base()
    { usesBlood = true;
        debrisAmount = 6;
		spriteIsTall = false;
		moveBackward=true;
		
		bouncesOnWalls=true;
        
		canMove=true;
		canShoot=true;
		isSingleSprite=true;
		health=1.4f;
		hpOriginal=health;
		runSpeed=0.5f;
        quality = 2;
        attackStandCooldown = 2;
        attackStandCooldownOG = 2;
		setSprite("enemy_boar_stand");
		setIsVisible(false);
		singleSprite = new CrewSpriteSegment();
		singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_boar_stand");
		singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_boar_standshoot");
        singleSprite.setSprite("enemy_boar_stand");
        singleSprite.standing();
        AddChild(singleSprite);
		singleSprite.run = new FAtlasElement[6];
		for (int i=0; i<6; i++) {
			int newi = i+1;
			singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_boar_run"+newi);
		}
		healthbar.y = height/2 + 1 + healthbar.height/2;
        swapGun(new SmallBite());
        detailString = "Several human animals have thrived off world. Wild boar are now plentiful on Xiwang";
    }
}
