/*
 * Defines a 4-health reptile that walks, turns at walls and avoids ledges. It has swapsAnger set
 * and a SmallBite whose cooldown is 5 shorter than the gun's own. Unlike the other enemy
 * subclasses here, it leaves canShoot unset.
 */
using UnityEngine;

public class FrogDog : Enemy
{
    public FrogDog()
        : base()
    {
        usesBlood = true;
		debrisAmount = 8;
		
		spriteIsTall=true;
		moveBackward=true;
		
		bouncesOnWalls=true;
        
		canMove=true;
		
		avoidsLedges=true;
		isSingleSprite=true;
		health=4f;
		hpOriginal=health;
		runSpeed=1f;
        swapsAnger=true;
        quality = 5;
        attackStandCooldown = 2;
        attackStandCooldownOG = 2;
		setSprite("enemy_frogdog_stand");
		setIsVisible(false);
		singleSprite = new CrewSpriteSegment();
		singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_frogdog_stand");
		singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_frogdog_shootgun");
        singleSprite.setSprite("enemy_frogdog_stand");
        singleSprite.standing();
        AddChild(singleSprite);
        singleSprite.run = new FAtlasElement[6];
        for (int i = 0; i < 6; i++)
        {
			int newi = i + 1;
            singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_frogdog_run" + newi);
		}
		healthbar.y = height/2 + 1 + healthbar.height/2;
        detailString = "This dog-like reptile hunts small creature for food. Very territorial. ";
        swapGun(new SmallBite());
        // Subtracts from SmallBite's starting cooldownOrig; for example, a value of 20 would
        // become 15.
        getGun().cooldownOrig = getGun().cooldownOrig -5;
    }
}
