/*
 * Shows the encounter panel with Talk and Flee buttons, reachable also through the O and X keys in
 * UPdate. Clicks and keys go through the same handlers. Talk sets the public pleaseTalk flag,
 * while Flee sets CombatManager.pleaseFlee. Invisible CRinteractable twins carry the hover text.
 * maximize and minimize slide the panel between starty and starty minus its height, and are called
 * repeatedly until the panel settles.
 */
using UnityEngine;

public class MUIencounteroptions : CRobject {


	public bool pleaseFlee = false;
	public bool pleaseTalk = false;
	
	public bool isMinimized;

	
	public FButton fleeButton;
	
	public FButton talkButton;
	
	/// <summary>
	/// Resting y of the open panel; it must be set before maximize or minimize are used.
	/// </summary>
	public float starty;

	public CRinteractable fleeSprite;
	public CRinteractable talkSprite;


	private float transferspeed = 5f;

	public MUIencounteroptions():base() {
		
		setSprite ("alienshipOptions");

		talkButton = new FButton("alienshipTalkBTNUP", "alienshipTalkBTNDOWN");
		
		fleeButton = new FButton("alienshipFleeBTNUP", "alienshipFleeBTNDOWN");

		AddChild (talkButton);
		AddChild (fleeButton);
	
		// Talk sits in the bottom-left corner inset by one unit, and Flee sits one Talk width plus
		// one unit to its right.
		talkButton.x = - (width/2) +talkButton.sprite.width/2+ 1;
		fleeButton.x = talkButton.x + (talkButton.sprite.width/2) + (talkButton.sprite.width/2) + 1;

		talkButton.y = -(height/2) + talkButton.sprite.height/2 + 1;
		fleeButton.y = talkButton.y;
	
		fleeButton.SignalRelease += HandleFleeSignalRelease;
		talkButton.SignalRelease += HandleTalkSignalRelease;

		fleeSprite = new CRinteractable ();
		fleeSprite.hoverInfo = "Leave Combat (X)";
		fleeSprite.setSprite ("alienshipFleeBTNUP");
		fleeSprite.isVisible = false;
		fleeSprite.x = fleeButton.x;
		fleeSprite.y = fleeButton.y;
		AddChild (fleeSprite);

		talkSprite = new CRinteractable ();
		talkSprite.hoverInfo = "Open Communications (O)";
		talkSprite.setSprite ("alienshipFleeBTNUP");
		talkSprite.isVisible = false;
		talkSprite.x = talkButton.x;
		talkSprite.y = talkButton.y;
		AddChild (talkSprite);

	}

	public void UPdate() {
		// X is checked first, so if both keys are released in the same frame only Flee runs.
		if (Input.GetKeyUp (KeyCode.X))
			HandleFleeSignalRelease (fleeButton);
		else if (Input.GetKeyUp (KeyCode.O))
			HandleTalkSignalRelease (talkButton);

	}

	public void redRun() {
		fleeButton.sprite.color = Color.red;
	}

	
	private void HandleTalkSignalRelease(FButton button) {
		if (CombatManager.inCombat) {
			// Talk only opens for an active non-hostile enemy while communications are closed; a
			// hostile enemy gives an alert instead.
			if (EnemyShipManager.active () && !EnemyShipManager.isHostile && !CommunicationsScreen.active () && !pleaseTalk) {
				pleaseTalk = true;
			} else {
				if(EnemyShipManager.active () && EnemyShipManager.isHostile)
					TextAlertManager.newSingleStringAlert("The enemy wont respond to your hails.");
			}
		}
	}
	

	private void HandleFleeSignalRelease(FButton button) {
		if (CombatManager.inCombat) {
			// During the tutorial, fleeing is refused before level 9 except at level 5, and also
			// against "enemy_experiment" before victory.
			if (!TutorialManager.TutorialComplete () && TutorialManager.TutorialLevel () != 5 && TutorialManager.TutorialLevel () < 9)
					TextAlertManager.newSingleStringAlert ("The anomaly is preventing you from leaving this encounter");
			else if (!EnemyShipManager.HasVictory () && EnemyShipManager.getEnemyByIndex (0).shipSaveName == "enemy_experiment")
					TextAlertManager.newSingleStringAlert ("The general is somehow preventing you from leaving this encounter");
			else {
				// The request is set once; repeated presses add nothing until the flag is cleared.
				if(!CombatManager.pleaseFlee) {
					CombatManager.pleaseFlee = true;
					fleeButton.SetColors (Color.white, Color.white);
				}
			}
		}
	}




	public void maximize() {
		if (isMinimized) {
			// Moves transferspeed units per second scaled by modspeed, and snaps to starty once
			// reached or passed.
			y += transferspeed * SettingsManager.modspeed * Time.deltaTime;
			if (y >= starty) {
				isMinimized = false;
				y = starty;
			}
		}
	}


	public void minimize() {
		if (!isMinimized) {
			y -= transferspeed * SettingsManager.modspeed * Time.deltaTime;
			// With height 40 and starty 100 the panel stops and snaps at y 60.
			if (y <= starty - height) {
				isMinimized = true;
				y = starty - height;
			}
		}
	}

}
