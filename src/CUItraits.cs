/*
 * Trait panel with up and down arrows and a text box. update records arrow clicks in wentUP and
 * wentDown, which are not reset here, and marks the left click as used. It then advances the text
 * box and shows any pending trait string or trait list taken from TextAlertManager, such as those
 * sent by the crew file panel.
 */
using UnityEngine;

public class CUItraits : CRobject {

	CRTextBox textbox;
	FLabel label;


	public bool wentUP;
	public bool wentDown;

	public UIArrow upArrow;
	public UIArrow downArrow;

	public CUItraits()
	{
		FLabel title = new FLabel("emulogic", "Traits");
		setSprite("crewui_traits");
		title.scale = .5f;
		title.alignment = FLabelAlignment.Left;
		title.x = -width/2+10;
		title.y = height/2-8;
		AddChild(title);

		upArrow = new UIArrow();
		upArrow.setSprite("upSM");
		upArrow.x = width/2-upArrow.width/2-7; 
		upArrow.y = height/2-upArrow.height/2-28;
		AddChild(upArrow);

		downArrow = new UIArrow();
		downArrow.setSprite("downSM");
		downArrow.x = upArrow.x;
		downArrow.y = -height/2+downArrow.height/2+8;
		AddChild(downArrow);

		textbox = new CRTextBox(0, 7, 27, .1f, FLabelAlignment.Left,false);
		textbox.top = height/2-27;
		textbox.x = -width/2+9;
		AddChild(textbox);
		textbox.MoveToFront();
	}

	public void update()
	{
		if(Input.GetMouseButtonUp(0))
		{
			if(upArrow.boundingBox().Contains(GetLocalMousePosition()))
			{
				MouseManager.registerLeftUsed();
				wentUP = true;
			}
			else if(downArrow.boundingBox().Contains(GetLocalMousePosition()))
			{
				MouseManager.registerLeftUsed();
				wentDown = true;
			}
		}

		textbox.update();
		if(TextAlertManager.hasATraitString())
		{
			textbox.NewMessage(TextAlertManager.takeTraitString());
		}
		if(TextAlertManager.hasATraitList())
		{
			textbox.NewMessageList(TextAlertManager.takeTraitsList());
		}
	}


}
