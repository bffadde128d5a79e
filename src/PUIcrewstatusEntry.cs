/*
 * Labels one crewman's row in the crew status panel with their name and a current-activity word.
 * Each update re-finds the crewman by a cached index, checks the id, and falls back to a lookup by
 * id. If the crewman is gone, it sets pleaseRemove for the panel to act on.
 */
using UnityEngine;

public class PUIcrewstatusEntry : FContainer
{
	private FLabel label;

	private string name;

	private string id;

	public int index;

	public bool pleaseRemove;

	public float height = 8f;

	public float width = 178f;

	private string action = " - on ship";

	public PUIcrewstatusEntry(Crewmen c)
	{
		name = c.firstName + " " + c.lastName;
		label = new FLabel("emulogic", name + action);
		label.scale = 0.5f;
		label.alignment = FLabelAlignment.Left;
		AddChild(label);
		id = c.id;
		index = CrewmenManager.getCrewmansIndex(c);
	}

	public void update()
	{
		// The cached index can point at a different crewman once the manager's list changes, so
		// updateEntry checks the id.
		Crewmen crew = CrewmenManager.getCrewmanByIndex(index);
		updateEntry(crew);
	}

	private void updateEntry(Crewmen c)
	{
		if (c == null)
		{
			pleaseRemove = true;
			return;
		}
		if (c.id != id)
		{
			Crewmen crewmanById = CrewmenManager.getCrewmanById(id);
			if (crewmanById != null)
			{
				index = CrewmenManager.getCrewmansIndex(crewmanById);
			}
			else
			{
				pleaseRemove = true;
				return;
			}
			c = crewmanById;
		}
		if (c.isSelected && label.color != Color.white)
		{
			label.color = Color.white;
		}
		else if (!c.isSelected && label.color != Color.gray)
		{
			label.color = Color.gray;
		}
		// Checks are tried in order: away from the level map means "on ship", and no activity flag
		// means "idle". After that come guard, harvest, special, station, fighting and moving.
		// Anything else, such as only jumping, shows "busy".
		string status = " - busy";
		if (c.container != PlanetManager.getLevel().area.map)
		{
			status = " - on ship";
		}
		else if (!(c.inUse || c.isMoving || c.isJumping || c.isAttacking || c.goAndHarvest || c.guard || c.isUsingSpecial || c.isUsingStation))
		{
			status = " - idle";
		}
		else if (c.guard || c.goAndHarvest)
		{
			if (c.guard)
			{
				// A guarding crewman in a fight shows "attacking", otherwise "Guarding".
				status = ((!c.isFighting) ? " - Guarding" : " - attacking");
			}
			else if (c.goAndHarvest)
			{
				status = ((!c.isUsingStation) ? " - Scavenging" : " - harvesting");
			}
		}
		else if (c.isUsingSpecial)
		{
			status = " - working";
		}
		else if (c.isUsingStation)
		{
			status = " - harvesting";
		}
		else if (c.isFighting)
		{
			status = " - attacking";
		}
		else if (c.isMoving)
		{
			status = " - running";
		}
		string newText = name + status;
		// The text is assigned only on change, so the label is not rebuilt every frame.
		if (label.text != newText)
		{
			label.text = newText;
		}
	}

	public bool checkForClick()
	{
		if (!isVisible)
		{
			return false;
		}
		// Tested in the parent's space because boundingBox uses this entry's own x and y.
		if (boundingBox().Contains(container.GetLocalMousePosition()))
		{
			return true;
		}
		return false;
	}

	public Rect boundingBox()
	{
		// Width is 5 units per character, starting at x where the left-aligned label begins.
		Rect result = new Rect(x, y - 5f, label.text.Length * 5, 8f);
		return result;
	}
}
