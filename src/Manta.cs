/*
 * Sets up the Manta enemy in its constructor: a flying, bouncing, chasing enemy with 2 health, a
 * random starting direction, and a single-sprite body with stand, shoot and six run frames. Its
 * SmallBite gun is retuned to fire "spit" with power 0 and a poison condition that has halfSpeed
 * set.
 */
using UnityEngine;

public class Manta : Enemy {

	public Manta():base()
	{
      
		debrisAmount = 4;
		spriteIsTall = true;
		canMove = true;
		canShoot = true;
		canChase = true;
		fliesIdle = true;
		defiesGravity = true;
        bouncesOnWalls = true;
        idlesWithRunAnim=true;
        bouncesONEdgeOfscreen = true;
        isSingleSprite = true;
        health = 2;
        hpOriginal = health;
        runSpeed = 0.4f;
        swapsAnger = true;
        idlesWithRunAnim = true;

    
        attackStandCooldown=2;
        attackStandCooldownOG=2;
        swoopsDown=true;

        int randick = UnityEngine.Random.Range(0,100);

        // Range(0, 100) gives 0 to 99, so 51 to 99 set moveForward, and 0 to 50, including 50
        // itself, set moveBackward.
        if(randick>50)
        {
            moveForward = true;
        }else {
            moveBackward=true;
        }

         setSprite("enemy_manta_stand");
        setIsVisible(false);

         singleSprite = new CrewSpriteSegment();
        singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_manta_stand");
        singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_manta_standshoot");
        singleSprite.setSprite("enemy_manta_stand");
        singleSprite.standing();
        AddChild(singleSprite);

        singleSprite.run = new FAtlasElement[6];

        for(int i=0;i<6;i++)
        {
            // Frame names count from 1, so i = 0 loads "enemy_manta_run1"; the loop bound must
            // match the array size of 6.
            int fo = i+1;
            singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_manta_run"+fo);
        }

        Awareness=128;
        healthbar.y = (height/2)+1+healthbar.height/2;

        swapGun(new SmallBite());
        // These adjust values relative to what SmallBite starts with, so they must come after
        // swapGun; a cooldown of 10 would become 14.
        getGun().speed=getGun().speed+1;
        getGun().cooldown=getGun().cooldown+4;
        getGun().ammoString = "spit";
        getGun().power=0;
        getGun().hasStatusCondition=true;

        StatusCondition conddy = new StatusCondition();
        conddy.conditionCooldown = 6;
        conddy.conditionCooldownOG = 6;
        conddy.isPoison = true;
        conddy.cooldown = 24;
        conddy.amount = 0.1f;
        // The name is one of psn0 to psn3, because UnityEngine.Random.Range with integers excludes
        // the upper bound.
        conddy.name = "psn"+Random.Range(0,4);
        conddy.halfSpeed = true;
        conddy.iconString = "psnicon";

        getGun().range=64;

        getGun().condition = conddy;
	}

}
