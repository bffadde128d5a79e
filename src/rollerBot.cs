/*
 * Configures a fragile enemy with 1 health that runs at 2.5, bounces off walls and is drawn with a
 * single roller sprite.
 */
using UnityEngine;

public class rollerBot : Enemy {

	public rollerBot(): base(){
		
		this.spriteIsTall=false;
		this.moveBackward=true;
		this.bouncesOnWalls=true;
		
		this.debrisAmount = 5;
		
		this.health=1;
		this.hpOriginal=this.health;
		this.runSpeed=2.5f;
		setSprite("roller1");
		
		this.healthbar.y = this.height/2+1+this.healthbar.height/2;
		this.detailString="A machine. On a wheel. WTF";
	

	}
	
	
}
