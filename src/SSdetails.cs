/*
 * Star system details panel: a text box fed from TextAlertManager's detail messages, plus a DY
 * counter in the lower right.
 */
using System.Collections.Generic;
using UnityEngine;
public class SSdetails : SSUIelement
{
	private FLabel dyLabel;
	
	private int prevDY;
	
	private CRTextBox textBox;
	
	public SSdetails ()
	{
		setSprite("planetary_alerts");
		
		textBox = new CRTextBox(1, 5, 44, .25f, FLabelAlignment.Left, false);
		textBox.top = height/2 - 8;
		textBox.middle = -(width/2) + 6;
		
		AddChild(textBox);
			
		dyLabel = new FLabel("emulogic", "DY:0");
		dyLabel.scale = .5f;
		
		dyLabel.alignment = FLabelAlignment.Right;
		dyLabel.x = width/2 - 10;
		dyLabel.y = - (height/2) + 10;
			
		AddChild(dyLabel);
	}
	
	/// <summary>
	/// Each frame, it rewrites the DY label only when the value changes, advances the text box,
	/// then takes any queued detail lines.
	/// </summary>
	public void update()
	{
		if(prevDY != StatsAndModiferManager.getDY())
		{
			prevDY = StatsAndModiferManager.getDY();
			dyLabel.text = "DY:" + prevDY;
		}
		textBox.update();
		
		if(TextAlertManager.haveSSDetailStrings())
		{
			List<string> s = TextAlertManager.takeSSDetailStringList();
			textBox.NewMessageList(s);
		}
	}
}
