/*
 * Shows four readouts for a player ship: navigation speed, accuracy, engineering repair rate and
 * tactical damage bonus. update(ship) refreshes them each frame and rewrites a label only when its
 * value changes from the value stored in the matching prev field. A "destroyed" icon appears over
 * any station the ship lacks. While the mouse is over a label, a hidden CRInfoObject for that
 * label is moved under the cursor and passed to HoverInfoManager to show its tooltip.
 */
using System;
using System.Linq;
using UnityEngine;

public class MUIstatbar : CRobject
{
    private FLabel nav;
    private FLabel scan;
    private FLabel eng;
    private FLabel tact;

    private FSprite noNav;
    private FSprite noEng;
    private FSprite noTact;
    private FSprite noScan;

    /// <summary>
    /// These start at 0, so a computed 0 never rewrites the label, which keeps the ":0" set by the
    /// constructor.
    /// </summary>
    private float prevNav;
    private float prevEng;
    private float prevTact;
    private float prevScan;

    /// <summary>
    /// Created only when first needed: index 0 is tactical, 1 navigation, 2 accuracy, 3
    /// engineering.
    /// </summary>
    private CRInfoObject[] objects;

    public MUIstatbar()
        : base()
    {
        setSprite("statbar");

        nav = new FLabel("emulogic", ":0");
        nav.scale = .5f;
        nav.alignment = FLabelAlignment.Left;
        // From the left edge the labels sit at +12, +52, +92 and +132, in the order navigation,
        // accuracy, engineering, tactical. The icons below follow the same order, starting at +7
        // and spaced 40 apart.
        nav.x = (-(width / 2)) + 12;
        AddChild(nav);

        scan = new FLabel("emulogic", ":0");
        scan.scale = .5f;
        scan.alignment = FLabelAlignment.Left;
        scan.x = (-(width / 2)) + 52;
        AddChild(scan);

        eng = new FLabel("emulogic", ":0");
        eng.scale = .5f;
        eng.alignment = FLabelAlignment.Left;
        eng.x = (-(width / 2)) + 92;
        AddChild(eng);

        tact = new FLabel("emulogic", ":0");
        tact.scale = .5f;
        tact.alignment = FLabelAlignment.Left;
        tact.x = (-(width / 2)) + 132;
        AddChild(tact);

        objects = new CRInfoObject[4];

        noNav = new FSprite("tactdestroyed");
        noEng = new FSprite("tactdestroyed");
        noScan = new FSprite("tactdestroyed");
        noTact = new FSprite("tactdestroyed");

        noNav.y = (-(height / 2)) + noNav.height - 4;
       noEng.y = noNav.y;
        noScan.y = noNav.y;
        noTact.y = noNav.y;

        noNav.x = (-(width / 2)) + 7;
        noScan.x = noNav.x + 40;
        noEng.x = noScan.x + 40;
        noTact.x = noEng.x + 40;

        AddChild(noNav);
        AddChild(noScan);
        AddChild(noEng);
        AddChild(noTact);

        noNav.isVisible = false;
        noTact.isVisible = false;
        noEng.isVisible = false;
        noScan.isVisible = false;
    }

    /// <summary>
    /// Hit test against the mouse in the parent's local space. The label's box is estimated as 5
    /// units per character wide and 6 units high, centred horizontally on label.x. Example: ":1.5"
    /// gives a 20-wide box from x − 10 to x + 10. A label with no container returns false.
    /// </summary>
    public bool ClickedLabel(FLabel label)
    {
        if (label.container != null)
        {
            Rect r = new Rect(label.x - ((label.text.Length*5) / 2), label.y, label.text.Length * 5, 6);
            if (r.Contains(label.container.GetLocalMousePosition()))
            {
                return true;
            }
        }
        return false;
    }

    public void update(Ship ship)
    {
        float toNav = 0;
        
        if (ship.hasNavigation)
        {
            // The multiplications net ×100, so the floor and /100 cut the value to two decimals.
            // Example: speed 1.2345 with navBonus 0 becomes 123.45, then 123, then 1.23; a
            // navBonus of 5 adds 0.005 first. Without navigation the value stays 0.
            toNav = ship.GetTravelSpeed() + (ShipManager.getInstance().navBonus * .001f);
            toNav = toNav * .01f;
            toNav *= 100;
            toNav *= 100;

           toNav = Mathf.Floor(toNav);

           toNav = toNav / 100;

           if (noNav.isVisible == true)
           {
               noNav.isVisible = false;
           }
        }
        else
        {
            if (noNav.isVisible == false)
            {
                noNav.isVisible = true;
            }
        }

        if (toNav != prevNav)
        {
            prevNav = toNav;
            nav.text = ":" + toNav;
        }

        float toTact = 0;

        if (ship.hasTactical)
        {
            toTact = 100;
            // Damage is shown as a percentage starting from a base of 100, with the ship,
            // ship-manager and crew modifiers added. It stays 0 without a tactical station.
            toTact = toTact + ship.tactAMT + ShipManager.getInstance().damageBonus + CrewmenManager.GetDamageMod();

            if (noTact.isVisible == true)
            {
                noTact.isVisible = false;
            }
        }
        else
        {
            if (noTact.isVisible == false)
            {
                noTact.isVisible = true;
            }
        }

        if (toTact != prevTact)
        {
            prevTact = toTact;
            tact.text = ":" + toTact + "%";
        }

        // Accuracy is capped at 100 and is shown whether or not a scanner station exists; only the
        // icon and the tooltip reflect the missing station.
        float toScan=ship.GetAccuracy() + ShipManager.getInstance().accuracyBonus;
        if (toScan > 100)
        {
            toScan = 100;
        }

        if (toScan != prevScan)
        {
            prevScan = toScan;
            scan.text = ":" + toScan + "%";
        }

        if (!ship.hasScanner)
        {
            if (noScan.isVisible == false)
            {
                noScan.isVisible = true;
            }
        }
        else
        {
            if (noScan.isVisible==true)
            {
                noScan.isVisible = false;
            }
        }

        // The repair rate is shown as engAMT even when the engineering icon marks the station as
        // missing.
        float toEng = ship.engAMT;

        if (prevEng != toEng)
        {
            prevEng = toEng;
            eng.text = ":" + toEng;
        }

        if (!ship.hasEngineering)
        {
            if (noEng.isVisible == false)
            {
                noEng.isVisible = true;
            }
        }
        else
        {
            if (noEng.isVisible == true)
            {
                noEng.isVisible = false;
            }
        }

        // Hover is checked only while the mouse is inside the bar. The else-if chain gives at most
        // one tooltip per frame, with tactical checked first.
        if (boundingBox().Contains(container.GetLocalMousePosition()))
        {
            if (ClickedLabel(tact))
            {
                if (objects[0] == null)
                {
                    objects[0] = new CRInfoObject();
                    objects[0].setSprite("10x10");
                    objects[0].isVisible = false;
                    AddChild(objects[0]);
                }

                objects[0].x = GetLocalMousePosition().x;
                objects[0].y = GetLocalMousePosition().y;

                if (noTact.isVisible == false)
                {
                    objects[0].hoverInfo = "Damage Bonus" + tact.text;
                }
                else
                {
                    objects[0].hoverInfo = "Tactical station not active";
                }

                HoverInfoManager.checkIfHovering(objects[0]);
            }
            else if (ClickedLabel(nav))
            {
                if (objects[1] == null)
                {
                    objects[1] = new CRInfoObject();
                    objects[1].setSprite("10x10");
                    objects[1].isVisible = false;
                    AddChild(objects[1]);
                }

                objects[1].x = GetLocalMousePosition().x;
                objects[1].y = GetLocalMousePosition().y;

                if (noNav.isVisible == false)
                {
                    objects[1].hoverInfo = "Speed" + nav.text;
                }
                else
                {
                    objects[1].hoverInfo = "Navigation station not active";
                }
                

                HoverInfoManager.checkIfHovering(objects[1]);
            }
            else if (ClickedLabel(scan))
            {
                if (objects[2] == null)
                {
                    objects[2] = new CRInfoObject();
                    objects[2].setSprite("10x10");
                    objects[2].isVisible = false;
                    AddChild(objects[2]);
                }

                objects[2].x = GetLocalMousePosition().x;
                objects[2].y = GetLocalMousePosition().y;

                // The accuracy tooltip always includes the value and appends a note when the
                // scanning station is missing.
                objects[2].hoverInfo = "Accuracy:" + scan.text;

                if (noScan.isVisible)
                {
                    objects[2].hoverInfo = objects[2].hoverInfo + "(no scanning station active)";
                }
                

                HoverInfoManager.checkIfHovering(objects[2]);
            }
            else if (ClickedLabel(eng))
            {
                if (objects[3] == null)
                {
                    objects[3] = new CRInfoObject();
                    objects[3].setSprite("10x10");
                    objects[3].isVisible = false;
                    AddChild(objects[3]);
                }

                objects[3].x = GetLocalMousePosition().x;
                objects[3].y = GetLocalMousePosition().y;

                if (noEng.isVisible == false)
                {
                    objects[3].hoverInfo = "Repair rate:" + eng.text;
                }
                else
                {
                    objects[3].hoverInfo = "Engineering station not active";
                }


                HoverInfoManager.checkIfHovering(objects[3]);
            }
        }
    }
}
