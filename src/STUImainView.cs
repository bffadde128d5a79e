/*
 * Mirrors world objects onto a scanner panel as small child markers placed relative to the ship
 * marker. SetupMarker must run first, since UpdateObject and UpdateShipMarker read the ship's
 * position and alpha through it. Markers survive only while UpdateObject keeps refreshing them
 * between calls to Update. UpdateObject creates or refreshes an object's marker and resets its
 * miss count; Update counts a miss for every marker and drops those that missed twice. A corner
 * label shows whatever text is passed to updateDetailLabel.
 */
using UnityEngine;
using System.Collections.Generic;

public class STUImainVIewObject:CRInfoObject
{
    /// <summary>
    /// The world object this marker copies; UpdateObject finds markers by comparing this reference.
    /// </summary>
    public CRInfoObject parent;
    /// <summary>
    /// Number of Update calls since the last refresh; at 2, Update removes the marker.
    /// </summary>
    public int updateMissed;
    public STUImainVIewObject()
        : base(){ }
    public void updated()
    {
        updateMissed = 0;
    }

}
public class STUImainView : CRobject
{
    //ship marker
    private STUImainVIewObject marker;
    List<STUImainVIewObject> objects;

    //info
    private FLabel detailLabel;


    public STUImainView():base()
    {
        sortZ = 4;
        shouldSortByZ = true;
        setSprite("scannerStarmap");
        objects = new List<STUImainVIewObject>();

        detailLabel = new FLabel("emulogic", string.Empty);
        detailLabel.scale = .5f;
        detailLabel.alignment = FLabelAlignment.Left;
        detailLabel.x = width / 2 - 1;
        detailLabel.y = -(height / 2) + 6;
        AddChild(detailLabel);
    }
    public void updateDetailLabel(string str)
    {
        // Assigns only when the text differs, leaving an unchanged label untouched.
        if(detailLabel.text != str)
        {
            detailLabel.text = str;
        }
    }

    public void SetupMarker(STUIshipMarker omarker)
    {
        // Kept only as a handle to the ship; it is not added as a child or to objects.
        marker = new STUImainVIewObject();
        marker.parent = omarker;
    }
    public void Update()
    {
        if (!isVisible)
        {
            isVisible = true;
        }

        List<STUImainVIewObject> savelist = null;
        for (int i = 0; i < objects.Count; i++)
        {
            STUImainVIewObject oobject = objects[i];
            oobject.updateMissed++;
            // A marker refreshed since the previous Update arrives here at 1 and survives; two
            // Update calls with no UpdateObject in between remove it.
            if (oobject.updateMissed >= 2)
            {
                oobject.RemoveAllChildren();
                oobject.RemoveFromContainer();
                if (savelist == null)
                {
                    savelist = new List<STUImainVIewObject>();
                }
                savelist.Add(oobject);
            }
        }
        // Removal is deferred to a second pass so that objects is not changed while being indexed.
        if (savelist != null)
        {
            foreach (STUImainVIewObject oobject in savelist)
            {
                objects.Remove(oobject);
            }
            savelist.Clear();
        }
    }
    public void UpdateObject(CRInfoObject oobject, Color color)
    {
        //find where it is on the scanner
        float distX = oobject.x - marker.parent.x;
        float distY = oobject.y - marker.parent.y;

        // The world offset is scaled by 3/5; for example, an object 100 units right of the ship
        // appears 60 units right of the scanner centre.
        distX = distX / 5 * 3;
        distY = distY / 5 * 3;

        //check if this would be off the viewable screen
        if (distX < -width / 2 + oobject.width / 2 || distX > width / 2 - oobject.width / 2 || distY < -height / 2 + oobject.height / 2 || distY > height / 2 - oobject.height / 2)
        {
            // Returning leaves an existing marker unrefreshed, so Update removes it after two
            // misses.
            return;
        }

        List<STUImainVIewObject> savelist = null;

        for (int i = 0; i < objects.Count; i++)
        {
            STUImainVIewObject marker = objects[i];
            if (oobject == marker.parent)
            {
                HoverInfoManager.checkIfHovering(marker);

                marker.alpha = oobject.alpha;
                if (marker.getSpriteString() != oobject.getSpriteString())
                {
                    marker.setSprite(oobject.getSpriteString());
                }
                if(marker.scaleX != oobject.scaleX)
                {
                    marker.scaleX = oobject.scaleX;
                }
                marker.setBaseAlpha(oobject.getBaseAlpha());

                // Checked against the marker's own size after its sprite and scale were copied; an
                // out-of-range marker is detached and, after the break, dropped from objects
                // below.
                if (distX < -width / 2 + marker.width / 2 || distX > width / 2 - marker.width / 2 || distY < -height / 2 + marker.height / 2 || distY > height / 2 - marker.height / 2)
                {
                    marker.RemoveAllChildren();
                    marker.RemoveFromContainer();
                    if (savelist == null)
                    {
                        savelist = new List<STUImainVIewObject>();
                    }
                    savelist.Add(marker);
                    break;
                }

                marker.x = distX;
                marker.y = distY;
                marker.updated();

                // A parent with no children left is treated as gone; adding 10 pushes the count
                // past 2, so the next Update removes the marker from objects.
                if (marker.parent.GetChildCount() <= 0)
                {
                    marker.RemoveAllChildren();
                    marker.RemoveFromContainer();
                    if (savelist == null)
                    {
                        savelist = new List<STUImainVIewObject>();
                    }
                    marker.updateMissed += 10;
                }
                return;
            }
        }

        if (savelist != null)
        {
            foreach (STUImainVIewObject oomarker in savelist)
            {
                objects.Remove(oomarker);
            }
            savelist.Clear();
        }
        else
        {
            //check if on the edges of the viewable screen
            if (distX < -width / 2 + oobject.width / 2 - 1 || distX > width / 2 - oobject.width / 2 + 1 || distY < -height / 2 + oobject.height / 2 - 1 || distY > height / 2 - oobject.height / 2 + 1)
            {
                return;
            }
            STUImainVIewObject marker = new STUImainVIewObject();
            marker.parent = oobject;
            marker.hoverInfo = oobject.hoverInfo;
            marker.setSprite(oobject.getSpriteString());
            marker.x = distX;
            marker.y = distY;
            marker.sortZ = oobject.sortZ;
            AddChild(marker);
            objects.Add(marker);
            // This replaces the copied sortZ, so a new marker ends with sortZ 5.
            marker.sortZ = 5;
        }
    }
    public void UpdateShipMarker()
    {
        marker.alpha = marker.parent.alpha;
    }
}
