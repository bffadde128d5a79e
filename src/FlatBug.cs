/*
 * Defines a 4-health bug that jumps at the player, turns at walls and bites with a SmallBite one
 * point stronger than default. Its jumpsAtPlayer flag makes Enemy.run call jump whenever it is
 * grounded and steer it by runSpeed 1.2 while airborne.
 */
using UnityEngine;

public class FlatBug : Enemy
{
    public FlatBug()
        : base()
    {  usesBlood = true;
        debrisAmount = 8;
		spriteIsTall = false;
		moveBackward=true;
		
		bouncesOnWalls=true;
        
		canMove=true;
		canShoot=true;
        canChase = true;
		jumpsAtPlayer=true;
		isSingleSprite=true;
		health=4f;
		hpOriginal=health;
		runSpeed=1.2f;
        attackStandCooldown = 2;
        attackStandCooldownOG = 2;
        quality = 5;
		setSprite("enemy_flatbug_stand");
		setIsVisible(false);
		singleSprite = new CrewSpriteSegment();
		singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_flatbug_stand");
		singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_flatbug_shootgun");
		singleSprite.setSprite("enemy_flatbug_stand");
        singleSprite.standing();
        AddChild(singleSprite);
        singleSprite.run = new FAtlasElement[6];
        for (int i = 0; i < 6; i++)
        {
			int newi = i + 1;
            singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_flatbug_run" + newi);
		}
        Awareness = 128;
        healthbar.y = height / 2 + 1 + healthbar.height / 2;
        detailString = "The flatbug has become an apex predator on Ghfi. Its long chitin legs prevent it getting hurt by toxic waste.";
        swapGun(new SmallBite());
        // Adds one to SmallBite's own power, so a starting power of 1 would become 2.
        getGun().power++;
    }
}
