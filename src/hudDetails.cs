/*
 * Shows the latest HUD alert in a text box and fades it out after it completes. Each new string
 * replaces the message, restores full alpha and restarts the cooldown.
 */
using UnityEngine;

public class hudDetails : CRobject {
	TextBox textBox;
 	float cooldown = 16; //kept as a float; it counts down in fractional steps
	float cooldownog = 16;

	public hudDetails() : base()
	{
		setSprite("missionScreen");
		textBox = new TextBox(3, 28, 10, 2, FLabelAlignment.Left, 12);
		AddChild(textBox.label);
		textBox.label.x = -(width/2) + 26;
		textBox.upArrow.y = (height/2) - 12;
		textBox.upArrow.x = (width/2) - 28;
		textBox.downArrow.y = -(height/2) + 9;
		textBox.downArrow.x = textBox.upArrow.x;
		AddChild(textBox.upArrow);
		AddChild(textBox.downArrow);
	}

	public void update()
	{
		textBox.update();
		if(textBox.currentTextComplete() && cooldown > 0) {
			// At 0.1 per update, 16 lasts 160 updates after the text completes; then alpha falls
			// 0.02 per update, 50 updates to vanish.
			cooldown -= 0.1f;
		}
		if(textBox.label.alpha > 0 && textBox.currentTextComplete() && cooldown <= 0) {
			textBox.label.alpha -= 0.02f;
		}

		if(TextAlertManager.hasAPlatHudString()) {
			textBox.newMessage(TextAlertManager.takeHUDDetailString());
			cooldown = cooldownog;
			textBox.label.alpha = 1;
		}
	}

}
