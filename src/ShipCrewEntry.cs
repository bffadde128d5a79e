/*
 * Shows a crewman's name in a slot sprite and can return itself to a remembered position and
 * container. setSnapData must be called before snap, or snap has no container to add to.
 */
using UnityEngine;

public class ShipCrewEntry : CRobject
{
	public Crewmen crewman;

	private FContainer cont;

	private Vector2 pos;

	private int maxLetters = 11;

	public int fleetindex;

	public ShipCrewEntry(Crewmen c)
	{
		crewman = c;
		setSprite("shipfilecrewslot");
		string shownName = string.Empty;
		string fullName = c.firstName + " " + c.lastName;
		// Caps the name at 11 characters, so a 14-character full name shows only its first 11.
		int letterCount = maxLetters;
		if (fullName.Length < letterCount)
		{
			letterCount = fullName.Length;
		}
		for (int i = 0; i < letterCount; i++)
		{
			shownName += fullName[i];
		}
		FLabel fLabel = new FLabel("emulogic", shownName);
		fLabel.scale = 0.5f;
		fLabel.alignment = FLabelAlignment.Left;
		fLabel.x = -(width / 2f) + 2f;
		AddChild(fLabel);
	}

	public void snap()
	{
		RemoveFromContainer();
		x = pos.x;
		y = pos.y;
		cont.AddChild(this);
	}

	public void setSnapData()
	{
		pos = new Vector2(x, y);
		cont = container;
	}
}
