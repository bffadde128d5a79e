/*
 * Shows inventory alert text in a text box and owns a jettison button that starts hidden at the
 * origin.
 */
using UnityEngine;

public class IUIdetails : INVUIelement
{
	private CRTextBox textbox;

	public CRInfoObject jettisonButton;

	public IUIdetails()
	{
		setSprite("SUIinventory_status");
		textbox = new CRTextBox(1, 8, 29, 0.5f, FLabelAlignment.Left, false);
		textbox.top = height / 2f - 6f;
		textbox.middle = -(width / 2f) + 7f;
		AddChild(textbox);
		jettisonButton = new CRInfoObject();
		jettisonButton.setSprite("jettison");
		jettisonButton.hoverInfo = "Jettison";
		jettisonButton.x = 0f;
		jettisonButton.y = 0f;
		jettisonButton.isVisible = false;
	}

	/// <summary>
	/// Hover checks run only while the button is visible, and any pending inventory alert replaces
	/// the whole message list on each call.
	/// </summary>
	public void update()
	{
		if (jettisonButton.isVisible)
		{
			HoverInfoManager.checkIfHovering(jettisonButton);
		}
		textbox.update();
		if (TextAlertManager.haveInventoryString())
		{
			textbox.NewMessageList(TextAlertManager.takeInventoryAlertString());
		}
	}
}
