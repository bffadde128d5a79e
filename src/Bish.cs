/*
 * Creates a gliding enemy with 16 health. It bobs up and down while idle, bounces off walls and
 * screen edges, and bites with a slower but harder-hitting SmallBite. Its starting direction is
 * picked at random. Enemy.run then moves it by runSpeed toward whichever direction flag is set.
 */
using System;
using UnityEngine;

public class Bish : Enemy
{
    public Bish()
        : base()
    {  debrisAmount = 8;
		spriteIsTall = true;
        quality = 10;
        canMove = true;
        canShoot = true;
        canChase = true;
        fliesIdle = true;
        defiesGravity = true;
        bouncesOnWalls = true;
        idlesWithRunAnim = true;
        bouncesONEdgeOfscreen = true;
        isSingleSprite = true;
        health = 16;
        hpOriginal = health;
        runSpeed = 0.6f;
        idlesWithRunAnim = true;
        attackStandCooldown = 2;
        attackStandCooldownOG = 2;
        swoopsDown = true;

        // Random.Range with int arguments excludes the upper bound, so chance is 0 to 99. Values
        // 51 to 99 (49 in 100) start it forward, and 0 to 50 (51 in 100) start it backward.
        int chance = UnityEngine.Random.Range(0, 100);
        if (chance > 50)
        {
            moveForward = true;
        }
        else
        {
            moveBackward = true;
        }

        spriteIsGiant = true;
        setSprite("enemy_bish_stand");
        setIsVisible(false);
        singleSprite = new CrewSpriteSegment();
        singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_bish_stand");
		singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_bish_standshoot");
		singleSprite.setSprite("enemy_bish_stand");
        singleSprite.standing();
        AddChild(singleSprite);
        singleSprite.run = new FAtlasElement[6];
        for (int i = 0; i < 6; i++)
        {
			int newi = i + 1;
            singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_bish_run" + newi);
		}
        Awareness = 128;
        healthbar.y = height / 2 + 1 + healthbar.height / 2;
        swapGun(new SmallBite());
        // These adjustments build on SmallBite's own values: 6 is added to the cooldown and 1 to
        // the knockback. Power, by contrast, is replaced outright with 1.5.
        getGun().cooldownOrig = getGun().cooldownOrig + 6;
        getGun().power = 1.5f;
        getGun().knockBackAmount = getGun().knockBackAmount + 1;
        detailString = "This beautiful creature glides through the thick atmosphere like a fish would through the water, hunting it's prey from above";
    }
}
