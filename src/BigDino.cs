/*
 * Builds a large melee enemy with 10 health that ignores knockback. The constructor sets inherited
 * Enemy behaviour flags and loads a single sprite with stand, stand-shoot and six run frames. It
 * then equips SmallBite and raises its power and knockback. During attacks, Enemy.Animate shows
 * the stand-shoot frame while attackStandCooldown, set here to 2, counts down.
 */
using UnityEngine;

public class BigDino : Enemy
{
    public BigDino()
        : base()
    {  
        usesBlood = true;
        looksAround = true;
        debrisAmount = 10;
		spriteIsTall = true;
        canMove = true;
        canChase = true;
        canShoot = true;
        quality = 10;
        isSingleSprite = true;
        health = 10;
        hpOriginal = health;
        runSpeed = 0.9f;
        ignoreKnockback = true;
        attackStandCooldown = 2;
        attackStandCooldownOG = 2;
        setSprite("enemy_bigdino_stand");
        setIsVisible(false);
        singleSprite = new CrewSpriteSegment();
        singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_bigdino_stand");
        singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_bigdino_standshoot");
        singleSprite.setSprite("enemy_bigdino_stand");
        singleSprite.standing();
        AddChild(singleSprite);
        singleSprite.run = new FAtlasElement[6];
        for (int i = 0; i < 6; i++)
        {
			int newi = i + 1;
            singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_bigdino_run" + newi);
		}
        spriteIsGiant = true;
        wanders = true;
        healthbar.y = height / 2 + 1 + healthbar.height / 2;
        swapGun(new SmallBite());
        // These edits come after swapGun, so they apply to the SmallBite created on the line above
        // and not to any earlier gun.
        getGun().power = 1;
        getGun().knockBackAmount = 5;
        detailString = "There are very few animals beyond the careful watch of the Anoa. The Horned Lizard obeys no one.";
        Awareness = 128;
        // adjX and adjY hold half the single sprite's width and height, read after setSprite has
        // given the segment its stand element.
        adjX = singleSprite.width/2;
        adjY = singleSprite.height / 2;
    }
}
