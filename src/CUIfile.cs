/*
 * Crew file panel showing one crewman's name, race, health, skill levels, ship and traits, with
 * left and right buttons to page through the crew. Paging only changes currentFileIndex and raises
 * needsCrewData; the crewman at that index must then be passed to setCrewmanData, which fills the
 * labels and lowers the flag. Traits are kept as formatted strings and sent one at a time to
 * TextAlertManager, stepped by changeTraitIndex.
 */
using UnityEngine;
using System.Collections.Generic;

public class CUIfile : CRobject {
	public static int setMaxCrewman = 0;
	bool needsCrewData;
	CRobject leftBTN;
	CRobject rightBTN;

	/// <summary>
	/// Starts at 99; a right press gives 100, which wraps to 0 unless there are more than 100
	/// crewmen.
	/// </summary>
	int currentFileIndex = 99;
	FLabel	next;
	FLabel 	nameLabel;
	FLabel 	raceAndHealth;
	FLabel 	rank;
	FLabel 	skills;
	FLabel 	skillPoints;
	FLabel ship;
	public int newShipIndex = 999;

	int traitIndex;
	List<string> traits;
	public bool setAsCaptaion;

	public CUIfile()
	{
		traits = new List<string>();
		setSprite("crewui_file");


		nameLabel = new FLabel("emulogic", "Test name");
		nameLabel.scale =.6f;
		nameLabel.x = -32;
		nameLabel.y = height/2-7;
		AddChild(nameLabel);
		
		raceAndHealth = new FLabel("emulogic", "Race: Human\nHealth: 40");
		raceAndHealth.scale = .5f;
		raceAndHealth.alignment = FLabelAlignment.Left;
		raceAndHealth.x = -width/2+10;
		raceAndHealth.y = 35;
		AddChild(raceAndHealth);
		
		rank = new FLabel("emulogic", "Rank:\nJourneyman");
		rank.scale = .5f;
		rank.alignment = FLabelAlignment.Left;
		rank.y = raceAndHealth.y;
		rank.x = -15;
		AddChild(rank);

		skills = new FLabel("emulogic", "Skills\n   Navigation\n   Scanning\n   Tactical\n   Engineering\n   Communication\n   Repair");
		skills.scale = .5f;
		skills.alignment = FLabelAlignment.Left;
		skills.x = -width/2+10;
		skills.y = -10;
		AddChild(skills);

		ship = new FLabel("emulogic","ship: ");
		ship.scale = .5f;
		ship.alignment = FLabelAlignment.Left;
		ship.y = skills.y-skills.textRect.height/4-4;
		ship.x = raceAndHealth.x;
		AddChild(ship);

		skillPoints = new FLabel("emulogic", "\n: 0\n: 0\n: 0\n: 0\n: 0\n: 0");
		skillPoints.scale = .5f;
		skillPoints.y = skills.y;
		skillPoints.x = 20;
		AddChild(skillPoints);

		rightBTN = new CRobject();
		rightBTN.setSprite("crewui_rightbtn");
		rightBTN.x = width/2-15;
		rightBTN.y = -height/2+10;
		AddChild(rightBTN);
		
		next = new FLabel("emulogic", "NEXT FILE");
		next.scale = .5f;
		next.y = rightBTN.y;
		next.x = rightBTN.x-rightBTN.width/2-next.textRect.width/4-3;
		AddChild(next);
		
		leftBTN = new CRobject();
		leftBTN.setSprite("crewui_leftbtn");
		leftBTN.y = rightBTN.y;
		leftBTN.x = next.x-leftBTN.width/2-next.textRect.width/4-3;;
		AddChild(leftBTN);
	}

	/// <summary>
	/// Clamps rather than wraps: with 3 traits at index 2, +1 gives 3 and is clamped back to 2, and
	/// nothing is redisplayed. A null or empty list leaves the index as it is.
	/// </summary>
	public void changeTraitIndex(int i)
	{
		int oldTrait = traitIndex;
		if(traits != null && traits.Count > 0)
		{
			traitIndex += i;
			if(traitIndex >= traits.Count)
			{
				traitIndex = traits.Count-1;
			}
			if(traitIndex < 0)
			{
				traitIndex = 0;
			}
		}
		if(oldTrait != traitIndex)
			displayTraits();
	}

	/// <summary>
	/// While the left button is held, a button under the pointer turns blue and the other white; on
	/// release both go white and a hit steps the file index.
	/// </summary>
	public void update()
	{
		List<Ship> ships = ShipManager.getAllShips();
		if(Input.GetMouseButton(0))
		{
			Vector2 mse = GetLocalMousePosition();
			if(rightBTN.boundingBox().Contains(mse))
			{
				rightBTN.setColor(Color.blue);
			}
			else 
			{
				if(rightBTN.currentColor() != Color.white)
				{
					rightBTN.setColor(Color.white);
				}
			}

			if(leftBTN.boundingBox().Contains(mse))
			{
				leftBTN.setColor(Color.blue);
			}
			else 
			{
				if(leftBTN.currentColor() != Color.white)
				{
					leftBTN.setColor(Color.white);
				}
			}

		}

		if(Input.GetMouseButtonUp(0))
		{
			rightBTN.setColor(Color.white);
			leftBTN.setColor(Color.white); 
			Vector2 mse = GetLocalMousePosition();
			if(rightBTN.boundingBox().Contains(mse))
			{
				// Past the last crewman it wraps to 0.
				currentFileIndex++;
				if(currentFileIndex >= CrewmenManager.getAllCrewmen().Count)
				{
					currentFileIndex = 0;
				}
				needsCrewData = true;

			}
			else if(leftBTN.boundingBox().Contains(mse))
			{
				currentFileIndex--;
				// Wraps to the last crewman, and also catches an index that is past the end, such
				// as 99 with few crewmen.
				if(currentFileIndex < 0 || currentFileIndex >= CrewmenManager.getAllCrewmen().Count)
				{
					currentFileIndex = CrewmenManager.getAllCrewmen().Count-1;
				}
				needsCrewData = true;
			}
		}
	}
	public bool needsACrewmansData()
	{
		return needsCrewData;
	}
	public int getCurrentIndex()
	{
		return currentFileIndex;
	}
	/// <summary>
	/// Only resets the index; needsCrewData is not raised, so no data is asked for.
	/// </summary>
	public void clearFile()
	{
		currentFileIndex = 0;
	}

	public int getTraitINdex()
	{
		return traitIndex;
	}
	/// <summary>
	/// Sends the current trait and a line such as "trait 2 out of 3".
	/// </summary>
	private void displayTraits()
	{
		if(traits != null && traits.Count > 0)
		{
			List<string> traitTitle = new List<string>();
			traitTitle.Add(traits[traitIndex]);
			traitTitle.Add("trait "+(traitIndex+1)+" out of "+traits.Count);
			TextAlertManager.newTraitList(traitTitle);
		}
	}

	/// <summary>
	/// Resets to the first trait; a crewman with no traits sets the list to null and sends an empty
	/// trait alert.
	/// </summary>
	public void setCrewmanData(Crewmen crewman, int index)
	{


		currentFileIndex = index;
		traitIndex = 0;
		nameLabel.text = crewman.firstName+" "+crewman.lastName;
		raceAndHealth.text = "Race: "+crewman.race+"\nHealth: "+crewman.getHealth();
		rank.text = "Rank:\nJourneyman";
		skills = new FLabel("emulogic", "Skills\n   Navigation\n   Scanning\n   Tactical\n   Engineering\n   Communication\n   Repair");

		// Rows follow the skills label; the fifth row is always written as 0.
		skillPoints.text = "\n: "+crewman.getNavigationLevel()+"\n: "+crewman.getScannerLevel()+"\n: "+
			crewman.getTacticalLevel()+"\n: "+crewman.getEngineeringLevel()+"\n: 0"+"\n: "+crewman.getRepairLevel();
		ship.text = "Ship: "+crewman.currentSHipName;

		needsCrewData = false;


		if(crewman.getAllTraits().Count > 0)
		{
			List<string> newTraits = new List<string>();
			foreach(Trait t in crewman.getAllTraits())
			{
				string traitText = t.name+" - "+t.description;
				newTraits.Add(traitText);
			}
			traits = newTraits;
		}
		else
		{
			traits = null;
			TextAlertManager.newTraitAlert(string.Empty);
		}
		displayTraits();
	}


}
