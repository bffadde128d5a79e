/*
 * Shows one crewman on a status panel and lets the player drag equipment between that crewman and
 * items outside it. The constructor builds the panel's child sprites and labels. displayy fills
 * them from a Crewmen and must run before update, mouseEvents or CheckForHoverInfo, because those
 * read the stored crewman without a null check. Each frame, update handles hover text, renaming,
 * the crew arrows and condition icons, then calls mouseEvents. mouseEvents turns a worn piece, the
 * gun or the carried item into a CRInventoryItem that follows the mouse. The fields grabbedItem,
 * selectedIndex and grabbedAnItem then decide whether returnItemToStatus puts that item back or
 * tookItemFromStatus strips it from the crewman; a dropped item goes through checkEquipGrabbedItem
 * and then equipItem.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CrewFile : CRobject
{
	/// <summary>
	/// Figure of the crewman. Armor overlays, the three body highlights and the helmet, chest and
	/// legs hit rectangles are all placed relative to its position and size.
	/// </summary>
	public CRobject characterOutline;

    private Crewmen crewman;

    /// <summary>
    /// Gun slot. displayy swaps in the current gun's status sprite, and it is hidden while the gun
    /// is being dragged.
    /// </summary>
    private CRInfoObject gunSprite;
	/// <summary>
	/// Index of the shown crewman in CrewmenManager. The arrows in update step it by one without
	/// clamping, and displayy sets it back to the real index of the crewman it shows.
	/// </summary>
	public int currentIndex;

    /// <summary>
    /// One "name - description" string per trait of the shown crewman. It is null when the crewman
    /// has no traits, so changeTraitIndex and displayTraits do nothing in that case.
    /// </summary>
    private List<string> traits;
    private FLabel NameLabel;
    private CRTextBox textbox;
    /// <summary>
    /// Number of fixed restriction icons (no guns, no armor, no stations) placed by the last
    /// displayConditions call. Later condition icons are shifted down by this many rows, and update
    /// uses it when deciding to redraw.
    /// </summary>
    private int mod = 0;
	private FLabel gunAmmoPower;
    /// <summary>
    /// Fresh inventory copy of the piece or gun that equipItem displaced, carrying its wear as an
    /// item modifier and the dropped item's inventory slot and cargo pod.
    /// </summary>
    public CRInventoryItem hasSwappedItem = null;
	private FLabel healthMeter;
    private FLabel armorMeter;
    /// <summary>
    /// Set to true by equipItem, and by returnItemToStatus when the held item is the crewman's own
    /// carried item. This class never sets it back to false.
    /// </summary>
    public bool swapped = false;

	/// <summary>
	/// Overlay images drawn over characterOutline for worn armor, one per index 0 to 2.
	/// </summary>
	private CRInfoObject[] equipImages;

    private List<CRInfoObject> conditions;

    /// <summary>
    /// armor and slots run parallel to equipImages by index. slots[i] is true when armor[i] holds a
    /// worn piece, and checkForItemGrab and checkIfSlotIsAvailabie read only these arrays.
    /// </summary>
    private CrewArmor[] armor;
    private bool[] slots;
    /// <summary>
    /// Parasite sprites added to characterOutline by the last updateEquipment call, kept so the
    /// next call can remove them.
    /// </summary>
    private List<CRobject> parasiteOverlays = new List<CRobject>();

    /// <summary>
    /// True from the moment mouseEvents picks something up until returnItemToStatus or
    /// tookItemFromStatus finishes. clearGrabbedItem and ClearGrabbedItemFromSameSpot also set it
    /// to false.
    /// </summary>
    public bool grabbedAnItem = false;

    /// <summary>
    /// Name input field. It is non-null only while the player is renaming, and during that time
    /// update returns before reaching any other input handling.
    /// </summary>
    public CRTextInput textWriter;
    /// <summary>
    /// Holds at most one item. Every reader uses index 0, and each pickup in mouseEvents clears the
    /// list before adding.
    /// </summary>
    private List<CRInventoryItem> grabbedItem;
    /// <summary>
    /// What is being dragged: 9999 means nothing, 0 helmet, 1 chest, 2 legs, 3 gun, 4 carried item.
    /// mouseEvents only starts a new grab while it is 9999.
    /// </summary>
    private int selectedIndex = 9999;
    public int traitIndex = 0;

    /// <summary>
    /// Panel-local position of the single carried item, 62 right of and 5 below the gun slot's
    /// centre.
    /// </summary>
    public Vector2 itemSpot;

    private UIArrow leftBTN;
    private UIArrow rightBTN;
    public CRobject headhighlight;
    public CRobject torsohighlight;
    public CRobject legshighlight;
    public CRobject gunhighlight;

    /// <summary>
    /// Rename step: 0 when not editing, 1 while the first-name field is open, 2 once the first
    /// Enter has saved the first name and opened the last-name field. The next Enter makes it 3,
    /// which saves the last name.
    /// </summary>
    private int nameLevel = 0;

    /// <summary>
    /// Children are positioned from width and height, which come from the "crewui_status" sprite.
    /// setSprite must therefore run before any of the layout arithmetic below.
    /// </summary>
    public CrewFile()
    {
        conditions = new List<CRInfoObject>();
        grabbedItem = new List<CRInventoryItem>();
        currentIndex = PUIinventory.currentVisibleIndex;
        slots = new bool[3];
        armor = new CrewArmor[3];
        equipImages = new CRInfoObject[3];
        this.shouldSortByZ = true;
        this.setSprite("crewui_status");
        characterOutline = new CRobject();
        characterOutline.setSprite("characterStatus");
        characterOutline.sortZ = 2;
        characterOutline.y = 8;
        // Puts the outline's left edge 5 units inside the panel's left edge: the panel's left edge
        // is at -width/2, and the outline's centre is half its own width further right.
        characterOutline.x = -(width/2) + 5 + characterOutline.width/2;
        this.AddChild(characterOutline);

        this.gunSprite = new CRInfoObject();
        // On a planet the planet sprite set is used; in space the "SPACE" versions are used. The
        // arrow buttons below follow the same rule.
        if (CrewmenManager.onPlanet)
        {
            gunSprite.setSprite("gunSlot");
        }
        else
        {
            gunSprite.setSprite("SPACEgunSlot");
        }
        this.gunSprite.y = characterOutline.y + 44;
        this.gunSprite.x = 10;
        this.gunSprite.sortZ = 2;
        this.AddChild(gunSprite);

        // Ammo readout. It keeps "AMM:0" until displayy sees a gun with a non-empty save string
        // and status sprite.
        this.gunAmmoPower = new FLabel("emulogic", "AMM:0");
        this.gunAmmoPower.scale = 0.5f;
        this.gunAmmoPower.alignment = FLabelAlignment.Left;
        this.gunAmmoPower.y = 31;
        this.gunAmmoPower.x = -25;
        this.gunAmmoPower.sortZ = 3;
        this.AddChild(gunAmmoPower);



        NameLabel = new FLabel("emulogic", string.Empty);
        NameLabel.scale = 0.5f;
        NameLabel.alignment = FLabelAlignment.Left;
        // NameLabel is left-aligned, so its x is its left edge, 18 units in from the panel's left
        // edge and 8 below the top.
        NameLabel.x = -(width / 2)+ 18;
        NameLabel.y = height / 2 - 8;
        this.AddChild(NameLabel);
        NameLabel.sortZ = 3;

        leftBTN = new UIArrow();
        rightBTN = new UIArrow();

        if(CrewmenManager.onPlanet)
        {
            leftBTN.setSprite("leftFileBTN");
            rightBTN.setSprite("rightFileBTN");
        }
        else
        {
            leftBTN.setSprite("SPACEleftFileBTN");
            rightBTN.setSprite("SPACErightFileBTN");
        }

        // The left arrow sits just left of the name label. The right arrow sits at a fixed 137
        // units from the label's left edge, so names longer than that width reach it; update trims
        // names to 22 characters.
        this.leftBTN.x = NameLabel.x - leftBTN.width/2 - 5;
        this.rightBTN.x = NameLabel.x + 137;

        leftBTN.y = NameLabel.y;
        rightBTN.y = leftBTN.y;
        leftBTN.sortZ = 2;
        rightBTN.sortZ = 2;

        this.AddChild(leftBTN);
        this.AddChild(rightBTN);

        this.healthMeter = new FLabel("emulogic", "Health: 0");
        this.armorMeter = new FLabel("emulogic", "Armor: 0");
        armorMeter.scale = 0.5f;
        healthMeter.scale = 0.5f;
        healthMeter.alignment = FLabelAlignment.Left;
        armorMeter.alignment = FLabelAlignment.Left;
        armorMeter.y = -(height/2) + 24;
        healthMeter.y = armorMeter.y - 11;
        armorMeter.x = -(width/2) + 6;
        healthMeter.x = armorMeter.x;
        armorMeter.sortZ = 3;
        healthMeter.sortZ = 3;
        AddChild(healthMeter);
        AddChild(armorMeter);

        // Scrolling text area that displayy fills with the crewman's PlanetDetails pages.
        textbox = new CRTextBox(1, 11, 20, .1f, FLabelAlignment.Left, false);
        this.AddChild(textbox);
        textbox.top = 9;
        textbox.middle = -17;
        textbox.sortZ = 3;

        // Derived from gunSprite, so it must be computed after the gun slot is placed.
        this.itemSpot = new Vector2(gunSprite.x + 62, gunSprite.y - 5);

        // The head, torso and legs highlights are children of characterOutline and share its
        // origin. The gun highlight copies the gun slot's position and takes a lower sortZ than
        // the slot's 2.
        this.headhighlight = new CRobject();
        this.headhighlight.setSprite("sh-head");
        characterOutline.AddChild(headhighlight);

        this.torsohighlight = new CRobject();
        this.torsohighlight.setSprite("sh-torso");
        characterOutline.AddChild(torsohighlight);

        this.legshighlight = new CRobject();
        this.legshighlight.setSprite("sh-legs");
        characterOutline.AddChild(legshighlight);

        this.gunhighlight = new CRobject();
        this.gunhighlight.setSprite("sh-gun");
        this.gunhighlight.SetPosition(gunSprite.GetPosition());
        this.gunhighlight.sortZ = 1.5f;
        AddChild(gunhighlight);

        // All highlights start invisible. HightlightFromItem and CheckForHoverInfo raise them to
        // 1, and CheckForHoverInfo fades them back down.
        this.gunhighlight.alpha = 0;
        this.headhighlight.alpha = 0;
        this.torsohighlight.alpha = 0;
        this.legshighlight.alpha = 0;
    }

    /// <summary>
    /// Approximates the label's hit area as 6 units per character and 10 units tall, starting at
    /// the label's left edge and 5 below its y. For example, "Ada Lee" has 7 characters and gives a
    /// box 42 wide.
    /// </summary>
    public Rect getClickBoxForLabel(FLabel label)
    {
        Rect nameClickbox = new Rect(label.x, label.y - 5, label.text.Length*6, 10);
        return nameClickbox;
    }

    /// <summary>
    /// Moves through the traits by i and clamps to the ends instead of wrapping. With 3 traits at
    /// index 2, a step of +1 gives 3, which is clamped back to 2; the index is unchanged, so
    /// nothing is redisplayed. When traits is null the index never moves.
    /// </summary>
    public void changeTraitIndex(int i)
    {
        int old = traitIndex;
        if (traits != null)
        {
            if (traits.Count > 0)
            {
                this.traitIndex += i;
                if (this.traitIndex >= traits.Count)
                {
                    this.traitIndex = traits.Count - 1;
                }
                if (this.traitIndex < 0)
                {
                    this.traitIndex = 0;
                }
            }
        }
        if (old != traitIndex)
        {
            displayTraits();
        }
    }

    /// <summary>
    /// Reports whether a name input field is open; this is the same condition that makes update
    /// return early.
    /// </summary>
    public bool IsTyping()
    {
        if (textWriter != null)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Sends two pages to the trait alert: the current trait's text, then a position line. Index 0
    /// of 4 gives "trait 1 out of 4".
    /// </summary>
    private void displayTraits()
    {
        if (this.traits != null)
        {
            if (traits.Count > 0)
            {
                List<string> traitPages = new List<string>();
                traitPages.Add(traits[this.traitIndex]);
                traitPages.Add("trait " + (this.traitIndex + 1) + " out of " + this.traits.Count);

                TextAlertManager.newTraitList(traitPages);
            }
        }
    }
    /// <summary>
    /// Fills every part of the panel from c. crewman is assigned first, because displayConditions
    /// and the carried-item code below read the field rather than the parameter.
    /// </summary>
    public void displayy(Crewmen c)
    {
        this.crewman = c;

        this.NameLabel.text = c.firstName + " " + c.lastName;
        this.armorMeter.text = "Armor: " + c.getCurrentArmor();
        // Health is floored before display, so 37.8 shows as "Health: 37". Unlike the meter update
        // in equipItem, this does not add GetExtraHP.
        this.healthMeter.text = "Health: " + (int) Mathf.Floor(c.getHealth());

        this.textbox.NewMessageList(c.PlanetDetails());

        if (c.getGun() != null)
        {
            // A gun with an empty save string or status sprite leaves the ammo label and gun slot
            // showing whatever was there before.
            if (c.getGun().saveString != string.Empty && c.getGun().statusSprite != string.Empty)
            {
                // Works out a whole percentage of ammo left. For 7 of 12: 7 / 0.12 = 58.33, times
                // 0.1 is 5.833, divided by 0.1 is 58.33, floored to 58, shown as "AMM:58".
                float ammoPower = c.getGun().currentAmmo / (c.getGun().maxAmmo / 100f);
                ammoPower *= .1f;
                ammoPower = Mathf.Floor(ammoPower / 0.1f);
                this.gunAmmoPower.text = "AMM:" + ammoPower;
                this.gunSprite.setElement(Futile.atlasManager.GetElementWithName(c.getGun().statusSprite));
                this.gunSprite.hoverInfo = c.getGun().name;
            }
        }

        this.updateEquipment(c);
        // Only the first carried item is shown. It is detached from its current container before
        // being placed at itemSpot, so it is never in two containers at once.
        if (crewman.items.Count > 0)
        {
            crewman.items[0].RemoveFromContainer();

            crewman.items[0].x = this.itemSpot.x;
            crewman.items[0].y = this.itemSpot.y;
            crewman.items[0].sortZ = 2;
            crewman.items[0].setSprite(crewman.items[0].getSpriteString());

            AddChild(crewman.items[0]);
        }
        // Trait strings are rebuilt on every call. With no traits, the list is set to null and the
        // trait alert is cleared with an empty string.
        if (c.getAllTraits().Count > 0)
        {
            List<string> traitStrings = new List<string>();
            foreach (Trait t in c.getAllTraits())
            {
                string s = t.name + " - " + t.description;
                traitStrings.Add(s);
            }

            traits = traitStrings;
        }
        else
        {
            this.traits = null;
            TextAlertManager.newTraitAlert(string.Empty);
        }
        displayTraits();
        displayConditions();

        // Reset here because the arrows in update change currentIndex freely.
        currentIndex = CrewmenManager.getCrewmansIndex(crewman);

        // In space the arrows are clickable only when there is more than one crewman. On a planet
        // the code counts crewmen whose current ship index is 0 and stops once it reaches 2; the
        // arrows work only when at least two are found.
        if (!CrewmenManager.onPlanet)
        {
            if (CrewmenManager.getAllCrewmen().Count <= 1)
            {
                rightBTN.SwitchToNoClick();
                leftBTN.SwitchToNoClick();
            }
            else
            {
                rightBTN.SwitchToOkToClick();
                leftBTN.SwitchToOkToClick();
            }
        }
        else
        {
            int notonships = 0;
            for (int x = 0; x < CrewmenManager.getAllCrewmen().Count; x++)
            {
                if (CrewmenManager.getCrewmanByIndex(x).getCurrentShipIndex() == 0)
                {
                    notonships++;
                    if (notonships > 1)
                    {
                        break;
                    }
                }
            }
            if(notonships <= 1)
            {
                rightBTN.SwitchToNoClick();
                leftBTN.SwitchToNoClick();
            }
            else
            {
                rightBTN.SwitchToOkToClick();
                leftBTN.SwitchToOkToClick();
            }
        }
    }
    public void CallHealEffect() 
	{
		
	}
    /// <summary>
    /// Rebuilds the column of condition icons from scratch: old icons are detached and the list
    /// cleared. Restriction icons go first, each counted in mod, then one icon per crewman
    /// condition that has a sprite. Each row sits 10 units below the previous one.
    /// </summary>
    public void displayConditions()
    {
        foreach (CRInfoObject d in conditions)
        {
            d.RemoveAllChildren();
            d.RemoveFromContainer();
        }

        conditions.Clear();

        mod = 0;

        if (!crewman.canEquipGuns)
        {
            CRInfoObject condition = new CRInfoObject();
            condition.setSprite("10x10grey");
            condition.AddChild(new FSprite("noicon"));
            // The column is placed from legsRect. For an outline 80 tall at y 8, legsRect().y is
            // -12 and half its height is 10, so row 0 sits at -12 + 10 + 66 = 64 and row 1 at 54.
            condition.x = ((this.legsRect().x - this.legsRect().width / 4) + 8);
            condition.y = ((this.legsRect().y + this.legsRect().height / 2) + 66 - (mod*10));
            AddChild(condition);
            condition.sortZ = 100;
            condition.hoverInfo = "Can't use guns";
            this.conditions.Add(condition);
            mod++;
        }
        if (!crewman.canEquipArmor)
        {
            CRInfoObject condition = new CRInfoObject();
            condition.setSprite("10x10grey");
            condition.AddChild(new FSprite("noicon"));
            condition.x = ((this.legsRect().x - this.legsRect().width / 4) + 8);
            condition.y = ((this.legsRect().y + this.legsRect().height / 2) + 66 - (mod * 10));
            AddChild(condition);
            condition.sortZ = 100;
            condition.hoverInfo = "Can't use armor";
            this.conditions.Add(condition);
            mod++;
        }

        if (crewman.noStationUse)
        {
            CRInfoObject condition = new CRInfoObject();
            condition.setSprite("10x10grey");
            condition.AddChild(new FSprite("noicon"));
            condition.x = ((this.legsRect().x - this.legsRect().width / 4) + 8);
            condition.y = ((this.legsRect().y + this.legsRect().height / 2) + 66 - (mod * 10));
            AddChild(condition);
            condition.sortZ = 100;
            condition.hoverInfo = "Can't use ship stations";
            this.conditions.Add(condition);
            mod++;
        }

        if (crewman != null && crewman.conditions.Count > 0)
        {

            for (int x = 0; x < crewman.conditions.Count; x++)
            {
                // A condition with no sprite is skipped, but x still advances, so it leaves an
                // empty row in the column.
                if (crewman.conditions[x].getSpriteString() != string.Empty)
                {
                    CRInfoObject condition = new CRInfoObject();
                    condition.setSprite("10x10grey");
                    condition.AddChild(new FSprite(crewman.conditions[x].getSpriteString()));
                    condition.x = ((this.legsRect().x - this.legsRect().width / 4) + 8);
                    // Rows continue after the restriction icons: with two restrictions, the first
                    // condition lands at row 2.
                    condition.y = ((this.legsRect().y + this.legsRect().height/2) + 66 - ((x + mod) * 10));
                    AddChild(condition);
                    condition.sortZ = 100;
                    condition.hoverInfo = crewman.conditions[x].name;
                    this.conditions.Add(condition);
                }
            }
        }
    }

    /// <summary>
    /// Per-frame handler. The order matters. Hover checks and name trimming always run. An open
    /// name field takes over all input and returns. Only without one does the code handle the name
    /// hover and click, the H key, the text box, dragging, the crew arrows and the condition icons.
    /// </summary>
    public void update()
    {
        if (this.gunSprite != null)
        {
            HoverInfoManager.checkIfHovering(this.gunSprite);
        }

        if (crewman.items.Count > 0)
        {
            HoverInfoManager.checkIfHovering(crewman.items[0]);
        }
        // Keeps only the first 22 characters. A 25-character name loses its last 3, and the
        // shorter text stays in the label until displayy or a rename sets it again.
        if (NameLabel.text.Length > 22)
        {
            string newname = string.Empty;


            for (int x = 0; x < 22; x++)
            {
                newname += NameLabel.text[x];
            }
            NameLabel.text = newname;
        }
        // Rename mode. A click outside the panel or the Escape key closes the field without saving
        // it. A first name already saved by an earlier Enter stays saved.
        if (textWriter != null)
        {
            if (Input.GetMouseButtonUp(0))
            {
                if (!boundingBox().Contains(this.container.GetLocalMousePosition()))
                {
                    this.textWriter.RemoveAllChildren();
                    textWriter.RemoveFromContainer();
                    textWriter = null;
                    nameLevel = 0;

                    return;
                }
            }
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                textWriter.RemoveAllChildren();
                textWriter.RemoveFromContainer();
                textWriter = null;
                nameLevel = 0;

                return;
            }
            this.textWriter.Update();
            // Enter is accepted from the keypad, from Return, or by the input name "enter".
            if (Input.GetKeyUp(KeyCode.KeypadEnter) || Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp("enter"))
            {
                this.nameLevel++;
                if (nameLevel == 2)
                {
                    // The sound plays only when the text differs from the current first name, but
                    // the name is assigned either way.
                    if (crewman.firstName != this.textWriter.GetString())
                    {
                        CRSoundManager.playSoundEffect("courseset");
                    }
                    crewman.firstName = this.textWriter.GetString();
                    NameLabel.text = crewman.firstName + " " + crewman.lastName;
                    crewman.hoverInfo = NameLabel.text;

                    // The last-name field replaces the first-name field at the same position,
                    // pre-filled with the current last name.
                    Vector2 pos = this.textWriter.GetPosition();

                    this.textWriter.RemoveAllChildren();
                    this.textWriter.RemoveFromContainer();
                    this.textWriter = new CRTextInput(20, FLabelAlignment.Left, HexToColor(DBcyan()), "Last Name", Color.white);
                    this.textWriter.SetPosition(pos);
                    AddChild(textWriter);
                    this.textWriter.SetString(crewman.lastName);
                    textWriter.sortZ = 20;
                    return;
                }
                else if (nameLevel > 2)
                {
                    if (crewman.lastName != this.textWriter.GetString())
                    {
                        CRSoundManager.playSoundEffect("courseset");
                    }
                    crewman.lastName = this.textWriter.GetString();
                    NameLabel.text = crewman.firstName + " " + crewman.lastName;
                    crewman.hoverInfo = NameLabel.text;

                    this.textWriter.RemoveAllChildren();
                    this.textWriter.RemoveFromContainer();
                    textWriter = null;
                    nameLevel = 0;
                    return;
                }
            }
            // Keeps the rest of update, including arrows and dragging, from running while a name
            // field is open.
            return;
        }

        // Hovering over the name turns it lime. The colour check makes the hover sound play once
        // on entry, not every frame. A click opens the first-name field at the label's position
        // and sets nameLevel to 1.
        if (this.getClickBoxForLabel(this.NameLabel).Contains(this.NameLabel.container.GetLocalMousePosition()))
        {
            if (this.NameLabel.color != HexToColor(DBlime()))
            {
                this.NameLabel.color = HexToColor(DBlime());
                CRSoundManager.playSoundEffect("hoveroption");
            }
            MouseManager.TypeCursor();

            if (Input.GetMouseButtonUp(0))
            {
                this.textWriter = new CRTextInput(20, FLabelAlignment.Left, HexToColor(DBcyan()), "First Name", Color.white);
                // The input is moved right by half its own width, so its left edge lines up with
                // the left-aligned name label.
                textWriter.x = this.NameLabel.x + this.textWriter.width / 2 - 2;
                textWriter.y = NameLabel.y + 1;
                textWriter.sortZ = 20;
                textWriter.SetString(crewman.firstName);
                this.nameLevel = 1;
                AddChild(textWriter);
            }
        }
        else
        {
            if (this.NameLabel.color != Color.white)
            {
                this.NameLabel.color = (Color.white);
            }
        }

        // Fires on every frame the H key is held, not once per press.
        if (Input.GetKey(KeyCode.H))
        {
            CallHealEffect();
            
        }

        this.textbox.update();
        this.mouseEvents();

        // The arrows only change currentIndex and mark the left click as used. Showing the new
        // crewman is left to whoever reads currentIndex and calls displayy.
        if (Input.GetMouseButtonUp(0))
        {
            if (rightBTN.Clicked())
            {
                currentIndex++;
                MouseManager.registerLeftUsed();
            }
            else if (leftBTN.Clicked())
            {
                currentIndex--;
                MouseManager.registerLeftUsed();
            }
        }

        // Rebuilds the icons when the crewman's condition count no longer equals the icon count
        // plus mod. Each icon then gets a hover check while the mouse is over it.
        if (crewman != null)
        {
            if (crewman.conditions.Count != conditions.Count + mod)
            {
                displayConditions();
            }
            if (this.conditions.Count > 0)
            {
                for (int x = 0; x < this.conditions.Count; x++)
                {
                    if (this.conditions[x].boundingBox().Contains(this.conditions[x].container.GetLocalMousePosition()))
                    {
                        HoverInfoManager.checkIfHovering(this.conditions[x]);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Drops the reference to the held item and clears the flag but leaves the item where it is on
    /// screen. selectedIndex is not reset.
    /// </summary>
    public void ClearGrabbedItemFromSameSpot()
    {
        grabbedAnItem = false;
        this.grabbedItem.Clear();
    }
    /// <summary>
    /// Removes the held item from the screen but keeps it in grabbedItem, so getGrabbedItem still
    /// returns it. selectedIndex is not reset.
    /// </summary>
    public void clearGrabbedItem()
    {
        if (grabbedItem.Count > 0)
        {
            this.getGrabbedItem().RemoveAllChildren();
            this.getGrabbedItem().RemoveFromContainer();
        }
        this.grabbedAnItem = false;
    }

    /// <summary>
    /// v is the mouse in panel coordinates, used for hit tests against the panel's rectangles. The
    /// grabbed item is added to the panel's container and positioned from container coordinates, so
    /// it can be dragged outside the panel.
    /// </summary>
    private void mouseEvents()
    {
        Vector2 v = this.GetLocalMousePosition();

        // While the button is held and something is selected, the held item follows the mouse each
        // frame.
        if (Input.GetMouseButton(0))
        {
            if (selectedIndex != 9999)
            {
                if (grabbedItem.Count > 0)
                {
                    Vector2 vv = this.container.GetLocalMousePosition();
                    this.grabbedItem[0].x = vv.x;
                    this.grabbedItem[0].y = vv.y;
                }
            }
        }
        // A new press with nothing selected tries helmet, chest, legs, gun and carried item in
        // that order, and the first hit wins. A crewman whose race is "n/a" can't have anything
        // taken.
        if(Input.GetMouseButtonDown(0))
        {
            if (selectedIndex == 9999)
            {
                if (crewman.race != "n/a")
                {
					Vector2 vv = this.container.GetLocalMousePosition();
                    if (helmetRect().Contains(v) && crewman.headpeice != null && crewman.headpeice.isEquipped)
                    {
                        // The worn piece stays on the crewman. A fresh copy is made, and its
                        // modifier records wear as original minus current armor: a helmet at 6 of
                        // 10 gives a modifier of 4.
                        CRInventoryItem item = MasterItemGenerator.GenerateInventoryItemByString(crewman.headpeice.getINventoryItemString());
                        item.alterItemModifier(crewman.headpeice.armorValueOrig - crewman.headpeice.armorValue);
                        this.grabbedItem.Clear();
                        grabbedItem.Add(item);
                        this.grabbedItem[0].x = vv.x;
                        this.grabbedItem[0].y = vv.y;
                        container.AddChild(item);
                        item.sortZ = 11;
                        // The overlay at the chosen index is hidden rather than removed, so
                        // returnItemToStatus can show it again if the drag is cancelled.
                        selectedIndex = 0;


                        this.equipImages[selectedIndex].isVisible = false;
                        // Marks the item as coming from this panel; checkForItemGrab sets the same
                        // value.
                        item.cargoPodIndex = 2;
                        this.grabbedAnItem = true;

                        // With modifier 4 and an original stat of 10, the copy gets the "damaged"
                        // badge; a modifier of 10 or more would give "broken".
                        giveItemDamageSprite(item);
                    }
                    else if (chestRect().Contains(v) && crewman.chestpeice != null && crewman.chestpeice.isEquipped)
                    {
                        CRInventoryItem item = MasterItemGenerator.GenerateInventoryItemByString(crewman.chestpeice.getINventoryItemString());
                        item.alterItemModifier(crewman.chestpeice.armorValueOrig - crewman.chestpeice.armorValue);
                        this.grabbedItem.Clear();
                        grabbedItem.Add(item);
                        this.grabbedItem[0].x = vv.x;
                        this.grabbedItem[0].y = vv.y;
                        container.AddChild(item);
                        item.sortZ = 11;
                        selectedIndex = 1;

                        this.equipImages[selectedIndex].isVisible = false;
                        item.cargoPodIndex = 2;
                        this.grabbedAnItem = true;

                        giveItemDamageSprite(item);
                    }
                    else if (legsRect().Contains(v) && crewman.leggings != null && crewman.leggings.isEquipped)
                    {
                        CRInventoryItem item = MasterItemGenerator.GenerateInventoryItemByString(crewman.leggings.getINventoryItemString());
                        item.alterItemModifier(crewman.leggings.armorValueOrig - crewman.leggings.armorValue);
                        this.grabbedItem.Clear();
                        grabbedItem.Add(item);
                        this.grabbedItem[0].x = vv.x;
                        this.grabbedItem[0].y = vv.y;
                        container.AddChild(item);
                        item.sortZ = 11;
                        selectedIndex = 2;
                        

                        this.equipImages[selectedIndex].isVisible = false;
                        item.cargoPodIndex = 2;
                        this.grabbedAnItem = true;
                        giveItemDamageSprite(item);
                    }
                    else if (gunSprite.boundingBox().Contains(v))
                    {
                        if (crewman.getGun() != null)
                        {
                            // The unarmed placeholder and guns flagged cantRemove can't be picked
                            // up. The copy's modifier is the ammo used, so 3 of 12 left gives 9.
                            if (crewman.getGun().name != "unarmed" && crewman.getGun().cantRemove == false)
                            {
                                CRInventoryItem item = MasterItemGenerator.GenerateInventoryItemByString("inventory_" + crewman.getGun().saveString);
                                item.alterItemModifier(crewman.getGun().maxAmmo - crewman.getGun().currentAmmo);
                                this.grabbedItem.Clear();
                                grabbedItem.Add(item);
                                this.grabbedItem[0].x = vv.x;
                                this.grabbedItem[0].y = vv.y;
                                container.AddChild(item);
                                item.sortZ = 11;
                                selectedIndex = 3;
                                this.gunSprite.isVisible = false;
                                item.cargoPodIndex = 2;
                                this.grabbedAnItem = true;
                            }
                        }
                    }
                    else if (this.crewman.items.Count > 0)
                    {
                        // The carried item itself is moved into the container, not a copy.
                        // returnItemToStatus uses that identity to recognise it.
                        if (crewman.items[0].boundingBox().Contains(v))
                        {
                            CRInventoryItem item = crewman.items[0];

                            this.grabbedItem.Clear();
                            grabbedItem.Add(item);
                            this.grabbedItem[0].x = vv.x;
                            this.grabbedItem[0].y = vv.y;
                            container.AddChild(item);
                            item.sortZ = 11;
                            selectedIndex = 4;

                            item.cargoPodIndex = 2;
                            this.grabbedAnItem = true;
                        }
                    }
					// Shows a bling effect near the held item's corner and the item's name and
					// details in the file text alert.
					if(grabbedAnItem)
					{
						if(getGrabbedItem() != null)
						{
							FXObject fx = new FXObject();
							fx.callBling();
							fx.x += (getGrabbedItem().width/2) - 4;
							fx.y = (getGrabbedItem().height/2)-4;
							getGrabbedItem().AddChild(fx);
							SpecialFX.runSpecialEffect(fx);

                            List<string> textString = new List<string>();
                            textString.Add(this.getGrabbedItem().itemName);
                            textString.Add(this.getGrabbedItem().detailString);

                            TextAlertManager.NewFileString(textString);
						}
					}
                    
                }
            }
        }
    }

    /// <summary>
    /// Adds a badge only when the item has wear. A modifier at or above originalItemStat means
    /// "broken"; anything between 0 and that means "damaged". The badge is set in 2 units from the
    /// item's upper-right corner.
    /// </summary>
    private void giveItemDamageSprite(CRInventoryItem item)
    {
        if (item.getItemModifier() > 0)
        {
            if (item.getItemModifier() >= item.originalItemStat)
            {
                FSprite sprite = new FSprite("broken");
                sprite.y = item.height/2 - sprite.height/2 - 2;
                sprite.x = item.width/2 - sprite.width/2 - 2;
                item.AddChild(sprite);
            }
            else
            {
                FSprite sprite = new FSprite("damaged");
                sprite.y = item.height / 2 - sprite.height / 2 - 2;
                sprite.x = item.width / 2 - sprite.width / 2 - 2;
                item.AddChild(sprite);
            }
        }
    }
    /// <summary>
    /// Returns the single held item, or null when nothing is held.
    /// </summary>
    public CRInventoryItem getGrabbedItem()
    {
        if (grabbedItem.Count > 0)
        {
            return grabbedItem[0];
        }
        return null;
    }
    /// <summary>
    /// Cancels a drag. A carried item (matched by reference) only sets swapped, and grabbedItem and
    /// selectedIndex stay as they are. Otherwise the hidden overlay or gun slot is shown again, the
    /// copy is destroyed and the state returns to nothing selected. grabbedItem must not be empty
    /// here.
    /// </summary>
    public void returnItemToStatus()
    {
		
        if (crewman.items.Count > 0)
        {
            if (crewman.items[0] == grabbedItem[0])
            {
                this.swapped = true;
                return;
            }
        }

        // Armor copies re-show equipImages at selectedIndex; gun copies re-show the gun slot.
        if (!grabbedItem[0].isPlayerGun)
        {
            this.equipImages[selectedIndex].isVisible = true;
        }
        else
        {
            this.gunSprite.isVisible = true;
        }

		grabbedItem[0].RemoveFromContainer();
		grabbedItem[0].RemoveAllChildren();
		
        grabbedItem.Clear();
        this.selectedIndex = 9999;

        this.grabbedAnItem = false;

    }
    /// <summary>
    /// Applies a dropped item to the crewman. A slot of 999 makes it the carried item. Armor and
    /// guns replace what is worn, keeping a copy of the old piece in hasSwappedItem. Healing items
    /// can also heal nearby crew. The dropped item's stack is then reduced by one.
    /// </summary>
    public void equipItem(CRInventoryItem item)
    {
        CRInventoryItem returnedItem = null;

        FContainer swappy = item.container;
        int invslot = item.inventorySlot;
        int cargoIndex = item.cargoPodIndex;
        float currentArmor = 0;
        float maxArmor = 0;

		// Slot 999 is set by checkEquipGrabbedItem when the item lands on itemSpot. If the item is
		// already the carried item it is reused; otherwise a new copy is built from its save name.
		// The list is cleared first, so the crewman carries exactly one item.
		if (item.inventorySlot == 999)
		{
			CRInventoryItem temp = null;
			if(crewman.items.Count > 0)
			{
				if(crewman.items[0] == item)
				{
					temp = item;
				}
				else
				{
                    temp = MasterItemGenerator.GenerateInventoryItemByString(item.saveName);
				}
			}
			else
			{
				temp = MasterItemGenerator.GenerateInventoryItemByString(item.saveName);
			}
			crewman.items.Clear();
			temp.inventorySlot = 999;
			crewman.addItemToInventory(temp);
		}

        if (item.getIsArmor() && item.inventorySlot != 999)
        {
			
            // The new armor's current value is its original value minus the item's wear: original
            // 10 with modifier 3 gives 7.
            CrewArmor armor = MasterItemGenerator.generateArmorByString(item.stringForItem(), (int)item.getItemModifier());
            armor.armorValue = armor.armorValueOrig - (int)item.getItemModifier();
            FSprite increasedProtection = new FSprite(armor.getStatusImageString());


            increasedProtection.x = characterOutline.x;
            increasedProtection.y = characterOutline.y;
            this.AddChild(increasedProtection);
            // The old piece's current and maximum values are read before the swap, because the
            // swap replaces the reference they are read from.
            if (armor.isHead)
            {
                if (crewman.headpeice != null)
                {
                    returnedItem = MasterItemGenerator.GenerateInventoryItemByString(crewman.headpeice.getINventoryItemString());
                    currentArmor = crewman.headpeice.armorValue;
                    maxArmor = crewman.headpeice.armorValueOrig;
                }
                crewman.swapHelmet(armor);
            }
            else if (armor.isTorso)
            {
                if (crewman.chestpeice != null)
                {
                    returnedItem = MasterItemGenerator.GenerateInventoryItemByString(crewman.chestpeice.getINventoryItemString());
                    currentArmor = crewman.chestpeice.armorValue;
                    maxArmor = crewman.chestpeice.armorValueOrig;
                }
                crewman.swapChestpeice(armor);
            }
            else if (armor.isLegs)
            {
                if (crewman.leggings != null)
                {
                    returnedItem = MasterItemGenerator.GenerateInventoryItemByString(crewman.leggings.getINventoryItemString());
                    currentArmor = crewman.leggings.armorValue;
                    maxArmor = crewman.leggings.armorValueOrig;
                }
                crewman.swapLeggings(armor);
            }
            item.RemoveFromContainer();
            item.RemoveAllChildren();
        }
        else if (item.isPlayerGun && item.inventorySlot != 999)
        {
			
            // The unarmed placeholder gives nothing back, so returnedItem stays null and no copy
            // is handed back.
            if (crewman.getGun() != null)
            {
                if (crewman.getGun().name != "unarmed")
                {
                    returnedItem = MasterItemGenerator.GenerateInventoryItemByString("inventory_" + crewman.getGun().saveString);
                    currentArmor = crewman.getGun().currentAmmo;
                    maxArmor = crewman.getGun().maxAmmo;
                }
            }
            PlayerGun gun = MasterItemGenerator.generatePlayerGunByInt(item.stringForItem());

            // Ammo is the gun's maximum minus the used ammo stored as the item's modifier.
            gun.currentAmmo = gun.maxAmmo - item.getItemModifier();
            crewman.swapGun(gun);


            item.RemoveFromContainer();
            item.RemoveAllChildren();
            this.swapped = true;
        }

        // Runs for every kind of drop, including carried items and healing items.
        item.updateStacks(-1);

        // The displaced piece's copy gets wear equal to maximum minus current: a chest at 4 of 10
        // gets modifier 6. It takes the dropped item's inventory slot and cargo pod, so it lands
        // where the new item came from. The damage badge is only added on a planet.
        if (returnedItem != null)
        {
            this.hasSwappedItem = returnedItem;
            this.hasSwappedItem.alterItemModifier(maxArmor - currentArmor);
            this.hasSwappedItem.inventorySlot = invslot;
            this.hasSwappedItem.cargoPodIndex = cargoIndex;
            item.originalItemStat = maxArmor;

            if (CrewmenManager.onPlanet)
            {
                giveItemDamageSprite(hasSwappedItem);
            }
        }
        swapped = true;

        // A medic heals every crewman in the same container within 64 units of itself, itself
        // included at distance 0, by half the item's healAmount. The floating text shows the gain
        // actually measured after setHealth, and the effects run only when that gain is positive.
        if (item.heals && item.inventorySlot != 999)
        {
            if(crewman.IsMedic())
            {
                foreach (Crewmen c in CrewmenManager.getAllCrewmen())
                {
                    if (c.container == crewman.container && Vector2.Distance(c.GetPosition(), crewman.GetPosition()) <= 64)
                    {
                        // healAmount of 30 gives 15 to each crewman in range.
                        float healthAmmo = (item.healAmount / 2);
                        float hp = c.getHealth();
                        c.setHealth(c.getHealth() + healthAmmo);
                        if (c.getHealth() - hp > 0)
                        {
                            TextFX newTextFX = new TextFX("+" + (c.getHealth() - hp) + "hp", Vector2.zero, Color.green);
                            c.AddChild(newTextFX);
                            SpecialFX.runTextEffect(newTextFX);

                            FXObject fx = new FXObject();
                            fx.callHealEffect();
                            c.AddChild(fx);
                            SpecialFX.runSpecialEffect(fx);
                        }
                        crewman.pingHealth();
                    }
                }
            }
            swapped = true;
            // This meter adds GetExtraHP, which the reading in displayy does not.
            this.healthMeter.text = "Health: " + (int)Mathf.Floor(this.crewman.getHealth() + crewman.GetExtraHP());
            crewman.pingHealth();
            this.CallHealEffect();

            if(crewman.offScreenEmote != null)
            {
                crewman.offScreenEmote.showHeal();
            }
            // The item is taken off screen once its stack drops below one.
            if(item.numberInStack < 1)
            {
                item.RemoveFromContainer();
                item.RemoveAllChildren();
            }
        }
    }
    /// <summary>
    /// Finishes taking the selected thing away from the crewman after a drag. It removes the
    /// overlay or resets the gun slot, clears the held list, then clears the crewman's matching
    /// piece, gun or carried item. Something must be selected: with 9999 the first branch would
    /// index past the end of equipImages.
    /// </summary>
    public void tookItemFromStatus()
    {
        if (this.selectedIndex != 3 && selectedIndex != 4)
        {
            equipImages[selectedIndex].RemoveFromContainer();
        }
        else if (selectedIndex == 3)
        {
            if (!CrewmenManager.onPlanet)
            {
                gunSprite.setElement(Futile.atlasManager.GetElementWithName("SPACEgunSlot"));
            }
            else
            {
                gunSprite.setElement(Futile.atlasManager.GetElementWithName("gunSlot"));
            }
        }
        else if (selectedIndex == 4)
        {
            this.crewman.items.Clear();
        }

        this.grabbedItem.Clear();

        // Index 0 is the helmet, matching mouseEvents. If the helmet hid the hair or accessory,
        // that is made visible again before the helmet is removed.
        if (selectedIndex == 0)
        {
            if (crewman.headpeice.obscuresHair && crewman.hairOrAccessory != null)
            {
                crewman.hairOrAccessory.isVisible = true;
            }
            crewman.headpeice.RemoveAllChildren();
            if (crewman.headpeice != null)
            {
                crewman.headpeice.RemoveFromContainer();
            }
            crewman.headpeice = null;
        }
        else if (selectedIndex == 1)
        {
            crewman.chestpeice.RemoveAllChildren();
            if (crewman.chestpeice != null)
            {
                crewman.chestpeice.RemoveFromContainer();
            }
            crewman.chestpeice = null;
        }
        if (selectedIndex == 2)
        {
            crewman.leggings.RemoveAllChildren();
            if (crewman.leggings != null)
            {
                crewman.leggings.RemoveFromContainer();
            }
            crewman.leggings = null;
        }
        // The gun sprite is detached and removeGun then clears the gun from the crewman.
        if (selectedIndex == 3)
        {
            crewman.getGun().RemoveFromContainer();
            crewman.removeGun();
        }
        // Along with the carried item, the condition named "item" is removed.
        if (selectedIndex == 4)
        {
            crewman.items.Clear();
            crewman.RemoveConditionByName("item");
        }
        selectedIndex = 9999;
        this.grabbedAnItem = false;

    }

    /// <summary>
    /// Decides whether a dropped item is accepted. Guns are refused while the crewman has krill, as
    /// are crewmen with race "n/a", space-only items, upgrades and restricted crewmen. An item over
    /// itemSpot becomes the carried item if the crewman has none. Otherwise armor or a gun must be
    /// over the panel, and a healing item over the outline.
    /// </summary>
    public bool checkEquipGrabbedItem(CRInventoryItem item)
    {
        if (item.isPlayerGun)
        {
            if (crewman.krill != null)
            {
                return false;
            }
        }

        if (crewman.race == "n/a")
        {
            return false;
        }
        if (item.isSpaceOnly())
        {
            return false;
        }

        // Upgrades are always refused. The hint about the augments display appears only when the
        // mouse is over this panel.
        if (item.isUpgrade)
        {
            if (boundingBox().Contains(this.container.GetLocalMousePosition()))
            {
                TextAlertManager.newTraitAlert("You must drag this to your augments display");
            }

            return false;
        }

        bool check = false;

        if (item.isPlayerGun && !crewman.canEquipGuns)
        {
            return(false);
        }
        if(item.getIsArmor() && !crewman.canEquipArmor)
        {
            return(false);
        }

        Vector2 mousePos = this.container.GetLocalMousePosition();
        // itemSpot is in panel coordinates and is converted into the item's container space so it
        // can be tested against the item's bounding box.
        Vector2 localPos = LocalToOther(this.itemSpot, item.container);
        if (item.boundingBox().Contains(localPos))
        {
            if (crewman.items.Count <= 0)
            {
                // 999 marks the drop as "make this the carried item" for equipItem.
                item.inventorySlot = 999;
                return true;
            }
        }

        if (boundingBox().Contains(mousePos) && item.getIsArmor())
        {
            check = true;
        }
        else if (boundingBox().Contains(mousePos) && item.isPlayerGun)
        {
            if (crewman.getGun() == null || crewman.getGun() != null)
            {
				if (boundingBox().Contains(mousePos))
				{
					check = true;
				}
            }
        }
        else if (item.heals)
        {
            // A healing item dropped over the panel but outside the outline is refused outright.
            if (StatusScreenRect().Contains(this.GetLocalMousePosition()))
            {
                check = true;
            }
            else
            {
                return false;
            }
        }

        if (check)
        {
            // Healing is applied here, with the full healAmount to this crewman. equipItem only
            // adds the medic's half-amount heal for crew in range.
            if (item.heals)
            {
                check = true;
                crewman.setHealth(crewman.getHealth() + item.healAmount);
                FXObject heal = new FXObject();
                heal.callHealEffectINVSTATUS();
                AddChild(heal);
                heal.x = characterOutline.x;
                heal.y = characterOutline.y;
                SpecialFX.runSpecialEffect(heal);
                return true;
            }
            else if (item.getIsArmor())
            {
                // Armor is accepted only if it is flagged as a chest, leggings or head piece.
                check = false;
                if (item.isChestPeice)
                {
                    check = true;
                }
                else if (item.isLeggings)
                {
                    check = true;
                }
                else if (item.isHeadPeice)
                {
                    check = true;
                }
            }
            else if (item.isPlayerGun)
            {
                check = true;
            }
        }

        if (check)
        {
            // An accepted item that is the carried item of the crewman at currentIndex is tagged
            // with slot 500.
            if (CrewmenManager.getCrewmanByIndex(currentIndex).items.Count > 0)
            {
                if (item == CrewmenManager.getCrewmanByIndex(currentIndex).items[0])
                {
                    item.inventorySlot = 500;
                }
            }
        }

        return check;
    }
    /// <summary>
    /// Image slots here are 0 for helmet, 1 for chest and 2 for legs. Hover text, armor and slot flags are written to
    /// swapped indexes (legs into 0, helmet into 2), which matches the layout used by
    /// equipItemToStatus() and CheckForHoverInfo().
    /// </summary>
    public void updateEquipment(Crewmen crewman)
    {
        // slots is cleared through 2 - x, so over the three passes every flag is reset once. Each
        // pass removes the old overlay or creates a missing one before any new sprite is set.
        for (int x = 0; x < 3; x++)
        {
            slots[2 - x] = false;
            if (equipImages[x] != null)
            {
                equipImages[x].RemoveAllChildren();
                this.RemoveChild(equipImages[x]);
            }
            else
            {
                equipImages[x] = new CRInfoObject();
            }

            string img = string.Empty;

            if (x == 2)
            {
                if (crewman.leggings != null)
                {
                    if (crewman.leggings.isEquipped)
                    {
                        img = crewman.leggings.getStatusImageString();
                        this.slots[0] = true;
                        this.armor[0] = crewman.leggings;
                        this.equipImages[0].hoverInfo = crewman.leggings.name;
                    }
                }
                
            }
            else if (x == 1)
            {
                if (crewman.chestpeice != null)
                {
                    if (crewman.chestpeice.isEquipped)
                    {
                        img = crewman.chestpeice.getStatusImageString();
                        this.slots[x] = true;
                        this.armor[x] = crewman.chestpeice;
                        this.equipImages[1].hoverInfo = crewman.chestpeice.name;
                    }
                }
                
            }
            else if (x == 0)
            {
                if (crewman.headpeice != null)
                {
                    if (crewman.headpeice.isEquipped)
                    {
                        img = crewman.headpeice.getStatusImageString();
                        this.slots[2] = true;
                        this.armor[2] = crewman.headpeice;

                        // On the helmet pass, index 2 may not have been created yet in this call,
                        // so it is made here before its hover text is written.
                        if (equipImages[2] == null)
                        {
                            equipImages[2] = new CRInfoObject();
                        }
                        this.equipImages[2].hoverInfo = crewman.headpeice.name;
                    }
                }
                
            }
            // An empty image means nothing is worn there; the removed overlay is then not added
            // back.
            if (img != string.Empty)
            {
                equipImages[x].setSprite(img);
                equipImages[x].x = this.characterOutline.x;
                equipImages[x].y = this.characterOutline.y;
                equipImages[x].sortZ = 2;
                this.AddChild(equipImages[x]);
                equipImages[x].isVisible = true;
            }
        }



        // Parasite overlays from the previous call are removed before the current ones are added.
        foreach (CRobject o in parasiteOverlays)
        {
            o.RemoveFromContainer();
        }
        parasiteOverlays.Clear();
        // krill and brainSlug each add a sprite on the outline at sortZ 6.
        if (crewman.krill != null)
        {
            CRobject krill = new CRobject();
            krill.setSprite("srill-statusimage");
            krill.sortZ = 6;
            parasiteOverlays.Add(krill);
            this.characterOutline.AddChild(krill);
        }
        if (crewman.brainSlug != null)
        {
            CRobject krill = new CRobject();
            krill.setSprite("brainslug-statusimage");
            krill.sortZ = 6;
            parasiteOverlays.Add(krill);
            this.characterOutline.AddChild(krill);
        }
    }
    /// <summary>
    /// Creates a new overlay for a single armor piece and stores the piece at index 2 for the head,
    /// 1 for the torso or 0 for the legs, setting the matching slot flag.
    /// </summary>
    public void equipItemToStatus(CrewArmor armors)
    {
        if (armors.isHead)
        {
            equipImages[2] = new CRInfoObject();
            equipImages[2].setSprite(armors.getStatusImageString());
            equipImages[2].hoverInfo = armors.name;
            equipImages[2].x = this.characterOutline.x;
            equipImages[2].y = this.characterOutline.y;
            this.AddChild(equipImages[2]);
            equipImages[2].sortZ = 2;
            this.slots[2] = true;
            this.armor[2] = armors;
        }
        else if (armors.isTorso)
        {
            equipImages[1] = new CRInfoObject();
            equipImages[1].setSprite(armors.getStatusImageString());
            equipImages[1].hoverInfo = armors.name;
            equipImages[1].x = this.characterOutline.x;
            equipImages[1].y = this.characterOutline.y;
            this.AddChild(equipImages[1]);
            equipImages[1].sortZ = 2;
            this.slots[1] = true;
            this.armor[1] = armors;
        }
        else if (armors.isLegs)
        {
            equipImages[0] = new CRInfoObject();
            equipImages[0].setSprite(armors.getStatusImageString());
            equipImages[0].hoverInfo = armors.name;
            equipImages[0].x = this.characterOutline.x;
            equipImages[0].y = this.characterOutline.y;
            this.AddChild(equipImages[0]);
            equipImages[0].sortZ = 2;
            this.slots[0] = true;
            this.armor[0] = armors;
        }
    }
    /// <summary>
    /// Shows all three overlays again. Each index must already hold an object, which
    /// updateEquipment makes sure of.
    /// </summary>
    public void resetImages()
    {
        for (int x = 0; x < 3; x++)
        {
            this.equipImages[x].isVisible = true;
        }
    }
    /// <summary>
    /// Lights the body zone that a dragged item fits. Healing items light head, torso and legs
    /// together; guns light the gun slot. CheckForHoverInfo fades these back out when the mouse is
    /// elsewhere.
    /// </summary>
    public void HightlightFromItem(CRInventoryItem i)
    {
        if (i.isChestPeice)
        {
            this.torsohighlight.alpha = 1;
        }
        else if (i.isLeggings)
        {
            this.legshighlight.alpha = 1;
        }
        else if (i.isHeadPeice)
        {
            this.headhighlight.alpha = 1;
        }

        if (i.heals)
        {
            headhighlight.alpha = 1;
            legshighlight.alpha = 1;
            torsohighlight.alpha = 1;
        }
        else if (i.isPlayerGun)
        {
            gunhighlight.alpha = 1;
        }
    }
    /// <summary>
    /// For each zone under the mouse, this makes sure an overlay exists for the worn piece, running
    /// the hover check, setting the grab cursor and setting the highlight to full. Zones not under
    /// the mouse fade by 0.1 times modspeed times deltaTime per call; when that product of the last
    /// two is 1, full alpha is gone after ten calls.
    /// </summary>
    public void CheckForHoverInfo()
    {
        if (crewman == null)
        {
            return;
        }
        if (slots == null)
        {
            return;
        }
        Vector2 mousePos = this.GetLocalMousePosition();

        if (legsRect().Contains(mousePos) && crewman != null && crewman.leggings != null)
        {
            // A missing or blank overlay is rebuilt from the worn piece and stored at index 0 with
            // its slot flag.
            if (equipImages[0] == null || equipImages[0].getSpriteString() == string.Empty)
            {
                equipImages[0] = new CRInfoObject();
                equipImages[0].setSprite(crewman.leggings.getStatusImageString());
                equipImages[0].hoverInfo = crewman.leggings.name;
                equipImages[0].x = this.characterOutline.x;
                equipImages[0].y = this.characterOutline.y;
                this.AddChild(equipImages[0]);
                equipImages[0].sortZ = 2;
                this.slots[0] = true;
                this.armor[0] = crewman.leggings;
            }
            if (equipImages[0] != null)
            {
                HoverInfoManager.checkIfHovering(equipImages[0]);
            }
			MouseManager.grabberCursor();
            if (legshighlight.alpha != 1)
            {
                legshighlight.alpha = 1;
            }
        }
        else
        {
            if (legshighlight.alpha > 0)
            {
                legshighlight.alpha -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
            }
        }
        // Unlike the legs and helmet tests, the chest also needs slots[1] to be already set.
        if (chestRect().Contains(mousePos) && this.slots[1] && crewman.chestpeice != null)
        {
            if (equipImages[1] == null || equipImages[1].getSpriteString() == string.Empty)
            {
                equipImages[1] = new CRInfoObject();
                equipImages[1].setSprite(crewman.chestpeice.getStatusImageString());
                equipImages[1].hoverInfo = crewman.chestpeice.name;
                equipImages[1].x = this.characterOutline.x;
                equipImages[1].y = this.characterOutline.y;
                this.AddChild(equipImages[1]);
                equipImages[1].sortZ = 2;
                this.slots[1] = true;
                this.armor[1] = crewman.chestpeice;
            }
            if (equipImages[1] != null)
            {
                HoverInfoManager.checkIfHovering(equipImages[1]);
            }
			MouseManager.grabberCursor();
            if (torsohighlight.alpha != 1)
            {
                torsohighlight.alpha = 1;
            }
        }
        else
        {
            if (torsohighlight.alpha > 0)
            {
                torsohighlight.alpha -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
            }
        }
        if (helmetRect().Contains(mousePos) && crewman.headpeice != null)
        {
            if (equipImages[2] == null || equipImages[2].getSpriteString() == string.Empty)
            {
                equipImages[2] = new CRInfoObject();
                equipImages[2].setSprite(crewman.headpeice.getStatusImageString());
                equipImages[2].hoverInfo = crewman.headpeice.name;
                equipImages[2].x = this.characterOutline.x;
                equipImages[2].y = this.characterOutline.y;
                this.AddChild(equipImages[2]);
                equipImages[2].sortZ = 2;
                this.slots[2] = true;
                this.armor[2] = crewman.headpeice;
            }
            if (equipImages[2] != null)
            {
                HoverInfoManager.checkIfHovering(equipImages[2]);
            }
			MouseManager.grabberCursor();
            if (headhighlight.alpha != 1)
            {
                headhighlight.alpha = 1;
            }
        }
        else
        {
            if (headhighlight.alpha > 0)
            {
                headhighlight.alpha -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
            }
        }
        // The gun highlight only needs a gun; no overlay is rebuilt for it.
        if (this.gunSprite != null && this.gunSprite.boundingBox().Contains(mousePos) && crewman != null && crewman.getGun() != null)
        {
			MouseManager.grabberCursor();
			if (gunhighlight.alpha != 1)
			{
				gunhighlight.alpha = 1;
			}
        }
        else
        {
			if (gunhighlight.alpha > 0)
			{
				gunhighlight.alpha -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
			}
        }
    }

    /// <summary>
    /// Another way to pick up equipment, reading only the slots and armor arrays. Priority is head,
    /// chest, legs, then gun. The matching overlay or gun slot is hidden, and a fresh copy is
    /// returned with inventorySlot set to the zone's index: 2, 1, 0 or 3. Null is returned when
    /// nothing matches.
    /// </summary>
    public CRInventoryItem checkForItemGrab()
    {
        Vector2 mousePos = this.GetLocalMousePosition();
        CRInventoryItem item = null;
        if (helmetRect().Contains(mousePos) && slots[2])
        {
            equipImages[2].isVisible = false;
            // Armor copies get no modifier here; only the gun copy records ammo used.
            item = MasterItemGenerator.GenerateInventoryItemByString(armor[2].getINventoryItemString());
            item.inventorySlot = 2;
        }
        else if (chestRect().Contains(mousePos) && slots[1])
        {
            equipImages[1].isVisible = false;
            item = MasterItemGenerator.GenerateInventoryItemByString(armor[1].getINventoryItemString());
            item.inventorySlot = 1;
        }
        else if (legsRect().Contains(mousePos) && slots[0])
        {
            equipImages[0].isVisible = false;
            item = MasterItemGenerator.GenerateInventoryItemByString(armor[0].getINventoryItemString());
            item.inventorySlot = 0;
        }
        else if (gunSprite.boundingBox().Contains(mousePos))
        {
            if (crewman.getGun() != null)
            {
                gunSprite.isVisible = false;
                item = MasterItemGenerator.GenerateInventoryItemByString("inventory_" + crewman.getGun().saveString);
                item.alterItemModifier(crewman.getGun().maxAmmo - crewman.getGun().currentAmmo);
                item.inventorySlot = 3;
            }

        }

        if (item != null)
            item.cargoPodIndex = 2;

        return item;
    }
    /// <summary>
    /// Frees slot 0, 1 or 2 by detaching its overlay and the stored piece, or for 3 sets the gun
    /// slot to the "gunSlot" sprite. It then makes every overlay visible through resetImages.
    /// </summary>
    public void removeItemAtSlot(int i)
    {
      
        if (i == 0)
        {
            equipImages[0].RemoveAllChildren();
            equipImages[0].RemoveFromContainer();
            slots[0] = false;
            armor[0].RemoveFromContainer();
        }

        if (i == 1)
        {
            equipImages[1].RemoveAllChildren();
            equipImages[1].RemoveFromContainer();
            slots[1] = false;
            armor[1].RemoveFromContainer();
        }

        if (i == 2)
        {
            equipImages[2].RemoveAllChildren();
            equipImages[2].RemoveFromContainer();
            slots[2] = false;
            armor[2].RemoveFromContainer();
        }
        else if (i == 3)
        {
            gunSprite.setElement(Futile.atlasManager.GetElementWithName("gunSlot"));
        }

        this.resetImages();
    }

    /// <summary>
    /// True when the slot flag is false. slot must be 0, 1 or 2.
    /// </summary>
    public bool checkIfSlotIsAvailabie(int slot)
    {
        bool check = true;

        if (slots[slot])
        {
            check = false;
        }

        return check;
    }
    /// <summary>
    /// Covers the whole outline, taking the outline's position as its centre.
    /// </summary>
    public Rect StatusScreenRect()
    {
        Rect r = new Rect(characterOutline.x - characterOutline.width / 2, characterOutline.y - characterOutline.height / 2, characterOutline.width, characterOutline.height);

        return r;
    }

    /// <summary>
    /// Inset 10 units on each side and spanning the top quarter of the outline. For an outline 60
    /// by 80 centred at (0, 0), this is x -20 to 20 and y 20 to 40.
    /// </summary>
    public Rect helmetRect()
    {
        Rect r = new Rect(characterOutline.x - characterOutline.width / 2 + 10, characterOutline.y + characterOutline.height / 4, characterOutline.width - 20, characterOutline.height/4);

        return r;
    }
    /// <summary>
    /// Starts an eighth of the height below the centre, raised by 15. For an 80-tall outline at y 0
    /// it spans y 5 to 25, which overlaps the helmet band from 20 to 25. There mouseEvents and
    /// checkForItemGrab pick the helmet because they test it first.
    /// </summary>
    public Rect chestRect()
    {
        Rect r = new Rect(characterOutline.x - characterOutline.width / 2 + 10, characterOutline.y - characterOutline.height / 8 + 15, characterOutline.width - 20, characterOutline.height / 4);

        return r;
    }
    /// <summary>
    /// The quarter of the height just below the centre: y -20 to 0 for an 80-tall outline at y 0,
    /// with the same 10-unit side insets.
    /// </summary>
    public Rect legsRect()
    {
        Rect r;
        r = new Rect(characterOutline.x - characterOutline.width / 2 + 10, characterOutline.y - characterOutline.height / 4, characterOutline.width-20, characterOutline.height / 4);

        return r;
    }
}
