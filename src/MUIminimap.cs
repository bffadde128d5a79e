/*
 * A tactical panel that shows the visible ship's counter, name and stat bar, left and right
 * arrows, fading static overlays, and the combat field during combat. update runs each frame. It
 * advances the static effect and refreshes the stat bar. It enables the arrows only when there is
 * more than one ship, and rewrites the name label when the ship count or currentIndex changes. It
 * attaches the combat field and handles arrow clicks, which only change currentIndex. The static
 * flags pleasestatics and blink are one-shot requests that this class consumes. minimize and
 * maximize slide the panel a step per call, and fully minimizing drops the field.
 */
using System;

public class MUIminimap : MUIobject
{
    public static bool blink = false;
    public bool isMinimized;
    public bool hasData;
    private System.Collections.Generic.List<CRobject> statics;
    public static bool pleasestatics;
    private float transferspeed = 15f;
    /// <summary>
    /// Starting at 99 while prevIndex starts at 0 makes the first update write the name label.
    /// </summary>
    public int currentIndex = 99;
    private CRobject field;
    public UIArrow leftButton;
    public UIArrow rightButton;
    private FLabel shipName;
    private int shipMax;
    private int prevIndex;
    private MUIstatbar starbar;
    public CRTextInput textWriter;

    public MUIminimap()
    {
        shouldSortByZ = true;
        setSprite("tacticalUI");

        pleasestatics = false;

        this.leftButton = new UIArrow();
        this.leftButton.setSprite("muileft");
        this.rightButton = new UIArrow();
        this.rightButton.setSprite("muiright");

        this.leftButton.y = height / 2 - leftButton.height - 3f;
        this.leftButton.y -= 4f;
        this.leftButton.x = -(this.width / 2) + this.leftButton.width + 22;
        this.AddChild(leftButton);
        this.leftButton.sortZ = 5;
        this.rightButton.y = this.leftButton.y;
        this.rightButton.x = this.width / 2 - this.rightButton.width - 22;
        this.AddChild(rightButton);
        this.rightButton.sortZ = 5;



        this.shipName = new FLabel("emulogic", "0");
        this.shipName.scale = 0.5f;
        this.shipName.sortZ = 5;
        // The name label sits 4 units above the arrows. The stat bar hangs just below it.
        this.shipName.y = this.rightButton.y + 4;

        FSprite overlay = new FSprite("tacticalUOVERLAY");
        AddChild(overlay);
        overlay.sortZ = 10f;

        this.starbar = new MUIstatbar();
        this.starbar.y = this.shipName.y - 3;
        this.starbar.y -= this.starbar.height / 2;
        this.AddChild(this.starbar);
        this.AddChild(this.shipName);
        this.starbar.sortZ = 11f;

        // The overlay and stat bar were added later, so the arrows are brought forward again to
        // stay clickable and visible.
        this.leftButton.MoveToFront();
        this.rightButton.MoveToFront();
    }
    public UnityEngine.Rect getClickBoxForLabel(FLabel label)
    {
        // Estimates 6 units per character and 10 units of height, starting at label.x. A 3-letter
        // label gives an 18 by 10 box.
        UnityEngine.Rect boundingBox = new UnityEngine.Rect(label.x, label.y - 5, label.text.Length * 6, 10);
        return boundingBox;
    }
    public void Static()
    {
        if (MUIminimap.pleasestatics)
        {
            MUIminimap.pleasestatics = false;
            if (this.statics == null)
            {
                this.statics = new System.Collections.Generic.List<CRobject>();
            }
            CRobject newStatic = new CRobject();
            newStatic.sortZ = 8f;
            // The integer Random.Range excludes its upper bound, so this picks tactstatic1 to
            // tactstatic4.
            int static1 = UnityEngine.Random.Range(1, 5);
            if (static1 < 1)
            {
                static1 = 1;
            }
            else if (static1 > 4)
            {
                static1 = 4;
            }
            newStatic.setSprite("tactstatic" + static1);
            this.AddChild(newStatic);
            // This overrides the 8 set above, putting the static above the overlay (10) and stat
            // bar (11).
            newStatic.sortZ = 50;
            newStatic.MoveToFront();
            this.statics.Add(newStatic);
        }
        if (this.statics != null && this.statics.Count > 0)
        {
            for (int i = 0; i < this.statics.Count; i++)
            {
                // Each static fades at 0.1 times modspeed per second of deltaTime, scaled by frame
                // time.
                this.statics[i].alpha -= .1f * (SettingsManager.modspeed) * UnityEngine.Time.deltaTime;
                if (this.statics[i].alpha <= 0)
                {
                    this.statics[i].RemoveAllChildren();
                    this.statics[i].RemoveFromContainer();
                    this.statics.Remove(this.statics[i]);
                    // Returns right after one removal, so the index shift from Remove cannot skip
                    // an element. At most one static is removed per frame.
                    return;
                }
            }
        }
    }
    public void update()
    {
        this.Static();
        this.starbar.update(ShipManager.getCurrentlyVisibleShip());
        // The arrow state switches only on a change of ship count, not on every frame.
        if (!this.leftButton.NoClick() && ShipManager.getAllShips().Count <= 1)
        {
            this.leftButton.SwitchToNoClick();
            this.rightButton.SwitchToNoClick();
        }
        else if (this.leftButton.NoClick() && ShipManager.getAllShips().Count > 1)
        {
            this.leftButton.SwitchToOkToClick();
            this.rightButton.SwitchToOkToClick();
        }
        if (this.shipMax != ShipManager.getAllShips().Count || this.prevIndex != currentIndex)
        {
            this.prevIndex = currentIndex;
            this.shipMax = ShipManager.getAllShips().Count;
            // Example: visible ship index 0 of 3 ships gives "1/3 " followed by the ship name. The
            // number comes from ShipManager.getCurrentIndex(), not from currentIndex.
            this.shipName.text = ShipManager.getCurrentIndex() + 1 + "/" + this.shipMax + " " + ShipManager.getCurrentlyVisibleShip().shipName;

        }
        // While ShipMenu is active the label shows only the bare name. Once set, the comparison
        // stops further writes.
        if(ShipMenu.active() && shipName.text != ShipManager.getCurrentlyVisibleShip().shipName)
        {
            shipName.text = ShipManager.getCurrentlyVisibleShip().shipName;
        }

        // Attaches the field when none is held, or when the held field has been moved into another
        // container.
        if (CombatManager.inCombat && (!this.hasData || this.field.container != this))
        {
            this.field = CombatManager.getAndAddField();
            this.AddChild(this.field);
            this.hasData = true;
        }
        if (MUIminimap.blink)
        {
            MUIminimap.blink = false;
            this.leftButton.blink = true;
            this.rightButton.blink = true;

        }
        leftButton.Update();
        rightButton.Update();
        // Clicks are handled only while the arrows are clickable, that is, with more than one
        // ship.
        if (UnityEngine.Input.GetMouseButtonUp(0) && !this.leftButton.NoClick())
        {
            this.handleMouseClick();
        }
    }
    public MUIstatbar GetStatBar()
    {
        return this.starbar;
    }
    private void handleMouseClick()
    {
        // Acts only if MouseManager still allows the left click, then marks it used so other UI
        // does not act on the same release.
        if (MouseManager.useLeft())
        {


            UnityEngine.Vector2 pos = GetLocalMousePosition();

            if (this.leftButton.boundingBox().Contains(pos))
            {
                this.leftButton.CLearBlink();
                this.rightButton.CLearBlink();
                currentIndex--;
                MouseManager.registerLeftUsed();
            }
            else if (this.rightButton.boundingBox().Contains(pos))
            {
                this.leftButton.CLearBlink();
                this.rightButton.CLearBlink();
                currentIndex++;
                MouseManager.registerLeftUsed();
            }
        }
    }
    public void minimize()
    {
        if (!this.isMinimized)
        {

            // Slides down by 15 times modspeed times deltaTime per call until only the top 26
            // units remain on screen. There it snaps, marks itself minimized and detaches the
            // field.
            this.y -= this.transferspeed * (SettingsManager.modspeed) * UnityEngine.Time.deltaTime;
            if (this.y <= -Futile.screen.halfHeight - (this.height / 2) + 26)
            {
                this.isMinimized = true;

                this.y = -Futile.screen.halfHeight - (this.height / 2) + 26;
                if (this.field != null)
                {
                    this.hasData = false;
                    this.field.RemoveFromContainer();

                    this.field = null;
                }
            }

        }
    }
    public void maximize()
    {
        if (this.isMinimized)
        {
            this.y += this.transferspeed * (SettingsManager.modspeed) * UnityEngine.Time.deltaTime;
            // Slides up until the bottom edge meets the screen bottom, then snaps to that spot.
            if (y > -Futile.screen.halfHeight + (this.height / 2))
            {
                this.isMinimized = false;
                this.y = -Futile.screen.halfHeight + (this.height / 2);
            }
        }
    }
}
