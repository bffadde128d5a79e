/*
 * Picks and shows one icon sprite for a crew member, looking up each needed atlas element once in
 * the constructor and swapping the displayed element afterwards. Each SetAs method switches to one
 * cached element, and setAsCrewmen chooses among them from a Crewmen's skill levels and rank. The
 * icon starts hidden and appears only after display is called.
 */
using UnityEngine;

public class CrewIcon : CRobject {
	private FAtlasElement questIcon,captainIcon,crewman,navIcon,engIcon,tactIcon,novice,apprentice,journeyman,master,repairIcon,scanIcon,poweredUp,
		                medicon,foodIcon,sleepIcon,entertainmentIcon,poweredDown;
	
	/// <summary>
	/// The base sprite is created from the novice rank image, and later calls only replace its
	/// element.
	/// </summary>
	public CrewIcon() {
		setSprite("novicerank");
		crewman	= Futile.atlasManager.GetElementWithName("crewmenicon");
		captainIcon	= Futile.atlasManager.GetElementWithName("captainicon");
		questIcon	= Futile.atlasManager.GetElementWithName("talkicon");
		navIcon = Futile.atlasManager.GetElementWithName("navrank");
		engIcon	= Futile.atlasManager.GetElementWithName("engrank");
		tactIcon	= Futile.atlasManager.GetElementWithName("tactrank");
		novice = Futile.atlasManager.GetElementWithName("novicerank");
		apprentice = Futile.atlasManager.GetElementWithName("apprenticerank");
		journeyman = Futile.atlasManager.GetElementWithName("journeymanrank");
		master = Futile.atlasManager.GetElementWithName("masterrank");
		repairIcon = Futile.atlasManager.GetElementWithName("reprank");
		scanIcon = Futile.atlasManager.GetElementWithName("scanrank");	
		poweredDown = Futile.atlasManager.GetElementWithName("powerOut");
		poweredUp = Futile.atlasManager.GetElementWithName("powerIn");	
		medicon = Futile.atlasManager.GetElementWithName("medicon");
		foodIcon = Futile.atlasManager.GetElementWithName("fdicon");
		sleepIcon = Futile.atlasManager.GetElementWithName("slpicon");
		entertainmentIcon = Futile.atlasManager.GetElementWithName("enticon");

		isVisible = false;
	}

	public void SetAsNav() {
		setElement(navIcon);
	}

	public void SetAsMed() {
		setElement(medicon);
	}

	public void SetAsSleep() {
		setElement(sleepIcon);
	}

	public void SetAsFood() {
		setElement(foodIcon);
	}

	public void SetAsEntertainment() {
		setElement(entertainmentIcon);
	}

	public void SetAsPoweredUp() {
		setElement(poweredUp);
	}

	public void setAsPoweredDown() {
		setElement(poweredDown);
	}

	public void SetAsEng() {
		setElement(engIcon);
	}

	public void SetAsTact() {
		setElement(tactIcon);
	}

	public void SetAsNovice() {
		setElement(novice);
	}

	public void SetAsApprentice() {
		setElement(apprentice);
	}

	public void SetAsJourneyman() {
		setElement(journeyman);
	}

	public void SetAsMaster() {
		setElement(master);
	}

	public void SetAsRep() {
		setElement(repairIcon);
	}

	public void SetAsScan() {
		setElement(scanIcon);
	}

	public void display() {
		isVisible = true;
	}

	public void setAsQuest() {
		setElement(questIcon);
	}

	public void setAsCaptain() {
		setElement(captainIcon);
	}

	/// <summary>
	/// Index 0 always gets the captain icon and returns before the sortZ and MoveToBack steps.
	/// Otherwise a skill icon is used only when one of the five levels is strictly higher than all
	/// four others. For example, eng 3, tac 3 and the others 1 has no strict winner, so the rank
	/// icon is used instead.
	/// </summary>
	public void setAsCrewmen(Crewmen c, int index) {
		if(index == 0)  {
			setAsCaptain();
			return;
		}
		//crewman
		bool set = false;
		int eng = c.getEngineeringLevel();
		int tac = c.getTacticalLevel();
		int rep = c.getRepairLevel();
		int scan= c.getScannerLevel();
		int nav = c.getNavigationLevel();     
		if(eng > tac && eng > rep && eng > scan && eng > nav) {
			SetAsEng();
			set = true;
		}
		else if(tac > eng && tac > rep && tac > scan && tac > nav) {
			SetAsTact();
			set = true;
		}
		else if(rep > eng && rep > tac && rep > scan && rep > nav) {
			SetAsRep();
			set = true;
		}
		else if(scan > eng && scan > tac && scan > rep && scan > nav) {
			SetAsScan();
			set = true;
		}
		else if(nav > scan && nav > rep && nav > tac && nav > eng) {
			SetAsNav();
			set = true;
		}
		// Ranks 0 to 3 map to novice through master, and any other rank leaves whatever element
		// the icon already had.
		if(!set) {
			if(c.rank ==0) {
				SetAsNovice();
			}
			else if(c.rank == 1) {
				SetAsApprentice();
			}
			else if(c.rank == 2) {
				SetAsJourneyman();
			}
			else if(c.rank == 3) {
				SetAsMaster();
			}
		}
	
		// Runs for every non-captain icon, so it is drawn behind its siblings.
		sortZ = 0;
		MoveToBack();
	}
}
