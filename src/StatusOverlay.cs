/*
 * Draws an alert frame around the screen edges in the given colour. The frame is made of four edge
 * strips and four corner pieces whose sprite names are built from the colour, so "red" uses
 * "boarder_red" and "boarder_alert_top_red". Calling update once per frame makes the whole frame
 * pulse by moving its alpha up and down.
 */
using System.Collections.Generic;
using UnityEngine;

public class StatusOverlay : FContainer {
    public string currentColor = "";
    private List<CRobject> frame;
    private float flashSpeed = 0.05f;
    public StatusOverlay(string color){
        currentColor = color;
        frame = new List<CRobject>();
        string top = "boarder_"+color;
        string topcorners = "boarder_alert_top_"+color;
        string bottcorners = "boarder_alert_bottom_"+color;

        CRobject o = new CRobject();
        o.setSprite(top);
        // The top and bottom strips are rotated 90 degrees, so their width runs vertically. Half
        // of that width is the inset from the top and bottom edges.
        o.y = Futile.screen.halfHeight - (o.width / 2);
        o.rotation = 90;
        AddChild(o);
        frame.Add(o);

        CRobject o2 = new CRobject();
        o2.setSprite(top);
        o2.y = -Futile.screen.halfHeight + (o2.width / 2);
        o2.rotation = 90;
        AddChild(o2);
        frame.Add(o2);

        CRobject o3 = new CRobject();
        o3.setSprite(top);
        o3.x = -Futile.screen.halfWidth + (o3.width / 2);
        AddChild(o3);
        frame.Add(o3);

        CRobject o4 = new CRobject();
        o4.setSprite(top);
        o4.x = Futile.screen.halfWidth - (o4.width / 2);
        AddChild(o4);
        frame.Add(o4);

        CRobject o5 = new CRobject();
        o5.setSprite(topcorners);
        o5.x = -Futile.screen.halfWidth + (o5.width / 2); 
        o5.y = (Futile.screen.height / 2) - (o5.height / 2);
        AddChild(o5);
        frame.Add(o5);

        CRobject o6 = new CRobject();
        o6.setSprite(topcorners);
        // A scaleX of -1 mirrors the left corner sprite for use on the right side.
        o6.scaleX = -1;
        o6.x = Futile.screen.halfWidth - (o6.width / 2); 
        o6.y = (Futile.screen.height / 2) - (o6.height / 2);
        AddChild(o6);
        frame.Add(o6);

        CRobject o7 = new CRobject();
        o7.setSprite(bottcorners);
        o7.x = -Futile.screen.halfWidth + (o7.width / 2); 
        o7.y = -(Futile.screen.height / 2) + (o7.height / 2);
        AddChild(o7);
        frame.Add(o7);

        CRobject o8 = new CRobject();
        o8.setSprite(bottcorners);
        o8.scaleX = -1;
        o8.x = Futile.screen.halfWidth - (o8.width / 2); 
        o8.y = -(Futile.screen.height / 2) + (o8.height / 2);
        AddChild(o8);
        frame.Add(o8);

        // Red pulses at 0.05 per second times modspeed; other colours pulse at 0.02.
        if(color == "red"){
            flashSpeed = 0.05f;
        }else{
            flashSpeed = 0.02f;
        }
    }

    public void update(){
        // Alpha moves by flashSpeed each frame. Once it reaches 0 or 1, the sign flips, so it
        // bounces between them.
        alpha -= flashSpeed * SettingsManager.modspeed * Time.deltaTime;
        if(alpha <= 0 || alpha >= 1){
            flashSpeed = (flashSpeed * -1);
        }
    }
}
