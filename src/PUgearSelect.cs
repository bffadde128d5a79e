/*
 * Shows a gear-selection panel that lists player guns parsed from a space-separated id string.
 * Clicking a gun toggles it between selected (white) and unselected (grey), with a slot counter
 * limiting how many can be picked. LoadUpScreen builds the gun list and labels and shows the
 * panel. update then handles left clicks: toggling items, scrolling the list with the arrows, and
 * hiding the panel on a click outside it. The land button sets letsLand once at least one gun is
 * selected.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PUgearSelect : CRobject 
{
	/// <summary>
	/// The number of labels shown at once; labels at selectedIndex plus maxLabels or beyond are
	/// hidden.
	/// </summary>
	public int maxLabels = 8;

	private string currentEquipment;
	private List<FLabel> currentLabels;

	/// <summary>
	/// The index of the first visible label, which acts as the scroll position.
	/// </summary>
	private int selectedIndex;

	private CRobject upArrow;
	private CRobject downArrow;

	private List<PlayerGun> playersGuns;
	private List<PlayerGun> selectedGuns;

	public bool letsLand = false;
	/// <summary>
	/// The number of picks remaining; a select decrements it, a deselect increments it and hide
	/// adds back every pick still held.
	/// </summary>
	public int slots = 5;
	private FLabel av;
	private FButton btn;
	private FSprite black;

	public PUgearSelect()
	{
		shouldSortByZ = true;
		setSprite("gearselect");


		isVisible = false;

		// Twelve ids, each parsed with int.Parse in loadPlayerGuns, so every entry must be
		// numeric.
		currentEquipment = "1 2 3 4 5 6 1 2 3 4 5 6";
		currentLabels = new List<FLabel>();



		black = new FSprite("Atlases/blackScreen1080");
		AddChild(black);
		black.sortZ = 0;
		black.scale = 2;
		black.alpha = .6f;

		FLabel title = new FLabel("emulogic","Select Gear");
		title.sortZ = 2;
		title.scale = .5f;
		title.y = -(height/2) + 21;
		AddChild(title);

		av = new FLabel("emulogic","Slots: 6");
		av.sortZ = 2;
		av.scale = .5f;
		av.alignment = FLabelAlignment.Left;
		av.y = title.y - title.textRect.height / 2 - 4.5f;
		av.x = -(23);
		AddChild(av);





		upArrow = new CRobject();
		upArrow.setSprite("upGS");
		upArrow.y = (height/2) - 10 - upArrow.height/2;
		upArrow.x = width/2 - 11 - upArrow.width/2;
		AddChild(upArrow);

		upArrow.sortZ = 2;

		downArrow = new CRobject();
		downArrow.setSprite("downGS");
		downArrow.y = upArrow.y - height/2 - upArrow.height/2 - 5;
		downArrow.x = upArrow.x;
		AddChild(downArrow);
		
		downArrow.sortZ = 2;

		btn = new FButton("landUP","landDOWN");
		btn.sortZ = 2;
		btn.y = -(height/2-7);
		btn.x = -(width/2)+32;

		AddChild(btn);
		btn.SignalRelease += HandleSignalRelease;
	}

	/// <summary>
	/// The press only counts when at least one gun is selected; with nothing selected it is
	/// ignored.
	/// </summary>
	private void HandleSignalRelease(FButton button)
	{
		if(selectedGuns != null && selectedGuns.Count > 0)
		{

			letsLand = true;
			if(selectedGuns.Count == 0)
			{
				selectedGuns.Add(playersGuns[0]);
			}
		}
	}
	
	/// <summary>
	/// Slots used by picks made before closing are given back here.
	/// </summary>
	public void hide()
	{
		selectedIndex = 0;
		clearLabels();
		if(playersGuns != null)
		{
			playersGuns.Clear();
		}
		if(selectedGuns != null)
		{
			slots += selectedGuns.Count;
			selectedGuns.Clear();
			updateSlots();
		}
		isVisible = false;
		SSUI.pleaseLand = false;
	}

	private void updateSlots()
	{
		av.text = "slots: " + slots;
	}
	
	/// <summary>
	/// The bounds are the panel sprite's half sizes, in local coordinates centred on the panel.
	/// </summary>
	public bool checkIfExit(Vector2 v)
	{
		if(v.x > width/2 || v.x < -(width/2) || v.y > height/2 || v.y < -(height/2))
		{
			return true;
		}
		return false;
	}
	
	public void update()
	{
		// All the click handling below runs only when MouseManager.useLeft returns true.
		if(MouseManager.useLeft())
		{
			Vector2 v = GetLocalMousePosition();
			
			if(!checkIfExit(v))
			{
			
				checkForItemClick(v);
				
				// Scrolling up stops at the first gun and scrolling down at the last, and each
				// step re-lays out the labels.
				if(upArrow.boundingBox().Contains(v))
				{
					if(selectedIndex > 0)
					{
						selectedIndex--;
						moveEquipmentList();
					}
				}
				
				if(downArrow.boundingBox().Contains(v))
				{
					if(selectedIndex < playersGuns.Count - 1)
					{
						selectedIndex++;
						moveEquipmentList();
					}
				}
			}else
			{
				hide();
			}
		}
	}
	
	/// <summary>
	/// The guns must load before the labels, because populateEquipmentList reads playersGuns by
	/// index.
	/// </summary>
	public void LoadUpScreen()
	{
		selectedIndex = 0;

		loadPlayerGuns();
		populateEquipmentList();
		letsLand = false;

		isVisible = true;
	}
	
	public void loadPlayerGuns()
	{

		if(playersGuns == null)
		{
			playersGuns = new List<PlayerGun>();
		}else
		{
			playersGuns.Clear();
		}
		
		string[] arr = currentEquipment.Split(' ');
		foreach(string s in arr)
		{
			int a = int.Parse(s);
			PlayerGun p = MasterItemGenerator.generatePlayerGunByInt(s);
			playersGuns.Add(p);
		}

	}
	
	public void clearLabels()
	{
		foreach(FLabel fl in currentLabels)
		{
			fl.RemoveFromContainer();
		}
		currentLabels.Clear();
	}
	
	public Rect labelBoundingBox(FLabel label)
	{
		Rect r = new Rect((label.x),(label.y-5),(label.text.Length*5),10);
		return r;
	}
	
	/// <summary>
	/// Label index a maps to playersGuns[a] because both lists are built in the same order, and
	/// hidden labels are skipped. Clicking a grey label selects it only while slots remain;
	/// clicking a white one deselects it and returns its slot.
	/// </summary>
	public void checkForItemClick(Vector2 v)
	{

		for(int a = 0; a < currentLabels.Count; a++)
		{
			if(currentLabels[a].isVisible)
			{
				if(labelBoundingBox(currentLabels[a]).Contains(v))
				{
					if(currentLabels[a].color != Color.white)
					{
						if(slots > 0)
						{
							currentLabels[a].color = Color.white;
							if(selectedGuns == null)
							{
								selectedGuns = new List<PlayerGun>();
							}
							slots--;
							selectedGuns.Add(playersGuns[a]);
							updateSlots();
						}
					}else
					{
						slots++;
						currentLabels[a].color = Color.gray;
						selectedGuns.Remove(playersGuns[a]);
						updateSlots();
					}
				}
			}
		}
		
	}
	
	/// <summary>
	/// Lays the labels out again for the current scroll position. The label at selectedIndex goes
	/// to the top, each later one steps down by half its text height plus 2, and labels before the
	/// window or at maxLabels past it are hidden. For example, with 12 guns, selectedIndex 2 and
	/// maxLabels 8, labels 0-1 and 10-11 are hidden and 2-9 are shown.
	/// </summary>
	public void moveEquipmentList()
	{
		for(int a = 0; a < playersGuns.Count; a++)
		{
			FLabel fl = currentLabels[a];
			fl.isVisible = true;
			if(a < selectedIndex)
			{
				fl.isVisible = false;
			}
			if(a == selectedIndex)
			{
				fl.y = (height/2) - 8 - fl.textRect.height/4;
			}else if(a > selectedIndex)
			{
				fl.y = currentLabels[a-1].y - fl.textRect.height/2 - 2;
			}
			if(a >= maxLabels + selectedIndex)
			{
				fl.isVisible = false;
			}
		}
	}
	
	/// <summary>
	/// Labels before selectedIndex are never added as children and get no y; LoadUpScreen resets
	/// selectedIndex to 0 first, so all of them are added.
	/// </summary>
	public void populateEquipmentList()
	{
		clearLabels();
		for(int a = 0; a < playersGuns.Count; a++)
		{
			FLabel fl = new FLabel("emulogic",playersGuns[a].name);
			fl.color = Color.gray;
			fl.alignment = FLabelAlignment.Left;
			fl.sortZ = 1;
			fl.scale = (.5f);
			fl.x = -(width/2)+10;
			if(a < selectedIndex)
			{
				fl.isVisible = false;
			}
			if(a == selectedIndex)
			{
				fl.y = (height/2) - 8 - fl.textRect.height/4;
				AddChild(fl);
			}else if(a > selectedIndex)
			{
				fl.y = currentLabels[a-1].y - fl.textRect.height/2 - 2;
				AddChild(fl);
			}
			if(a >= maxLabels + selectedIndex)
			{
				fl.isVisible = false;
			}
			currentLabels.Add(fl);
		}
	}
	
	public bool isActive()
	{
		return isVisible;
	}
}
