/*
 * Runs a single shared conversation panel between a crew member and an NPC. display() reparents
 * both actors into the panel and builds a tree of responses from an XML file keyed by the NPC's
 * name. The static update() must then be called each frame: it types the current response out
 * letter by letter, shows the choices that pass their checks once typing ends, and handles clicks.
 * A click can apply an effect, jump to another response or close the panel, and hide() puts both
 * actors back where they stood.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Only one panel exists at a time; the static instance is set by the constructor and reused by
/// display().
/// </summary>
public class PUDialogue : CRobject 
{
	public static PUDialogue instance; 


	/// <summary>
	/// Where the player and NPC stood before being moved into the panel, so clearAll can put them
	/// back.
	/// </summary>
	private Vector2 playerPos;
	private Vector2 othersPos;
	private FContainer containerr;
	private DialogueTree dialoguetree;
	/// <summary>
	/// Index into dialoguetree.responses of the response now shown.
	/// </summary>
	private int currentNode;
	/// <summary>
	/// Holds the player at index 0 and the NPC at index 1, in the order addPLayerAndOther adds
	/// them; clearAll and the 990 branch rely on that order.
	/// </summary>
	public List<CRactor> actors; 

	List<DialogueButton> choices;
	bool showingChoices;


	#region Scrolling Test
	FLabel label;

	/// <summary>
	/// Starts true so nothing is typed until newMessage sets it false.
	/// </summary>
	bool finishedAllStrings = true;
	string finalString = string.Empty;
	string inProgressText = string.Empty;
	/// <summary>
	/// Letters of finalString that have scrolled off the top once more than maxLines lines were
	/// shown.
	/// </summary>
	int lettersToOmit = 0;

	/// <summary>
	/// Letter count of each wrapped line except the last, newline included, filled by textWrap.
	/// </summary>
	List<int> linecounts = new List<int>();
	int maxLines = 8;

	int visibleLetters = 0;
	int currentLine = 0;
	int lineTracker = 0;

	/// <summary>
	/// Frames left before the next letter; reset to slowthefontorig, so 1 means one letter per
	/// frame.
	/// </summary>
	int slowthefont = 1;
	int slowthefontorig = 1;//speed

	int maxLetters = 43;
	#endregion

	public PUDialogue ()
	{
		instance = this;
		setSprite ("conversationUI");
		actors = new List<CRactor> ();
		// Hidden until display() is called.
		isVisible = false;
		#region label stuff
		label = new FLabel("emulogic", "hello");
		label.scale = .5f;
		label.color = Color.black;
		label.alignment = FLabelAlignment.Left;
		label.y = height / 2 - label.textRect.height / 4;
		label.x = -width/2 + 4;

		#endregion

		AddChild (label);

		this.choices = new List<DialogueButton> ();
	}

	public static float getWidth()
	{
		// Returns a fixed width rather than the sprite's width.
		return 314;
	}
	public static float getHeight()
	{
		// Needs the instance to exist.
		return instance.height;
	}


	public void addPLayerAndOther(Crewmen player, NPC other)
	{
		containerr = player.container;
		this.actors.Add (player);
		this.actors.Add (other);

		playerPos = player.GetPosition ();
		othersPos = other.GetPosition ();
		// Actors leave their scene container and become children of the panel, so they draw inside
		// it at panel-local positions.
		player.RemoveFromContainer ();
		other.RemoveFromContainer ();

		this.AddChild (player);
		this.AddChild (other);
		player.y = -height/2 + player.height/2 + 3;
		player.x = -width/2 + player.width/2 + 3;
		other.y = other.height/2 + 3;
		other.x = width/2 - other.width/2 - 3;

		genearteDialogueTree (other.name);

	}

	private void genearteDialogueTree(string id)
	{
		XmlDocument doc = new XmlDocument ();
		// External resources such as DTDs are not resolved while loading.
		doc.XmlResolver = null;
		doc.Load ("Assets/Resources/Levels/npcdialogue.xml");
		XmlElement root = doc.DocumentElement;
		string stringForSearch = "//NPCS/talkers/dialogue[@id='"+id+"']";
		// SelectSingleNode returns the first dialogue whose id matches the NPC's name.
		XmlNode dialogueNode = root.SelectSingleNode (stringForSearch);
		dialoguetree = new DialogueTree ();

		// Only "response" children become nodes, in document order, so a goto value of 2 means the
		// third response element.
		for (int x = 0; x < dialogueNode.ChildNodes.Count; x++) 
		{
			if(dialogueNode.ChildNodes[x].Name == "response")
			{
				DialogueNode newNode = new DialogueNode ();
				foreach (XmlNode node in dialogueNode.ChildNodes[x].ChildNodes) 
				{
					if(node.Name == "text"){newNode.nodeText = node.InnerText;}
					else if(node.Name == "choice")
					{
						DialogueChoice newChoice = new DialogueChoice();
						newNode.addChoice(newChoice);
						foreach(XmlNode choice in node.ChildNodes)
						{
							if(choice.Name == "ctext"){newChoice.choiceText = choice.InnerText;}
							else if(choice.Name == "goto"){newChoice.indexToGoTo = int.Parse(choice.InnerText);}
							else if(choice.Name == "req" && choice.InnerText != string.Empty)
							{
								// The text before '=' selects the check: "997" needs the named
								// planet complete, "996" needs "planet*level" after it.
								string[] foo = choice.InnerText.Split(new char[]{'='});
								if(foo[0] == "997"){newChoice.requiresPlanetComplete = true; newChoice.requirement = foo[1];}
								else if(foo[0] == "996"){newChoice.requiresPlanetLevel = true; 
									string[] evenMoreFoo = foo[1].Split(new char[]{'*'});
									newChoice.requirement = evenMoreFoo[0]; newChoice.amount = int.Parse(evenMoreFoo[1]);
								}
							}
							else if(choice.Name == "addpl" && choice.InnerText != string.Empty)
							{
								newChoice.givesNewPlanetLevel = true;
								string[] foo = choice.InnerText.Split(new char[]{'*'});
								newChoice.planetToUpgrade = foo[0];
								newChoice.amountToGive = int.Parse(foo[1]);
							}
							else if(choice.Name == "itemreq" && choice.InnerText != string.Empty)
							{
								newChoice.requiresItem = true;
								string[] foo = choice.InnerText.Split(new char[]{'*'});
								newChoice.requirement = foo[0];
								newChoice.amount = int.Parse(foo[1]);
							}
						}
					}
				}
				dialoguetree.addAReponse(newNode);
			}
		}
		// Every conversation opens on the first response.
		currentNode = 0;
		newMessage (dialoguetree.responses [currentNode].nodeText);
	}

	private void clearChoices()
	{
		foreach (DialogueButton button in choices) {
			button.RemoveAllChildren();
			button.RemoveFromContainer();
		}
		choices.Clear ();
	}

	private void showChoices()
	{
		if (choices.Count > 0) {
			clearChoices();
		}
		// Buttons stack downward from y = -3, each placed its height plus 2 below the previous
		// one.
		float spacing = -3;
		foreach (DialogueChoice choice in dialoguetree.responses[currentNode].choices) 
		{
			// These checks are exclusive: only the first flag set on a choice is tested, and a
			// requirement of "" or " " skips the planet checks.
			if(choice.requiresPlanetComplete && choice.requirement != string.Empty && choice.requirement != " ")
			{
				if(!StatsAndModiferManager.isPlanetComplete(choice.requirement))
				{
					Debug.Log(choice.requirement);
					continue;
				}
			}
			else if(choice.requiresPlanetLevel && choice.requirement != string.Empty && choice.requirement != " ")
			{
				// The planet level must equal amount exactly, not merely reach it.
				if(StatsAndModiferManager.getPlanetZoneLevel(choice.requirement) != choice.amount)
				{
					Debug.Log(choice.requirement);
					continue;
				}
				if(StatsAndModiferManager.getPlanetZoneLevel(choice.requirement) == choice.amount)
				{
					Debug.Log(StatsAndModiferManager.getPlanetZoneLevel(choice.requirement));
				}
			}
			else if(choice.requiresItem && choice.requirement != string.Empty)
			{
				bool canProceed = false;
				foreach(CRInventoryItem item in PUIcargo.getAllItems())
				{
					if(item.saveName == choice.requirement && item.numberInStack >= choice.amount)
					{
						canProceed = true;
						break;
					}
				}
				if(!canProceed)
				{
					Debug.Log(choice.requirement);
					continue;
				}
			}
			// The index passed is the choice's position in the full, unfiltered list.
			DialogueButton newButton = new DialogueButton(choice, Color.black, dialoguetree.responses[currentNode].choices.IndexOf(choice));
			newButton.x = -width/2 + 25;
			newButton.y = spacing;
			this.AddChild(newButton);
			choices.Add (newButton);
			spacing -= (newButton.height + 2);
		}
		showingChoices = true;
	}

	void checkForChoiceClick()
	{
		bool clicked = false;
		// Releasing the mouse outside the panel closes it; clicks are only checked here, so
		// nothing closes while text is still typing.
		if(Input.GetMouseButtonUp(0))
		{
			if(!boundingBox().Contains(container.GetLocalMousePosition()))
			{
				hide();
				return;
			}
			clicked = true;
		}
		Vector2 mouse = GetLocalMousePosition();
		for (int x = 0; x < choices.Count; x++) 
		{
			choices[x].hovering(mouse);
			if(clicked && choices[x].clicked(mouse))
			{
				// The clicked button holds its own choice, since showChoices may filter some out and
				// button position x then differs from the index in the node's choice list.
				DialogueChoice picked = choices[x].choice;
				// The planet upgrade applies only when it raises the current level; because of the
				// else-if, a choice that also needs an item consumes the item only when no upgrade
				// was applied.
				if(picked.givesNewPlanetLevel && picked.planetToUpgrade != string.Empty && StatsAndModiferManager.getPlanetZoneLevel(picked.planetToUpgrade) < picked.amountToGive)
				{
					StatsAndModiferManager.adjustPlanetZoneLevel(picked.planetToUpgrade, picked.amountToGive);
					TextAlertManager.newHUDdetailstring("New drop point added");
					CRSoundManager.playSoundEffect("gotcoin");
				}
				else if(picked.requiresItem && picked.requirement != string.Empty)
				{

					int amount = picked.amount;
					CRInventoryItem ITEM = null;
					foreach(CRInventoryItem item in PUIcargo.getAllItems())
					{
						if(item.saveName == picked.requirement && item.numberInStack >= picked.amount)
						{
							ITEM = item;
							break;
						}
					}
					if(ITEM != null)
					{

						TextAlertManager.newHUDdetailstring("removed "+amount+" "+ITEM.itemName+"from inventory");
						// A stack holding no more than the amount is removed whole; otherwise its
						// count is reduced.
						if(ITEM.numberInStack <= amount)
						{
							PUIcargo.removeItemFromInventorySTATIC(ITEM);
						}
						else
						{
							ITEM.updateStacks (-amount);
						}
					}
				}

				// After this jump, clearChoices empties the list, so the loop condition stops
				// further buttons from being checked this frame.
				if(choices[x].indexToGoTo < 900)
				{
					currentNode = choices [x].indexToGoTo;
					newMessage (dialoguetree.responses [currentNode].nodeText);
					clearChoices ();
					showingChoices = false;
				}
				else if(choices[x].indexToGoTo == 999)
				{
					newMessage(string.Empty);
					hide();
				}
				else if(choices[x].indexToGoTo == 990)
				{
					// 990 marks the NPC, actors[1], as "hire" before closing.
					this.actors[1].user = "hire";
					newMessage(string.Empty);
					hide();
				}
				else if(choices[x].indexToGoTo > 9980)
				{
					// Values above 9980 carry a map level, for example 9983 gives level 3, applied
					// only if higher than the saved one; any goto value not matched above leaves
					// the panel as it is.
					int newMapLevel = choices[x].indexToGoTo - 9980;
					if(newMapLevel > SaveDataManager.getMapLevel())
					{
						StatsAndModiferManager.updateMapLevel(newMapLevel);
						TextAlertManager.newHUDdetailstring("Star map upgraded with new coordinates");
					}
					newMessage(string.Empty);
					hide();
				}
			}
		}
	}

	void updateDialogue()
	{
		updateText ();
		// showingChoices keeps the buttons from being rebuilt every frame once typing has
		// finished.
		if (finishedAllStrings && !showingChoices) {
			showChoices();
		}
		if (showingChoices) {
			checkForChoiceClick();
		}
	}

	public static void update()
	{
		instance.updateDialogue ();
	}

	public static void display(Crewmen player, NPC other, float mod)
	{
		if (instance == null)
		{
			instance = new PUDialogue ();
		}
		player.clearPath ();
		player.stopAll ();
		player.container.AddChild (instance);
		instance.x = player.x + mod;
		instance.y = player.y;
		// Keeps the panel's lower edge from dropping below zero.
		if(instance.y < getHeight()/2)
		{
			instance.y = getHeight()/2;
		}
		instance.sortZ = 10;
		instance.addPLayerAndOther (player, other);
		instance.isVisible = true;
	}

	public void clearAll()
	{
		// Restores both actors to the panel's container at their stored positions, then resets all
		// conversation state so the next display starts empty.
		actors [0].itemToUse = string.Empty;
		actors [0].RemoveFromContainer ();
		actors [1].RemoveFromContainer ();

		actors [0].x = playerPos.x;
		actors [1].x = othersPos.x;
		actors [0].y = playerPos.y;
		actors [1].y = othersPos.y;

		this.container.AddChild (actors [0]);
		this.container.AddChild (actors [1]);

		actors.Clear ();
		playerPos = Vector2.zero;
		othersPos = Vector2.zero;
		containerr = null;
		clearChoices ();
		currentNode = 0;
		showingChoices = false;
		dialoguetree.responses.Clear ();
	}

	public static void hide()
	{
		if (active ())
		{
			instance.clearAll();
			instance.isVisible = false;
		}
	}

	public static bool active()
	{
		if(instance == null)
		{
			return false;
		}
		return instance.isVisible;
	}



	#region SPEAK STUFF

	public void updateText()
	{
		if (!finishedAllStrings) 
		{
			typeWriterTheText();
		}
	}

	private void typeWriterTheText()
	{
		slowthefont--;
		if (!finishedAllStrings && slowthefont <= 0) 
		{
			slowthefont = slowthefontorig;
			inProgressText = string.Empty;
			visibleLetters++;
			lineTracker++;
			// Rebuilds the shown text from lettersToOmit up to visibleLetters each tick;
			// lineTracker counts letters on the current line and advances currentLine when it
			// reaches that line's recorded length.
			for (int x = lettersToOmit; x < visibleLetters; x++) 
			{
				inProgressText += finalString[x];
				if(currentLine < linecounts.Count && lineTracker == linecounts[currentLine])
				{
					lineTracker = 0;
					currentLine++;
				}
			}
			// On reaching the eighth line, the first line's letters are dropped and it is removed
			// from linecounts, so the text scrolls up by one line.
			if(currentLine == maxLines)
			{
				currentLine = maxLines-1;
				lettersToOmit += linecounts[0];
				linecounts.RemoveAt(0);
			}
			// Finished once every letter of the wrapped string is either shown or scrolled off.
			if(visibleLetters == finalString.Length)
			{
				finishedAllStrings = true;
			}
			label.text = inProgressText;
			// Recomputed after each change so the label's top stays near the panel's top as its
			// text rect grows with more lines.
			float height = this.height/2;
			height -= 2;
			height -= label.textRect.height/4;
			label.y = height;
		}
	}

	public void newMessage(string datas)
	{
		removeOldDatas ();
		// Must follow removeOldDatas, which sets finishedAllStrings back to true.
		finishedAllStrings = false;
		string message = textWrap(datas);
		finalString = message;
	}

	public void removeOldDatas()
	{
		finishedAllStrings = true;
		label.text = string.Empty;
		lettersToOmit = 0;
		linecounts.Clear();
		lineTracker = 0;
		lettersToOmit = 0;
		visibleLetters = 0;
		currentLine = 0;
		inProgressText = string.Empty;
		finalString = string.Empty;
	}

	private string textWrap(string str)
	{
		string newString = string.Empty;
		string[] datas = str.Split (new char[]{' '});
		int lettercount = 0;
		foreach (string s in datas) 
		{
			// A word fits if its length plus the letters so far is at most 44; for example, at 40
			// letters a 6-letter word gives 46, so the line is closed with linecounts getting 41
			// (the newline counted) and the new line starting at 7.
			if(s.Length + lettercount <= maxLetters+1)
			{
				string adder = s + " ";
				lettercount += adder.Length;
				newString += adder;
			}
			else
			{
				lettercount++;
				newString += "\n";
				linecounts.Add(lettercount);
				string adder = s + " ";
				lettercount = adder.Length;
				newString += adder;
			}
		}
		// Every word keeps a trailing space, so even an empty message becomes " ", which gives the
		// typewriter one letter to finish on.
		return newString;
	}

	#endregion

}
