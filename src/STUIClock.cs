/*
 * ETA readout for the starmap. STUI passes engine speed and distance to setTime, which converts
 * them to minutes and seconds and refreshes each label only when its value changes.
 */
using UnityEngine;
public class STUIClock : CRobject
{
	private FLabel etalabel;
	
	private float minutes;
	
	private float seconds;
	
	private FLabel minLabel;
	
	private FLabel secondLabel;
	
	public bool hasTheTime;
	
	/// <summary>
	/// Used both to stretch travel time and to map the fractional minute onto 0–59 seconds, since
	/// 100 / 1.6666 is about 60.
	/// </summary>
	private float ratio = 1.6666f;
	
	public STUIClock ()
	{
		setSprite("starmap_clock");
		
		minLabel = new FLabel("emulogic", "0:");
		minLabel.scale = .5f;
		minLabel.x = 9;
		AddChild(minLabel);
		
		secondLabel = new FLabel("emulogic", "00");
		secondLabel.scale = .5f;
		AddChild(secondLabel);
		secondLabel.x = minLabel.x + minLabel.textRect.width / 4 + secondLabel.textRect.width / 2 - 4;
		secondLabel.y = minLabel.y;
		
		etalabel = new FLabel("emulogic", "ETA");
		etalabel.scale = .5f;
		
		AddChild(etalabel);	
		
		etalabel.y = minLabel.y;
		
		etalabel.x = - (etalabel.textRect.width/2) - 4.5f;
	}
	
	public string getTime()
	{
		string secon = seconds.ToString();
		if(seconds < 10)
		{
			secon = "0" + seconds;
		}
		
		return minutes + ":" + secon;
	}
	
	/// <summary>
	/// Speed must be nonzero. For example, distance 300 at speed .05 gives 6000 × .01 × 1.6666 / 60
	/// ≈ 1.667, so 1 minute and floor(66.66 / 1.6666) = 39 seconds.
	/// </summary>
	public void setTime(float speed, float distance)
	{
		float tah = distance / speed;
		
		tah = tah * .01f;
		
		tah *= ratio;
		
		tah /= 60;
		
		float mins = Mathf.Floor(tah);
		
		
		
		float seconds = (tah - mins) * 100;
		
		seconds = Mathf.Floor( seconds / ratio);
		
		setTimeLabel(mins, seconds);
	}
	
	public void clearTime()
	{
		hasTheTime = true;
		
		minutes = 0;
		seconds = 0;
		minLabel.text = "0:";
		secondLabel.text = "00";
		secondLabel.x = minLabel.x + minLabel.textRect.width / 4 + secondLabel.textRect.width / 2 - 5;
	}
	
	private void setTimeLabel(float min, float sec)
	{
		if(!hasTheTime)
		{
			hasTheTime = true;	
		}
		
		if(sec != seconds)
		{
			seconds = sec;	
			// Seconds below 10 get a leading zero, so 7 shows as "07".
			string doubleC = string.Empty;
			if(seconds < 10)
			{
				doubleC = "0";	
			}
			secondLabel.text = doubleC + seconds;
		}
		
		if(min != minutes)
		{
			minutes = min;
			minLabel.text = minutes + ":";
			// Moves the seconds label to follow the minutes label's new width.
			secondLabel.x = minLabel.x + minLabel.textRect.width / 4 + secondLabel.textRect.width / 2 - 2;
		}
	}
}
