using UnityEngine;

/// <summary>
/// A wall that can only be opened with dynamite and is destroyed when it opens.
/// </summary>
public class DirtDoor : LockedDoor{
	
	public DirtDoor(): base(){
		setSprite("dirtwall");
		destroyedOnOpen = true;
		alertString = "This wall looks like it can be destroyed with enough power";
		keyTypeToUse = "dynamite";	//have to use explosives to destroy this		
		unlockEffect = new FXObject();
		unlockEffect.callLargeMissleExplodeSPACE();//make it extra fun when a player destroys
		doorName = "Stone and Dirt";
		obName = "dirtdoor";
		setupOutline();//outline the door in special colors so that players know there is something to interact with
		setOutlineColor(Color.yellow);//we can change the outline color to indicate another obejct
	}	
}
