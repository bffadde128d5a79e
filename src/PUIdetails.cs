/*
 * Shows item details in a text box. Each frame it advances the box, then loads at most one pending
 * message, and a planet inventory alert takes precedence over a file string list.
 */
using UnityEngine;

public class PUIdetails : CRobject
{
	private CRTextBox textbox;

	public PUIdetails()
	{
		setSprite("inventorydetails");
		textbox = new CRTextBox(1, 9, 28, 0.1f, FLabelAlignment.Left, false);
		textbox.top = height / 2f - 6f;
		textbox.middle = -(width / 2f) + 9f;
		AddChild(textbox);
	}

	public void update()
	{
		textbox.update();
		if (TextAlertManager.hasPlanetINVstring())
		{
			textbox.NewMessage(TextAlertManager.takePLATINVAlertString());
		}
		else if (TextAlertManager.HasFileString())
		{
			textbox.NewMessageList(TextAlertManager.TakeFileString());
		}
	}
}
