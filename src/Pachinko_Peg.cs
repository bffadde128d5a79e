/*
 * Holds the sprite, sound, bounce strengths and score of one peg or bumper, which the pachinko
 * board reads on contact. GotHit latches so a touch counts only once, until the board clears
 * gotHit.
 */
using System;
using MilatiaAPI.UI;
using MilatiaAPI.Sound;
using UnityEngine;

public class Pachinko_Peg : CRobject
{
	const float minXBounce = 2.5f;
	
	string soundEffect = "pachinko_mouse";
	
	float xBounce = minXBounce;
	public bool gotHit;
	float prevXBounce;
	
	float yBounce = 0;
	public int score = 0;
	float prevYbounce = 0;
	
	
	public Pachinko_Peg ()
	{
	}
	
	
	public float GetXBounce()
	{
		if(xBounce != minXBounce){
			return xBounce + UnityEngine.Random.Range(-0.1f, 0.1f);
		}
		return xBounce;
	}
	
	public float GetYBounce()
	{
		if(yBounce != 0){
			// The kick is yBounce minus a random amount between a tenth of it and all of it, so it
			// lands between 0 and 0.9 times yBounce, which is 0 to 0.45 for the red bumper.
			// Repeating the previous value returns a tenth of yBounce instead.
			float temp = yBounce - UnityEngine.Random.Range(yBounce / 10, yBounce);
			if(temp < 0){
				temp =yBounce / 2;	
			}
			if(temp != prevYbounce){
				prevYbounce = temp;
				return temp;
			}else{
				prevYbounce = yBounce /10;
				return yBounce /10;
			}
		}
		return 0;
	}
	
	public void SetAsPeg()
	{
		string newsprite = "pachinko_";
		
		// Range(0,4) yields 0 to 3, and 3 adds no color, which gives the sprite pachinko_peg.
		int newnum = UnityEngine.Random.Range(0,4);
		
		if(newnum == 0)
			newsprite += "red";
		else if(newnum == 1)
			newsprite += "yellow";
		else if(newnum == 2)
			newsprite += "blue";
		newsprite += "peg";
		setSprite(newsprite);
		soundEffect = "pachinko_mouse";
		xBounce = 2;
	}
	
	public void SetAsRedBumper()
	{
		setSprite("pachinko_redbumber");
		soundEffect = "pachinko_bumper";
		xBounce = 3.6f;
		yBounce = .5f;
		score = 120;
	}
	
	public void SetAsGreenBumper()
	{
		setSprite("pachinko_greenbumber");
		soundEffect = "pachinko_bumper";
		xBounce = 2.8f;
		yBounce = .05f;
		score = 40;
	}
	
	public void SetAsWhiteBumper()
	{
		setSprite("pachinko_whitebumber");
		soundEffect = "pachinko_bumper";
		xBounce = 3.2f;
		yBounce = .25f;
		score = 20;
	}
	
	public bool GotHit()
	{
		if(!gotHit){
			CRSoundManager.playSoundEffect(this.soundEffect);
			gotHit = true;
			return true;
		}
		return false;
	}
	
}
