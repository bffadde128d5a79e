/*
 * Slides a UI element toward a screen edge until only a strip of it stays visible, and back again,
 * moving a fixed step on each updateUIElement call. setCanMinimize turns the behaviour on and
 * picks the edges. setMinOrMax requests the opposite of the current state. updateUIElement
 * advances whichever request is pending until the target is reached, where the position snaps
 * exactly and isMinimized flips. The two request flags and isMinimized are the state these methods
 * share.
 */
using UnityEngine;

public class CRUIobject : CRobject {

	bool canMinimize;
	public bool isMinimized;
	bool pleaseMinimize;
	bool pleaseMaximize;
	bool minL;
	bool minR;
	bool minU;
	bool minD;
	float expemptionAmount;
	float edgeExemptAmount;
	/// <summary>
	/// Pixels moved per updateUIElement call; at 15, a 180-pixel slide takes 12 calls.
	/// </summary>
	public float transferspeed = 15;
	public CRUIobject()
	{

	}
	//this isnt exact just yet.	
	public void setCanMinimize(bool minDown, bool minUp, bool MinLeft, bool minRight, float exemptFromMinimize, float exemptFromEdge)
	{
		// Direction flags are only ever set to true here, so a second call adds directions to
		// those already chosen rather than replacing them.
		canMinimize = true;
		if(MinLeft == true)
		{
			minL = true;
		}
		if(minRight== true)
		{
			minR = true;
		}
		if(minDown == true)
		{
			minD = true;
		}
		if(minUp == true)
		{
			minU = true;
		}
		expemptionAmount = exemptFromMinimize;
		edgeExemptAmount = exemptFromEdge;
	}
	public void setMinOrMax()
	{
		// isMinimized only changes when a slide arrives, so calling this again mid-slide repeats
		// the same request instead of reversing it.
		if(isMinimized == true)
		{
			pleaseMaximize = true;
			pleaseMinimize = false;
		}
		if(isMinimized == false)
		{
			pleaseMinimize = true;
			pleaseMaximize = false;
		}
	}

	public void updateUIElement()
	{
		if(canMinimize == true)
		{
			if(pleaseMinimize == true)
			{
				// Only one direction acts, checked in the order right, left, up, down, and the
				// return slide for each one runs the opposite way.
				if(minR == true)
				{
					minimizeRight();
				}
				else if(minL == true)
				{
					minimizeLeft();
				}
				else if(minU == true)
				{
					minimizeUP();
				}
				else if(minD == true)
				{
					minimizeDown();
				}
			}
			if(pleaseMaximize == true)
			{
				if(minR == true)
				{
					maximizeLeft();
				}
				else if(minL == true)
				{
					maximizeRight();
				}
				else if(minU == true)
				{
					maximizeDown();
				}
				else if(minD == true)
				{
					maximizeUp();
				}
			}
		}

	}


	void minimizeUP()
	{
		if(pleaseMinimize == true && isMinimized == false)
		{
			y= y + transferspeed;
			// Overshoot from the last step is removed by snapping to the exact target below.
			if(y >= Futile.screen.halfHeight+height/2- expemptionAmount)
			{
				pleaseMinimize = false;
				isMinimized = true;
				y = Futile.screen.halfHeight+height/2- expemptionAmount;
			}
		}
	}
	void minimizeDown()
	{
		if(pleaseMinimize == true && isMinimized == false)
		{
			y= y - transferspeed;
			if(y <= -Futile.screen.halfHeight-height/2+ expemptionAmount)
			{
				pleaseMinimize = false;
				isMinimized = true;
				y = -Futile.screen.halfHeight-height/2+ expemptionAmount;
			}
		}
	}
	void minimizeLeft()
	{
		if(pleaseMinimize == true && isMinimized == false)
		{
			x= x - transferspeed;
			if(x <= -Futile.screen.halfWidth-width/2+expemptionAmount)
			{
				pleaseMinimize = false;
				isMinimized = true;
				x = -Futile.screen.halfWidth-width/2+expemptionAmount;
			}
		}
	}
	/// <summary>
	/// The formulas treat x as the element's centre. With halfWidth 400, width 200 and exemption
	/// 20, the target is 400+100-20 = 480, which leaves the left edge at 380, so 20 pixels stay
	/// visible.
	/// </summary>
	void minimizeRight()
	{
		if(pleaseMinimize == true && isMinimized == false)
		{
			x= x + transferspeed;
			if(x >= Futile.screen.halfWidth+width/2-expemptionAmount)
			{
				pleaseMinimize = false;
				isMinimized = true;
				x = Futile.screen.halfWidth+width/2-expemptionAmount;
			}
		}
	}
	/// <summary>
	/// This is the return slide for a right-minimized element. The target puts its right edge at
	/// halfWidth+edgeExemptAmount, so with halfWidth 400, width 200 and no edge exemption, x stops
	/// at 300, twelve 15-pixel steps back from 480.
	/// </summary>
	void maximizeLeft()
	{
		if(pleaseMaximize == true && isMinimized == true)
		{
			x= x - transferspeed;
			if(x <= Futile.screen.halfWidth-width/2+edgeExemptAmount)
			{
				pleaseMaximize = false;
				isMinimized = false;
				x = Futile.screen.halfWidth-width/2+edgeExemptAmount;
			}
		}
	}
	void maximizeRight()
	{
		if(pleaseMaximize == true && isMinimized == true)
		{
			x= x + transferspeed;
			if(x >= -Futile.screen.halfWidth+width/2-edgeExemptAmount)
			{
				pleaseMaximize = false;
				isMinimized = false;
				x = -Futile.screen.halfWidth+width/2-edgeExemptAmount;
			}
		}
	}
	void maximizeDown()
	{
		if(pleaseMaximize == true && isMinimized == true)
		{
			y= y - transferspeed;
			if(y <=Futile.screen.halfHeight-height/2-edgeExemptAmount)
			{
				pleaseMaximize = false;
				isMinimized = false;
				y = Futile.screen.halfHeight-height/2-edgeExemptAmount;
			}
		}
	}
	void maximizeUp()
	{
		if(pleaseMaximize == true && isMinimized == true)
		{
			y= y + transferspeed;
			if(y >=-Futile.screen.halfHeight+height/2+edgeExemptAmount)
			{
				pleaseMaximize = false;
				isMinimized = false;
				y = -Futile.screen.halfHeight+height/2+edgeExemptAmount;
			}
		}
	}
}
