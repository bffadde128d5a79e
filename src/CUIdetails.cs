/*
 * Shows crew-screen messages in a text box, pulling trait alerts and file text from
 * TextAlertManager each frame.
 */
using UnityEngine;

public class CUIdetails : CRobject
{
	private CRTextBox textBox;

	public CUIdetails()
	{
		base.setSprite("crewui_file");
		this.textBox = new CRTextBox(1, 9, 27, 0.25f, FLabelAlignment.Left, false);
		this.textBox.top = this.height / 2f - 7f;
		this.textBox.middle = -(this.width / 2f) + 8f;
		base.AddChild(this.textBox);
	}

	public void update()
	{
		this.textBox.update();
		// The take calls remove the queued strings, so each message is shown once.
		if (TextAlertManager.hasATraitString())
		{
			this.textBox.NewMessage(TextAlertManager.takeTraitString());
		}
		if (TextAlertManager.HasFileString())
		{
			this.textBox.NewMessageList(TextAlertManager.TakeFileString());
		}
	}
}
