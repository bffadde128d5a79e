/*
 * Shows detail messages in a text box that each update refills from TextAlertManager.
 */
using UnityEngine;

public class MUIdetails : MUIobject
{
	private CRTextBox textBox;

	public MUIdetails()
	{
		setSprite("detailui");
		textBox = new CRTextBox(5, 7, 25, 0.05f, FLabelAlignment.Left, false);
		textBox.middle = -(width / 2f) + 10f;
		textBox.top = height / 2f - 5f;
		AddChild(textBox);
	}

	public void update()
	{
		textBox.update();
		if (TextAlertManager.haveDetailStringList())
		{
			textBox.NewMessageList(TextAlertManager.takeDetailStringList());
		}
		// Runs after the list replacement, so a single alert taken in the same call survives at
		// the bottom.
		if (TextAlertManager.haveSingleStringAlert())
		{
			textBox.AddMessageToBottom(TextAlertManager.takeSingleStringAlert());
		}
	}
}
