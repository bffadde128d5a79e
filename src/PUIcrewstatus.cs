/*
 * Slides a crew status panel up from the bottom of the screen and lists crew whose current ship
 * index is 0, six rows at a time. The toggle button only sets pleaseMaximize or pleaseMinimize.
 * update then moves y by transferspeed × modspeed × deltaTime each frame until the target is
 * reached and isMinimized flips. While the panel is expanded, update refreshes every entry, drops
 * entries that ask for removal, and handles left clicks on entries and on the scroll arrows.
 * Clicks claim the mouse through MouseManager.registerLeftUsed.
 */
using System.Collections.Generic;
using UnityEngine;

public class PUIcrewstatus : CRobject
{
	private List<PUIcrewstatusEntry> entries;

	private CRobject upArrow;

	private CRobject downArrow;

	/// <summary>
	/// Index of the first visible entry, clamped by updatePositions.
	/// </summary>
	private int currentTopIndex;

	private int maxSlots = 6;

	public bool isMinimized;

	public bool pleaseMinimize;

	public bool pleaseMaximize;

	public float transferspeed = 15f;

	private CRobject buttan = new CRobject();

	public PUIcrewstatus(List<Crewmen> crew)
	{
		setSprite("crewStatus");
		entries = new List<PUIcrewstatusEntry>();
		upArrow = new CRobject();
		upArrow.setSprite("upCS");
		upArrow.x = width / 2f - 11f;
		upArrow.y = height / 2f - 18f;
		downArrow = new CRobject();
		downArrow.setSprite("downCS");
		downArrow.x = upArrow.x;
		downArrow.y = -(height / 2f) + 6f;
		AddChild(upArrow);
		AddChild(downArrow);
		isVisible = false;
		setIsVisible(false);
		isMinimized = true;
		float entryX = -(width / 2f) + 7f;
		float entryY = height / 2f - 18f;
		for (int i = 0; i < crew.Count; i++)
		{
			if (crew[i].getCurrentShipIndex() == 0)
			{
				PUIcrewstatusEntry entry = new PUIcrewstatusEntry(crew[i]);
				entries.Add(entry);
				entry.x = entryX;
				entry.y = entryY;
				entryY -= 10f;
				AddChild(entry);
			}
		}
		updatePositions();
		buttan = new CRobject();
		buttan.setSprite("crewstatusbtn");
		buttan.x = -(width / 2f) + buttan.width / 2f;
		buttan.y = height / 2f + buttan.height / 2f - 2f;
		AddChild(buttan);
		FButton toggleButton = new FButton("crewstatusBTNUP", "crewstatusBTNDOWN");
		toggleButton.y -= 2f;
		toggleButton.x -= 3f;
		buttan.AddChild(toggleButton);
		toggleButton.SignalRelease += HandleSignalRelease;
	}

	/// <summary>
	/// Only records a request; the movement happens over later update calls.
	/// </summary>
	private void HandleSignalRelease(FButton button)
	{
		if (isMinimized)
		{
			pleaseMaximize = true;
		}
		else if (!isMinimized)
		{
			pleaseMinimize = true;
		}
	}

	/// <summary>
	/// Clamps the top index, then shows up to maxSlots entries from it, 10 units apart. For
	/// example, with 9 entries and a top index of 2, entries 0–1 and 8 are hidden and entries 2–7
	/// are shown.
	/// </summary>
	public void updatePositions()
	{
		int shownCount = 0;
		if (currentTopIndex < 0)
		{
			currentTopIndex = 0;
		}
		else if (currentTopIndex > entries.Count - 1)
		{
			currentTopIndex = entries.Count - 1;
		}
		float entryX = -(width / 2f) + 7f;
		float entryY = height / 2f - 18f;
		for (int i = 0; i < entries.Count; i++)
		{
			if (i < currentTopIndex)
			{
				entries[i].isVisible = false;
			}
			else if (i >= currentTopIndex && shownCount < maxSlots)
			{
				entries[i].isVisible = true;
				entries[i].x = entryX;
				entries[i].y = entryY;
				entryY -= 10f;
				shownCount++;
			}
			else if (shownCount >= maxSlots)
			{
				entries[i].isVisible = false;
			}
		}
	}

	public void update()
	{
		if (!isMinimized)
		{
			List<PUIcrewstatusEntry> toRemove = null;
			for (int i = 0; i < entries.Count; i++)
			{
				entries[i].update();
				if (entries[i].pleaseRemove)
				{
					if (toRemove == null)
					{
						toRemove = new List<PUIcrewstatusEntry>();
					}
					toRemove.Add(entries[i]);
				}
			}
			if (toRemove != null)
			{
				int removedCount = 0;
				foreach (PUIcrewstatusEntry item in toRemove)
				{
					item.RemoveAllChildren();
					item.RemoveFromContainer();
					entries.Remove(item);
					removedCount++;
				}
				toRemove.Clear();
				// Pulls the view up by the number removed so that rows below stay in view;
				// updatePositions then clamps the result.
				currentTopIndex -= removedCount;
				updatePositions();
			}
			if (MouseManager.useLeft())
			{
				for (int j = 0; j < entries.Count; j++)
				{
					if (entries[j].checkForClick())
					{
						MouseManager.registerLeftUsed();
					}
				}
				// Scroll arrows are checked after entry clicks, and only one arrow acts per click.
				if (upArrow.boundingBox().Contains(GetLocalMousePosition()))
				{
					currentTopIndex--;
					MouseManager.registerLeftUsed();
					updatePositions();
				}
				else if (downArrow.boundingBox().Contains(GetLocalMousePosition()))
				{
					currentTopIndex++;
					updatePositions();
					MouseManager.registerLeftUsed();
				}
			}
		}
		if (pleaseMaximize && isMinimized)
		{
			maximizeUp();
		}
		if (pleaseMinimize && !isMinimized)
		{
			minimizeDown();
		}
	}

	private void maximizeUp()
	{
		if (pleaseMaximize && isMinimized)
		{
			y += transferspeed * SettingsManager.modspeed * Time.deltaTime;
			// Stops once the panel's bottom edge reaches the screen bottom, then snaps to exactly
			// that height.
			if (y >= -Futile.screen.halfHeight + height / 2f)
			{
				pleaseMaximize = false;
				pleaseMinimize = false;
				isMinimized = false;
				y = -Futile.screen.halfHeight + height / 2f;
			}
		}
	}

	private void minimizeDown()
	{
		if (pleaseMinimize && !isMinimized)
		{
			y -= transferspeed * SettingsManager.modspeed * Time.deltaTime;
			if (y <= -Futile.screen.halfHeight - height / 2f)
			{
				pleaseMinimize = false;
				pleaseMaximize = false;
				isMinimized = true;
				// Stops once the panel is fully below the screen, then raises it 13 units so its
				// top strip and button stay visible.
				y = -Futile.screen.halfHeight - height / 2f + 13f;
			}
		}
	}
}
