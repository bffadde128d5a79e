/*
 * Runs one modal comm overlay at a time through the static instance. A display method detaches any
 * existing screen, builds a new one in the given container and loads or receives a CommData.
 * setCommData then layers the portrait, fade covers and name label, starts node 0's text and plays
 * the music. Each frame the static update calls commupdate, which fades the covers, freezes the
 * actors, animates the portrait and drives the dialogue. When the text finishes, choice buttons
 * are built; a click applies the choice's effects, then either jumps to another node or calls
 * hide. hide puts the actors back and nulls instance, so callers check active() before update.
 */
using UnityEngine;

public class CommunicationsScreen : CRobject {
	private CommData commData;
	private FSprite blackk;
	private FSprite staticc;
	public static float wait;
	/// <summary>
	/// The portrait slot near the top-left corner; the portrait, static, black cover, scanlines,
	/// label and actors are all placed relative to it.
	/// </summary>
	private Vector2 commDataSpot;
	private CRTextBox textBox;
	private FSprite scanlines;
	/// <summary>
	/// When both actors are given, index 0 is the crewman and index 1 the other actor; a lone actor
	/// sits at index 0. The click handler and hide both rely on this order.
	/// </summary>
	public System.Collections.Generic.List<CRactor> actors;
	/// <summary>
	/// The actors' positions before they were moved into the screen; hide puts them back there.
	/// </summary>
	private Vector2 playerPos;
	private Vector2 othersPos;
	/// <summary>
	/// The container that hide returns the actors to.
	/// </summary>
	private FContainer containerr;
	private System.Collections.Generic.List<DialogueButton> choices;
	/// <summary>
	/// Set once buttons exist for the current node. It is cleared on a node jump, so updateDialogue
	/// rebuilds the buttons after the next message completes.
	/// </summary>
	private bool showingChoices;
	/// <summary>
	/// Index into dialoguetree.responses; it starts at 0, the node that setCommData shows first.
	/// </summary>
	private int currentNode;
	private FLabel label;
	
	public CommunicationsScreen()
	{
		instance = this;
		setSprite("commUI");
		FSprite fsprite = new FSprite("Atlases/blackScreen1080");
		AddChild(fsprite);
		fsprite.MoveToBack();
		fsprite.scale = 2f;
		fsprite.alpha = 0.5f;
		this.staticc = new FSprite("potrait_static");
		this.blackk = new FSprite("potrait_black");
		this.scanlines = new FSprite("portrait_scanlines");
		this.textBox = new CRTextBox(1, 11, 31, 0.2f, FLabelAlignment.Left, false);
		this.textBox.middle = -46f;
		this.textBox.top = this.height / 2f - 15f;
		AddChild(this.textBox);
		this.choices = new System.Collections.Generic.List<DialogueButton>();
		// With a 200×150 sprite, this gives (-46, 10.5): 54 px in from the left edge and 64.5 px
		// below the top edge.
		this.commDataSpot = new Vector2(-(this.width / 2f) + 51f + 3f, this.height / 2f - 51.5f - 13f);
		this.scanlines.SetPosition(this.commDataSpot);
		AddChild(this.scanlines);
		this.scanlines.alpha = 0.1f;
	}

	public static CommunicationsScreen instance = null;

	/// <summary>
	/// Returns false both before any display and after hide, which sets instance to null.
	/// </summary>
	public static bool active() {
		if (instance == null || !instance.isVisible) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Called before rebuilding and on node jumps, so old buttons leave the display list before new
	/// ones are added.
	/// </summary>
	private void clearChoices() {
		foreach (DialogueButton dialogueButton in this.choices)
		{
			dialogueButton.RemoveAllChildren();
			dialogueButton.RemoveFromContainer();
		}
		this.choices.Clear();
	}
	
	/// <summary>
	/// Builds one button for each listed choice of the current node, stacked downward from y -39.
	/// The gates are tested in an else-if chain, so the item gate is never checked for a choice
	/// whose planet-level branch was taken.
	/// </summary>
	private void showChoices()
	{
		if (this.choices.Count > 0)
		{
			clearChoices();
		}
		float buttonY = -39f;
		foreach (DialogueChoice dialogueChoice in this.commData.dialoguetree.responses[this.currentNode].choices)
		{
			// A requirement of "" or " " turns this gate off, and the choice is shown.
			if (dialogueChoice.requiresPlanetComplete && dialogueChoice.requirement != string.Empty && dialogueChoice.requirement != " " && !StatsAndModiferManager.isPlanetComplete(dialogueChoice.requirement))
			{
				Debug.Log (dialogueChoice.requirement);
				continue;
			}
			else if (dialogueChoice.requiresMapLevel && dialogueChoice.maplevel != 0 && dialogueChoice.maplevel != StatsAndModiferManager.getMapLevel())
			{
				continue;
			}
			else if (dialogueChoice.requiresPlanetLevel && dialogueChoice.requirement != string.Empty && dialogueChoice.requirement != " ")
			{
				if (StatsAndModiferManager.getPlanetZoneLevel(dialogueChoice.requirement) != dialogueChoice.amount)
				{
					continue;
				}
			}
			else if (dialogueChoice.requiresItem && dialogueChoice.requirement != string.Empty)
			{
				bool hasItem = false;
				// The whole count must be in a single stack; two stacks that only add up to the
				// amount do not pass.
				foreach (CRInventoryItem crinventoryItem in PUIcargo.getAllItems())
				{
					if (crinventoryItem.saveName == dialogueChoice.requirement && crinventoryItem.numberInStack >= dialogueChoice.amount)
					{
						hasItem = true;
						break;
					}
				}
				if (!hasItem)
				{
					Debug.Log(dialogueChoice.requirement);
					continue;
				}
			}
			Color white = Color.white;
			if (dialogueChoice.hexValue != string.Empty)
			{
				white = HexToColor(dialogueChoice.hexValue);
			}
			// The button stores the choice's index in the node's full choice list, not its
			// position among the visible buttons.
			DialogueButton dialogueButton = new DialogueButton(dialogueChoice, white, this.commData.dialoguetree.responses[this.currentNode].choices.IndexOf(dialogueChoice));
			dialogueButton.x = -(this.width / 2f) + 6f;
			dialogueButton.y = buttonY;
			AddChild(dialogueButton);
			this.choices.Add(dialogueButton);
			// For example, 20 px buttons land at y -39, -61 and -83.
			buttonY -= dialogueButton.height + 2f;
		}
		this.showingChoices = true;
	}

	/// <summary>
	/// Runs every frame while choices are shown and updates hover on every button. On the frame the
	/// left button is released over a button, it applies that choice's effects in this order: drop,
	/// quest item, reputation, planet level, item removal, money. It then acts on indexToGoTo.
	/// </summary>
	private void checkForChoiceClick()
	{
		bool released = false;
		if (Input.GetMouseButtonUp(0))
		{
			released = true;
		}
		Vector2 localMousePosition = GetLocalMousePosition();
		for (int i = 0; i < this.choices.Count; i++)
		{
			DialogueButton dialogueButton = this.choices[i];
			DialogueChoice choice = dialogueButton.choice;
			if (choice == null)
			{
				continue;
			}
			else
			{
				dialogueButton.hovering(localMousePosition);
				if (released && dialogueButton.clicked(localMousePosition))
				{
					// The generated item is placed only when on a planet, 16 px above the
					// crewman's saved position; off a planet it is not added to any level.
					if (choice.dropsItem && choice.itemToDrop != string.Empty)
					{
						DroppableItem droppableItem = MasterItemGenerator.generateDropItemByString(choice.itemToDrop);
						if (droppableItem != null)
						{
							droppableItem.CancelExplode();
							if (CrewmenManager.onPlanet)
							{
								droppableItem.x = this.playerPos.x;
								droppableItem.y = this.playerPos.y + 16f;
								droppableItem.desiredPosition = droppableItem.GetPosition();
								PlanetManager.getLevel().area.dropItems.Add(droppableItem);
								PlanetManager.getLevel().area.map.AddChild(droppableItem);
								droppableItem.sortZ = 3f;
							}
						}
					}
					if (choice.givesQuestItem && choice.itemToDrop != string.Empty)
					{
						QuestItem questItem = new QuestItem();
						// Here itemToDrop holds a log index; non-numeric text makes int.Parse
						// throw.
						questItem.logIndex = int.Parse(choice.itemToDrop);
						StatsAndModiferManager.AddQuestItem(questItem, base.container);
					}
					// Only the first faction flag found set in this chain is applied.
					if (choice.adjustsRep && choice.amount != 0)
					{
						if (choice.adjustsAnoaRep)
						{
							StatsAndModiferManager.addAnoaRep(choice.amount);
						}
						else if (choice.adjustsHumanRep)
						{
							StatsAndModiferManager.addHumanRep(choice.amount);
						}
						else if (choice.adjustsKursahRep)
						{
							StatsAndModiferManager.addKurshaRep(choice.amount);
						}
						else if (choice.adjustskaidunRep)
						{
							StatsAndModiferManager.addKaidunRep(choice.amount);
						}
						else if (choice.adjustsSunaRep)
						{
							StatsAndModiferManager.addSunaRep(choice.amount);
						}
						else if (choice.adjustsPirateRep)
						{
							StatsAndModiferManager.addPirateRep(choice.amount);
						}
					}
					// This never lowers a zone: the new level is applied only when it is higher
					// than the current one.
					if (choice.givesNewPlanetLevel && choice.planetToUpgrade != string.Empty && StatsAndModiferManager.getPlanetZoneLevel(choice.planetToUpgrade) < choice.amountToGive)
					{
						StatsAndModiferManager.adjustPlanetZoneLevel(choice.planetToUpgrade, choice.amountToGive);
						if (choice.alert)
						{
							TextAlertManager.newHUDdetailstring("New drop point added");
							CRSoundManager.playSoundEffect("gotcoin");
						}
					}
					// Takes the required count from the first single stack that holds at least
					// that many. A stack with exactly that count is removed; a larger one is
					// reduced, so needing 3 from a stack of 5 leaves 2.
					if (choice.requiresItem && choice.requirement != string.Empty)
					{
						int amount = choice.amount;
						CRInventoryItem crinventoryItem = null;
						foreach (CRInventoryItem crinventoryItem2 in PUIcargo.getAllItems())
						{
							if (crinventoryItem2.saveName == choice.requirement && crinventoryItem2.numberInStack >= choice.amount)
							{
								crinventoryItem = crinventoryItem2;
								break;
							}
						}
						if (crinventoryItem != null)
						{
							TextAlertManager.newHUDdetailstring(string.Concat(new object[]
							{
								"removed ",
								amount,
								" ",
								crinventoryItem.itemName,
								" from inventory"
							}));
							if (crinventoryItem.numberInStack <= amount)
							{
								PUIcargo.removeItemFromInventorySTATIC(crinventoryItem);
							}
							else
							{
                                crinventoryItem.updateStacks(-amount);
							}
						}
					}
					// Money is paid only once per loaded tree: the node text is replaced and the
					// choice's givesMoney and amount are cleared. Showing this CommData again
					// shows the claimed text and pays nothing.
					if (choice.givesMoney && choice.amount > 0)
					{
						StatsAndModiferManager.addDy(choice.amount);
						if (CrewmenManager.onPlanet)
						{
							TextAlertManager.newHUDdetailstring("added $" + choice.amount + "dy");
							if (this.actors.Count > 0 && this.actors[0] != null)
							{
								TextFX textFX = new TextFX("+$" + choice.amount, Vector2.zero, HexToColor(DBgreen()));
								this.actors[0].AddChild(textFX);
								SpecialFX.runTextEffect(textFX);
							}
						}
						else
						{
							TextAlertManager.newSingleStringAlert("added $" + choice.amount + "dy");
						}
						this.commData.dialoguetree.getANodeByIndex(this.currentNode).nodeText = "You've already claimed this";
						choice.givesMoney = false;
						choice.amount = 0;
					}
					// An indexToGoTo below 900 is a node index: the new node's text starts and
					// buttons are rebuilt once it finishes. From 900 up, only 987, 988, 989, 990,
					// 991, 999 and values above 9980 close the screen. Any other value, such as
					// 995, leaves the same buttons up.
					if (choice.indexToGoTo < 900)
					{
						this.currentNode = choice.indexToGoTo;
						this.textBox.NewMessage(this.commData.dialoguetree.responses[this.currentNode].nodeText);
						this.clearChoices();
						this.showingChoices = false;
					}
					else if (choice.indexToGoTo == 999)
					{
						this.textBox.NewMessage(string.Empty);
						hide();
					}
					else if (choice.indexToGoTo == 989)
					{
						// Needs two actors, because index 1 is the other actor; the field is set
						// before hide moves that actor back to its container.
						this.actors[1].user = "finale";
						this.textBox.NewMessage(string.Empty);
						hide();
						PlanetManager.getLevel().isLastLevel = true;
						// hide has already torn the screen down and nulled instance, so the loop
						// stops here.
						return;
					}
					else if (choice.indexToGoTo == 988)
					{
						// actors[0] is the crewman when both actors were placed, and the only
						// actor otherwise.
						this.actors[0].user = "finale2";
						this.textBox.NewMessage(string.Empty);
						PlanetManager.getLevel().isLastLevel = true;
						hide();
						return;
					}
					else if (choice.indexToGoTo == 987)
					{
						this.actors[0].user = "finale4";
						this.actors[0].id = "endtime";
						this.textBox.NewMessage(string.Empty);
						PlanetManager.getLevel().isLastLevel = true;
						hide();
						return;
					}
					else if (choice.indexToGoTo == 990)
					{
						this.actors[1].user = "hire";
						this.textBox.NewMessage(string.Empty);
						hide();
					}
					else if (choice.indexToGoTo > 9980)
					{
						// For example, 9983 gives map level 3, which is applied only if it is
						// above the saved map level.
						int mapLevel = this.choices[i].indexToGoTo - 9980;
						if (mapLevel > SaveDataManager.getMapLevel())
						{
							StatsAndModiferManager.updateMapLevel(mapLevel);
							TextAlertManager.newHUDdetailstring("Star map upgraded with new coordinates");
						}
						this.textBox.NewMessage(string.Empty);
						hide();
					}
					else if (choice.indexToGoTo == 991)
					{
						// Off a planet this sets the global EnemyShipManager flag; on a planet
						// only the other actor's id changes.
						if (!CrewmenManager.onPlanet)
						{
							EnemyShipManager.isHostile = true;
						}
						else
						{
							this.actors[1].id = "hostile";
						}
						this.textBox.NewMessage(string.Empty);
						hide();
					}
				}
			}
		}
	}

	/// <summary>
	/// The text box advances first, so the buttons appear on the same frame the message completes,
	/// and clicks are read only once buttons exist.
	/// </summary>
	private void updateDialogue()
	{
		this.textBox.update();
		if (this.textBox.Completed() && !this.showingChoices)
		{
			this.showChoices();
		}
		if (this.showingChoices)
		{
			this.checkForChoiceClick();
		}
	}

	/// <summary>
	/// Static, and works through instance, so it must run while a screen is shown. If the
	/// CommData's questItem is set, it adds that quest item. It then detaches the portrait and
	/// screen, returns the actors to their saved positions and container, nulls instance, and stops
	/// the music when not on a planet.
	/// </summary>
	public new static void hide() {
		if (instance.commData.questItem != 999) {
			StatsAndModiferManager.AddQuestItem(new QuestItem() { logIndex = instance.commData.questItem}, instance.container);
		}
		if (instance.commData.portrait != null) {
			instance.commData.portrait.RemoveAllChildren();
		}
		instance.RemoveAllChildren();
		instance.RemoveFromContainer();
		instance.isVisible = false;
		if (instance.actors != null) {
			if (instance.actors.Count > 1) {
				instance.actors[0].setTotallyAtPosition(instance.playerPos);
				instance.containerr.AddChild(instance.actors[0]);
				instance.actors[1].setTotallyAtPosition(instance.othersPos);
				instance.containerr.AddChild(instance.actors[1]);
			} else {
				instance.actors[0].setTotallyAtPosition(instance.othersPos);
				instance.containerr.AddChild(instance.actors[0]);
			}
		}
		instance = null;
		if (!CrewmenManager.onPlanet) {
			CRSoundManager.stopMusic();
		}
	}

	public void commupdate() {
		// The fade has two stages at 0.2 alpha per modspeed-scaled second. The black cover fades
		// out first; once it has gone, the static fades out and the name label fades in.
		if (this.blackk.alpha > 0f) {
			this.blackk.alpha -= 0.2f * SettingsManager.modspeed * Time.deltaTime;
		} else {
			if (this.staticc.alpha > 0f) {
				this.staticc.alpha -= 0.2f * SettingsManager.modspeed * Time.deltaTime;
			}
			if (this.label != null && this.label.alpha < 1f) {
				this.label.alpha += 0.2f * SettingsManager.modspeed * Time.deltaTime;
			}
		}
		if (this.actors != null && this.actors.Count > 0) {
			// Zeroing speeds and setting onGround every frame holds the actors in place while the
			// screen is up.
			foreach (CRactor ractor in this.actors) {
				ractor.xspeed = 0f;
				ractor.yspeed = 0f;
				ractor.onGround = true;
			}
		}
		if (this.commData != null) {
			if (this.commData.portrait != null) {
				this.commData.portrait.animate();
			}
			updateDialogue();
		}
	}

	public static new void update() {
		// Throws when no screen is shown; check active() first.
		instance.commupdate();
	}

	/// <summary>
	/// Expects a loaded dialoguetree with a node 0. The portrait, static and black cover are added
	/// in that order, so the cover draws on top and fades to show the static and then the portrait;
	/// the scanlines are moved to the front last.
	/// </summary>
	public void setCommData(CommData comm) {
		this.commData = comm;
		CommunicationsScreen.wait = 0f;
		if (this.commData.portrait != null) {
			this.commData.portrait.x = this.commDataSpot.x;
			this.commData.portrait.y = this.commDataSpot.y;
			AddChild(this.commData.portrait);
		}
		this.staticc.x = this.commDataSpot.x;
		this.staticc.y = this.commDataSpot.y;
		AddChild(this.staticc);
		this.blackk.x = this.commDataSpot.x;
		this.blackk.y = this.commDataSpot.y;
		AddChild(this.blackk);
		this.textBox.NewMessage(this.commData.dialoguetree.getANodeByIndex(0).nodeText);
		if (this.commData.name != string.Empty && this.commData.name != string.Empty) {
			this.label = new FLabel("emulogic", this.commData.name);
			this.label.scale = 0.5f;
			// A CommData built by display(Crewmen, NPC, ...) has no portrait, so the label is then
			// placed under the portrait spot.
			if (this.commData.portrait != null) {
				this.label.x = this.commData.portrait.x;
				// The label sits below the portrait: its centre is half the portrait height, half
				// the label height and 2 px below the portrait's centre.
				this.label.y = this.commData.portrait.y - this.commData.portrait.height / 2f - this.label.textRect.height / 2f - 2f;
			} else {
				this.label.x = this.commDataSpot.x;
				this.label.y = this.commDataSpot.y - this.blackk.height / 2f - this.label.textRect.height / 2f - 2f;
			}
			AddChild(this.label);
		}
		if (this.commData.music != string.Empty) {
			CRSoundManager.playMusics(this.commData.music, false);
		}
		this.scanlines.MoveToFront();
	}
	
	/// <summary>
	/// Opens a conversation between crewman a and NPC b, loading b.name's dialogue from b.doc with
	/// b.path. The screen sits at the crewman's position shifted by mod in x, and the actors are
	/// moved in. The crewman's pending path is cleared so it stops walking.
	/// </summary>
	public static void display(Crewmen a, NPC b, FContainer c, float mod)
	{
		if (CommunicationsScreen.instance != null)
		{
			CommunicationsScreen.instance.RemoveAllChildren();
			CommunicationsScreen.instance.RemoveFromContainer();
		}
		CommunicationsScreen.instance = new CommunicationsScreen();
		c.AddChild(CommunicationsScreen.instance);
		CommunicationsScreen.instance.sortZ = 101f;
		CommData d = new CommData();
		d.dialoagueForId(b.name, b.doc, b.path);
		CommunicationsScreen.instance.setCommData(d);
		CommunicationsScreen.instance.x = a.x + mod;
		CommunicationsScreen.instance.y = a.y;
		CommunicationsScreen.instance.placeActors(a, b, c);
		// The bottom edge is kept at or above 0: for example, a height of 150 at y 40 gives a
		// bottom edge of -35, so y becomes 75.
		if (CommunicationsScreen.instance.y - CommunicationsScreen.instance.height / 2f < 0f)
		{
			CommunicationsScreen.instance.y = CommunicationsScreen.instance.height / 2f;
		}
		CommunicationsScreen.instance.scanlines.MoveToFront();
		if (a.pathsprite != null)
		{
			a.clearPath();
			a.stopAll();
			a.needsPath = false;
			a.pathsprite.Clear();
			a.pathsprite = null;
		}
	}
	
	/// <summary>
	/// Like the NPC overload, but loads b.id from the fixed npcdialogue file and accepts a null
	/// crewman; the screen then centres on b, and b is the only actor.
	/// </summary>
	public static void displayEND(Crewmen a, CRactor b, FContainer c, float mod)
	{
		if (CommunicationsScreen.instance != null)
		{
			CommunicationsScreen.instance.RemoveAllChildren();
			CommunicationsScreen.instance.RemoveFromContainer();
		}
		CommunicationsScreen.instance = new CommunicationsScreen();
		c.AddChild(CommunicationsScreen.instance);
		CommunicationsScreen.instance.sortZ = 101f;
		CommData d = new CommData();
		d.dialoagueForId(b.id, "Assets/Resources/Levels/npcdialogue.xml", "//NPCS/talkers/dialogue[@id='");
		CommunicationsScreen.instance.setCommData(d);
		if (a != null)
		{
			CommunicationsScreen.instance.x = a.x + mod;
			CommunicationsScreen.instance.y = a.y;
		}
		else
		{
			CommunicationsScreen.instance.x = b.x + mod;
			CommunicationsScreen.instance.y = b.y;
		}
		CommunicationsScreen.instance.placeActors(a, b, c);
		if (CommunicationsScreen.instance.y - CommunicationsScreen.instance.height / 2f < 0f)
		{
			CommunicationsScreen.instance.y = CommunicationsScreen.instance.height / 2f;
		}
		CommunicationsScreen.instance.scanlines.MoveToFront();
		if (a != null && a.pathsprite != null)
		{
			a.clearPath();
			a.stopAll();
			a.needsPath = false;
			a.pathsprite.Clear();
			a.pathsprite = null;
		}
	}
	
	/// <summary>
	/// Adds the crewman first, then b, which fixes the actor indexes used by the click handler and
	/// hide. Original positions are saved before each actor is moved and reparented into the
	/// screen.
	/// </summary>
	public void placeActors(Crewmen a, CRactor b, FContainer c)
	{
		if (a != null)
		{
			a.stopAll();
			a.onGround = true;
			a.standTheCrewman();
		}
		b.onGround = true;
		this.actors = new System.Collections.Generic.List<CRactor>();
		if (a != null)
		{
			this.actors.Add(a);
		}
		this.actors.Add(b);
		if (a != null)
		{
			// With a crewman, the two stand 15 px either side of the portrait spot, facing each
			// other; on its own, b takes the spot itself.
			Vector2 position = CommunicationsScreen.instance.commDataSpot;
			this.playerPos = a.GetPosition();
			a.setTotallyAtPosition(new Vector2(position.x - 15f, position.y));
			a.RemoveFromContainer();
			a.faceRight();
			AddChild(a);
			this.othersPos = b.GetPosition();
			b.setTotallyAtPosition(new Vector2(position.x + 15f, position.y));
			b.RemoveFromContainer();
			b.faceLeft();
			AddChild(b);
		}
		else
		{
			this.othersPos = b.GetPosition();
			Vector2 position4 = CommunicationsScreen.instance.commDataSpot;
			b.setTotallyAtPosition(new Vector2(position4.x, position4.y));
			b.RemoveFromContainer();
			b.faceLeft();
			AddChild(b);
		}
		this.containerr = c;
	}
	
	/// <summary>
	/// Shows prebuilt faction CommData with no actors, so actors stays null and hide restores
	/// nothing; its sort order is 100, below the 101 used by the actor overloads.
	/// </summary>
	public static void display(FContainer c, CommData comm)
	{
		if (CommunicationsScreen.instance != null)
		{
			CommunicationsScreen.instance.RemoveAllChildren();
			CommunicationsScreen.instance.RemoveFromContainer();
		}
		CommunicationsScreen.instance = new CommunicationsScreen();
		c.AddChild(CommunicationsScreen.instance);
		CommunicationsScreen.instance.sortZ = 100f;
		CommunicationsScreen.instance.setCommData(comm);
		EnemyShipManager.friendlyTarget = false;
	}
	
}
