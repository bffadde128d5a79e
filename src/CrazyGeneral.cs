/*
 * Defines a 300-health boss that moves fast, ignores knockback and drops no debris. Its SnakeBite
 * has knockback and vertical knock of 7 and a cooldown one lower than the gun's own. It uses a
 * single giant sprite with stand, six run and six punch frames. Its health bar sits above the
 * sprite at double scale.
 */
using UnityEngine;

public class CrazyGeneral : Enemy
{
    public CrazyGeneral()
        : base()
    {
        statics = true;
        sparks = true;
        //dropped items
        debrisAmount = 0;

        //Appearance
		spriteIsTall = true;
		moveBackward=true;
		
		bouncesOnWalls=true;

        //behavior
        canMove = true;
        canShoot = true;
        avoidsLedges = true;
        isSingleSprite=true;
        health = 300;
		hpOriginal=health;
        runSpeed = 1.8f;
        canChase = true;

        //Special Ai
        ignoreKnockback = true;
        attackStandCooldown = 2;
        attackStandCooldownOG = 2;

        //Misc
        quality = 100;
        dashesToPlayer = true;

        setSprite("enemy_crazyfinal_stand");
        setIsVisible(false);
        singleSprite = new CrewSpriteSegment();
        singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_crazyfinal_stand");
		singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_crazyfinal_stand");
        singleSprite.setSprite("enemy_crazyfinal_stand");
        singleSprite.standing();
        AddChild(singleSprite);
		singleSprite.run = new FAtlasElement[6];
		singleSprite.punch = new FAtlasElement[6];
        for (int i = 0; i < 6; i++)
        {
			int newi = i + 1;
            singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_crazyfinal_run" + newi);
			singleSprite.punch[i] = Futile.atlasManager.GetElementWithName("enemy_crazyfinal_punch" + newi);
		}
		spriteIsGiant = true;
		// Unlike the other enemies, which use height/2 + 1 + bar height/2, this uses the full
		// heights. A 64-high sprite and a 4-high bar give 70 here instead of 35.
		healthbar.y = singleSprite.height + 2 + healthbar.height;
		healthbar.scale = 2;
        detailString = "The general, evolved.";

        swapGun(new SnakeBite());
        getGun().knockBackAmount = 7;
        getGun().yKNock = 7;
        getGun().cooldownOrig--;
        // Overrides the actor's width with half the single sprite's width, read after setSprite
        // has given the segment its stand element.
        width = singleSprite.width / 2;
    }
}
