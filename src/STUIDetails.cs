/*
 * Starmap message box: each update advances the text box and shows any pending starmap alert from
 * TextAlertManager.
 */
using UnityEngine;
public class STUIDetails : CRobject
{
	private CRTextBox textBox;
	
	public STUIDetails ()
	{
		setSprite("starmap_details");
		
		textBox = new CRTextBox(1, 3, 25, .6f, FLabelAlignment.Left, false);
		textBox.top = height/2 - 8;
		textBox.middle = -(width/2) + 6;
		
		AddChild(textBox);
	}
	
	
	public void update()
	{
		textBox.update();
		if(TextAlertManager.haveStarmapString())
		{
			string s = TextAlertManager.takeStarmapAlert();
			textBox.NewMessage(s);
		}
	}
	
}
