/*
 * Defines the small 3-health form of the blob enemy. It shares Blobert's slow patrol, wall
 * bouncing and ledge avoidance, and has a single sprite with stand, shoot and six run frames. It
 * bites with a plain SmallBite that has no punch animation. EnemyCreator builds it from the key
 * "bloblet".
 */
using UnityEngine;

public class Bloblet : Enemy
{
    public Bloblet()
        : base()
    {
		debrisAmount = 6;
        spriteIsTall = false;
		moveBackward=true;

		bouncesOnWalls=true;
        
		canMove=true;
		canShoot=true;
		avoidsLedges = true;
		isSingleSprite=true;
		health=3f;
		hpOriginal=health;
		runSpeed=0.2f;
        quality = 3;
        attackStandCooldown = 2;
        attackStandCooldownOG = 2;
		setSprite("enemy_bloblet_stand");
		setIsVisible(false);
		singleSprite = new CrewSpriteSegment();
		singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_bloblet_stand");
		singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_bloblet_shootgun");
        singleSprite.setSprite("enemy_bloblet_stand");
        singleSprite.standing();
        AddChild(singleSprite);
		singleSprite.run = new FAtlasElement[6];
		for (int i=0; i<6; i++) {
			int newi = i+1;
			singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_bloblet_run"+newi);
		}
		healthbar.y = height/2 + 1 + healthbar.height/2;
        detailString = "The minor embodiment of the toxic wastes.";
        swapGun(new SmallBite());
    }
}
