/*
 * Configures a large snake enemy with 40 health that moves, shoots, avoids ledges and swallows
 * enemies. It is drawn through one CrewSpriteSegment with six-frame run and punch animations and
 * is armed with SnakeBite.
 */
using UnityEngine;

public class bigSnake : Enemy
{

	public bigSnake()
	{
		this.usesBlood=true;
		
		this.quality = 100;

		this.debrisAmount = 20;
		this.spriteIsTall=true;
		
		this.moveBackward=true;
		this.bouncesOnWalls=true;
		
		this.canMove=true;
		this.canShoot=true;
		this.avoidsLedges=true;
		this.isSingleSprite=true;
		
		this.health=40;
		this.hpOriginal=this.health;
		this.runSpeed=.8f;
		this.swallowsEnemies=true;
		this.attackStandCooldown=2;
		this.attackStandCooldownOG=2;
		this.setSprite("enemy_walkbot_stand");
		// The base sprite is hidden; singleSprite, added below, is what shows.
		this.setIsVisible(false);
		this.singleSprite=new CrewSpriteSegment();
		
		this.singleSprite.stand=Futile.atlasManager.GetElementWithName("enemy_snake_stand");
		this.singleSprite.shootgun=Futile.atlasManager.GetElementWithName("enemy_snake_stand");
		this.singleSprite.setSprite("enemy_snake_stand");
		this.singleSprite.standing();
		AddChild(this.singleSprite);
		this.singleSprite.run= new FAtlasElement[6];
		this.singleSprite.punch= new FAtlasElement[6];
		// Frame names are numbered 1 to 6, so array index i holds frame i+1.
		for(int i=0;i<6;i++)
		{
			int adjusted=i+1;
			this.singleSprite.run[i]=Futile.atlasManager.GetElementWithName("enemy_snake_run"+adjusted);
			this.singleSprite.punch[i]=Futile.atlasManager.GetElementWithName("enemy_snake_punch"+adjusted);
		}
		this.spriteIsGiant=true;
		// This runs after singleSprite is set up, so the health bar clears the sprite's full
		// height plus 2.
		this.healthbar.y = this.singleSprite.height+2+this.healthbar.height;
		this.healthbar.scale=2;
		this.detailString="A massive snake known only to live on Xiwang.";
		swapGun(new SnakeBite());
		this.singleSprite.y = this.height/2+16;
		this.adjX=this.singleSprite.width/2;
		this.adjY = this.singleSprite.height/2;
	}
}
