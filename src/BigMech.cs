/*
 * Sets up a 375-health armoured enemy with two weapons. The main gun is a recharging LasPistol
 * drawn with the blank_stand element. The secondGun is a one-handed RocketLauncher with 100
 * rockets. The constructor sets inherited Enemy flags and loads the single sprite's jump, stand,
 * stand-shoot and six run frames. It also queues drop_ticket so that getForSureDrops includes it
 * each time this enemy's guaranteed drops are built.
 */
using UnityEngine;

public class BigMech : Enemy
{
    public BigMech()
        : base()
    {
        sparks = true;
        statics = true;
        debrisAmount = 20;
		spriteIsTall = true;
        canMove = true;
        canChase = true;
        canShoot = true;
        quality = 100;
        usesSecondaryWeapon = true;
        isSingleSprite = true;
        health = 375;
        hpOriginal = health;
        runSpeed = 0.7f;
        attackStandCooldown = 2;
        attackStandCooldownOG = 2;
        ignoreYKnock = true;
        ignoreKnockback = true;
        setSprite("enemy_bigmech_stand");
        setIsVisible(false);
        singleSprite = new CrewSpriteSegment();
        singleSprite.jump= Futile.atlasManager.GetElementWithName("enemy_bigmech_stand");
        singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_bigmech_stand");
		singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_bigmech_standshoot");
        singleSprite.setSprite("enemy_bigmech_stand");
        singleSprite.standing();
        AddChild(singleSprite);
        singleSprite.run = new FAtlasElement[6];
        for (int i = 0; i < 6; i++)
        {
			int newi = i + 1;
            singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_bigmech_run" + newi);
		}
        spriteIsGiant = true;
        wanders = true;
        healthbar.y = height / 2 + 1 + healthbar.height / 2;
        swapGun(new LasPistol());
        getGun().element = Futile.atlasManager.GetElementWithName("blank_stand");
        getGun().recharges = true;
        getGun().rechargeRate = 0.02f;
        getGun().knockBackAmount = 2;
        shootpoint = new Vector2(0, -8);
        secondGun = new RocketLauncher();
        // The launcher is forced to one-handed here, replacing whatever handedness RocketLauncher
        // sets for itself.
        secondGun.isOneHanded = true;
        secondGun.isTwoHanded = false;
        swapOG = 10;
        secondGun.maxAmmo = 100;
        secondGun.currentAmmo = 100;
        detailString = "The latest model of ground assault vehicles from the United Human Colonies.";
        Awareness = 128;
        adjX = singleSprite.width / 2;
        adjY = singleSprite.height / 2;
        // Kept as a name string; Enemy.getForSureDrops turns it into a DroppableItem through
        // MasterItemGenerator on each call.
        addItemToDefinitelyDrop("drop_ticket");
    }
}
