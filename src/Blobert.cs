/*
 * Defines a slow blob with 8 health that patrols, turns at walls and avoids ledges. It attacks
 * with a SmallBite that plays a six-frame punch animation instead of the stand-shoot pose. Its
 * splits list holds two "bloblet" entries, a key that EnemyCreator.createEnemyByString turns into
 * a Bloblet.
 */
using UnityEngine;
using System.Collections.Generic;

public class Blobert : Enemy
{
    public Blobert()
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
		health=8f;
		hpOriginal=health;
		runSpeed=0.2f;
        quality = 8;
        attackStandCooldown = 2;
        attackStandCooldownOG = 2;
		setSprite("enemy_blobert_stand");
		setIsVisible(false);
		singleSprite = new CrewSpriteSegment();
		singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_blobert_stand");
		singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_blobert_stand");
        singleSprite.setSprite("enemy_blobert_stand");
        singleSprite.standing();
        AddChild(singleSprite);
		singleSprite.run = new FAtlasElement[6];
		singleSprite.punch = new FAtlasElement[6];
		for (int i = 0; i < 6; i++)
        {
			int newi = i + 1;
			singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_blobert_run" + newi);
			singleSprite.punch[i] = Futile.atlasManager.GetElementWithName("enemy_blobert_punch" + newi);
		}
		healthbar.y = height/2 + 1 + healthbar.height/2;
        detailString = "The Large embodiment of the toxic wastes.";
        swapGun(new SmallBite());
        // During an attack, Enemy.Animate checks this flag and calls punchAnim instead of running
        // the stand-shoot countdown, unless the gun also has requiresUseANimation set.
        getGun().requiresPunchAnimation = true;
        splits = new List<string>();
        splits.Add("bloblet");
        splits.Add("bloblet");
    }
}
