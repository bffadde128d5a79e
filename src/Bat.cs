/*
 * Configures a ceiling-dwelling enemy that ignores gravity and has half a point of health. Its
 * constructor sets inherited Enemy flags, builds a single-sprite segment with stand, shoot and six
 * run frames, and arms it with SmallBite. Enemy.run and Enemy.Animate read these flags on each
 * frame; for example, idles makes run return early while itemToUse is empty.
 */
using UnityEngine;

public class Bat : Enemy
{
    public Bat()
        : base()
    {   usesBlood = true;
        livesOnCeiling = true;
        debrisAmount = 6;
		spriteIsTall = false;
		moveBackward = true;
        canMove = true;
        canShoot = true;
        canChase = true;
        defiesGravity = true;
        idles = true;
        isSingleSprite = true;
        health = 0.5f;
        hpOriginal = health;
        runSpeed = 0.8f;
        idlesWithRunAnim=true;
        attackStandCooldown = 2;
        attackStandCooldownOG = 2;
        quality = 2;
        setSprite("enemy_bat_stand");
        setIsVisible(false);
        singleSprite = new CrewSpriteSegment();
        singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_bat_stand");
		singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_bat_shootgun");
        singleSprite.setSprite("enemy_bat_stand");
        singleSprite.standing();
        AddChild(singleSprite);
        singleSprite.run = new FAtlasElement[6];
        for (int i = 0; i < 6; i++)
        {
			// Atlas frame names are numbered from 1, so i = 0 loads enemy_bat_run1 and i = 5 loads
			// enemy_bat_run6.
			int newi = i + 1;
            singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_bat_run" + newi);
		}
        Awareness = 72;
        healthbar.y = height / 2 + 1 + healthbar.height / 2;
        swapGun(new SmallBite());
        detailString = "These cute bats are a descendant of human Hog nosed bats, albeit more aggressive";
    }
}
