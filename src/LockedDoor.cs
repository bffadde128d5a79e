using UnityEngine;


/// <summary>
/// Base for doors that need a key item; subclasses fill in these fields.
/// </summary>
public class LockedDoor : CRinteractable {
	
	public bool locked = true;//the door is locked when defined at the start
	public string alertString = string.Empty;
	public bool destroyedOnOpen;
	public string keyTypeToUse;
	public FXObject unlockEffect; // an effect that plays when the object is unlocked
	public string doorName; // a name so people can access the door's functions statically if needed
	public string obName;
	
	public LockedDoor(){
		
	}
	
}
