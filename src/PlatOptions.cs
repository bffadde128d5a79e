/*
 * Options bar with pod and gear buttons; releasing either sets its request flag, pleasePods or
 * pleaseInv, which stays true until other code clears it.
 */
using UnityEngine;

public class PlatOptions : CRobject {
	private FButton podButton;
	private FButton gearButton;

	public bool pleaseInv;
	public bool pleasePods;


	public PlatOptions()
	{
		this.setSprite("platoptions");
		podButton = new FButton("podBTNUP", "podBTNDOWN");
		this.AddChild(podButton);
		// Right-aligns the pod button 5 units in from the bar's right edge.
		podButton.x = (this.width/2) - (podButton.sprite.width/2) - 5;
		podButton.y -= 2;

		gearButton = new FButton("gearBTNUP", "gearBTNDOWN");
		gearButton.x = -(width/2) + (gearButton.sprite.width/2) + 6;
		gearButton.y = -3;
		AddChild(gearButton);

		podButton.SignalRelease += HandlePodButtonSignalRelease;
		gearButton.SignalRelease += HandleGearButtonSignalRelease;
	}

	void HandleGearButtonSignalRelease (FButton button)
	{
		if(!pleaseInv) {
			pleaseInv = true;
		}
	}

	void HandlePodButtonSignalRelease (FButton button)
	{
		if(!pleasePods) {
			pleasePods = true;
		}
	}


}
