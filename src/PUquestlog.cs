using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Quest log pop-up with one page per collected entry. An entry is collected when its slot in
/// StatsAndModiferManager's quest items (logIndex 0 to 25) is 1. A page shows the entry's name,
/// picture and note and its place among the collected entries. The arrows or the arrow keys turn
/// the pages; the owners close it on Escape or L. At most one log exists, held in the static instance.
/// </summary>
public class PUquestlog : CRobject
{
	/// <summary>
	/// Set by the log buttons; the running manager opens the log on its next update.
	/// </summary>
	public static bool pleaseDisplay = false;

	private static PUquestlog instance;

	/// <summary>
	/// Names and notes of the 26 entries, by logIndex, taken from the items that hand them out.
	/// Entries that come from map data or a conversation have no item, so they are plain data logs.
	/// </summary>
	private static readonly string[] entryNames = new string[]
	{
		"Colony B key card", "Data log", "Data log", "Dynamite", "Data log", "Data log",
		"Star map", "Xiwang note", "Oloke chip", "Worry doll", "Skull", "Gadaad note",
		"Brain", "Brand key card", "Charm", "Floppy disk", "Ott chip", "Recording",
		"Ticket", "Pin", "Wanted poster", "Paper", "Data log", "Dynium penny",
		"Mask", "Comic"
	};

	private static readonly string[] entryNotes = new string[]
	{
		"This seems to be a colony B keycard.", "", "", "This TNT could be used to knock down a barrier.", "", "",
		"", "", "An old empire chip.", "A worry doll.", "", "",
		"A brain.", "A keycard to Brand and its settlements.", "A special charm.", "An important floppy disk, switched to read only!", "An old empire chip.", "A primitive recording.",
		"", "", "A wanted poster. You want it.", "", "", "A very old currency.",
		"", "A very old and valuable comic."
	};

	private int currentIndex = -1;
	private FLabel nameLabel;
	private FLabel noteLabel;
	private FLabel pageLabel;
	private FSprite picture;
	private UIArrow leftArrow;
	private UIArrow rightArrow;

	private int maxLetters = 24;

	public PUquestlog() : base()
	{
		setSprite("questlog");

		nameLabel = new FLabel("emulogic", string.Empty);
		nameLabel.scale = 0.5f;
		nameLabel.color = HexToColor(DByellow());
		nameLabel.y = height / 2f - 10f;
		AddChild(nameLabel);

		noteLabel = new FLabel("emulogic", string.Empty);
		noteLabel.scale = 0.5f;
		noteLabel.y = -height / 2f + 26f;
		AddChild(noteLabel);

		pageLabel = new FLabel("emulogic", string.Empty);
		pageLabel.scale = 0.5f;
		pageLabel.color = HexToColor(DBlightgrey());
		pageLabel.y = -height / 2f + 8f;
		AddChild(pageLabel);

		leftArrow = new UIArrow();
		leftArrow.setSprite("leftFileBTN");
		leftArrow.x = -width / 2f + leftArrow.width / 2f + 4f;
		leftArrow.y = pageLabel.y;
		AddChild(leftArrow);

		rightArrow = new UIArrow();
		rightArrow.setSprite("rightFileBTN");
		rightArrow.x = width / 2f - rightArrow.width / 2f - 4f;
		rightArrow.y = pageLabel.y;
		AddChild(rightArrow);

		List<int> collected = collectedEntries();
		if (collected.Count > 0)
		{
			showEntry(collected[0]);
		}
		else
		{
			showEntry(-1);
		}
	}

	/// <summary>
	/// Opens a new log in c, replacing any open one, centred on the screen whatever c's offset (a
	/// scrolled planet map, say).
	/// </summary>
	public static void Display(FContainer c)
	{
		Hide();
		instance = new PUquestlog();
		c.AddChild(instance);
		instance.SetPosition(c.OtherToLocal(Futile.stage, Vector2.zero));
		instance.sortZ = 1000f;
		instance.MoveToFront();
	}

	public static void Hide()
	{
		if (instance != null)
		{
			instance.RemoveAllChildren();
			instance.RemoveFromContainer();
			instance = null;
		}
	}

	public static bool Active()
	{
		return instance != null;
	}

	/// <summary>
	/// Each frame while the log is open; throws when none is, so callers check Active first.
	/// </summary>
	public static void UpdateMenu()
	{
		instance.updateMenu();
	}

	/// <summary>
	/// Turns to the page of the entry with this logIndex.
	/// </summary>
	public static void setIndexAtItem(int logIndex)
	{
		instance.showEntry(logIndex);
	}

	public static QuestItem CreateQuestLogItemByIndex(int logIndex)
	{
		QuestItem item = new QuestItem();
		item.logIndex = logIndex;
		return item;
	}

	public static void SetAlpha(float a)
	{
		instance.alpha = a;
	}

	public static float GetAlpha()
	{
		return instance.alpha;
	}

	private void updateMenu()
	{
		if (Input.GetKeyUp(KeyCode.LeftArrow))
		{
			turnPage(-1);
		}
		else if (Input.GetKeyUp(KeyCode.RightArrow))
		{
			turnPage(1);
		}

		if (Input.GetMouseButtonUp(0))
		{
			if (leftArrow.Clicked())
			{
				MouseManager.registerLeftUsed();
				turnPage(-1);
			}
			else if (rightArrow.Clicked())
			{
				MouseManager.registerLeftUsed();
				turnPage(1);
			}
		}
	}

	/// <summary>
	/// Steps through the collected entries, wrapping at either end.
	/// </summary>
	private void turnPage(int step)
	{
		List<int> collected = collectedEntries();
		if (collected.Count == 0)
		{
			return;
		}
		int place = collected.IndexOf(currentIndex);
		place = (place + step + collected.Count) % collected.Count;
		CRSoundManager.playSoundEffect("hoveroption");
		showEntry(collected[place]);
	}

	private List<int> collectedEntries()
	{
		List<int> collected = new List<int>();
		int[] items = StatsAndModiferManager.GetQuestItems();
		for (int i = 0; i < items.Length; i++)
		{
			if (items[i] == 1)
			{
				collected.Add(i);
			}
		}
		return collected;
	}

	/// <summary>
	/// Fills the page for logIndex; -1 shows the empty log.
	/// </summary>
	private void showEntry(int logIndex)
	{
		currentIndex = logIndex;
		if (picture != null)
		{
			picture.RemoveFromContainer();
			picture = null;
		}
		List<int> collected = collectedEntries();
		if (logIndex < 0)
		{
			nameLabel.text = "Quest Log";
			noteLabel.text = "No entries yet";
			pageLabel.text = string.Empty;
			return;
		}
		nameLabel.text = entryNames[logIndex];
		noteLabel.text = wrap(entryNotes[logIndex]);
		pageLabel.text = (collected.IndexOf(logIndex) + 1) + "/" + collected.Count;

		picture = new FSprite("questitem" + logIndex);
		AddChild(picture);
	}

	/// <summary>
	/// Greedy word wrap at maxLetters letters a line.
	/// </summary>
	private string wrap(string str)
	{
		string ret = string.Empty;
		int lettersOnRow = 0;
		foreach (string s in str.Split(' '))
		{
			if (lettersOnRow > 0 && lettersOnRow + 1 + s.Length > maxLetters)
			{
				ret += "\n";
				lettersOnRow = 0;
			}
			else if (lettersOnRow > 0)
			{
				ret += " ";
				lettersOnRow++;
			}
			ret += s;
			lettersOnRow += s.Length;
		}
		return ret;
	}
}
