/*
 * Adds nothing to CRobject; IUICargoHold uses it as its base.
 */
using UnityEngine;

public class INVUIelement : CRobject {

	public INVUIelement(){
		}
	
}
