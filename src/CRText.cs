/*
 * Shows a line of bitmap-font text that fades in through a fixed colour palette. Update counts a
 * cooldown down, and each time it expires it moves a stage counter forward and repaints the label
 * through ColorBasedOnStage. The last stage paints the text white, or black when endInBlack was
 * passed, and sets the flag that Complete reports. Reset blanks the label and rewinds the stage
 * and the cooldown, so the same sequence can run again.
 */
using UnityEngine;

public class CRText : FNode {
    FLabelColorized label;
    float cooldown = 0.6f;
    float cooldownOG = 0.6f;
    /// <summary>
    /// Current fade stage. Only values 0 to 5 pick a colour.
    /// </summary>
    private int colorPount;
    private string ogString = "";
    public bool isBlack;
    public float height = 10;
    bool complete;

    public bool Shown;

    public CRText(string str, FLabelAlignment align, float fadespeed, bool endInBlack){
        isBlack = endInBlack;
        cooldown = fadespeed;
        cooldownOG = fadespeed;
        ogString = str;
        label = new FLabelColorized("emulogic", "");
        label.scale = 0.5f;
        label.alignment = align;
        colorPount = 1;
    }

    public void SEtColor(Color color){
        if(label.color != color){
            label.richText = ColorizeText(DBblack(), ogString);
        }
    }

    public void Update(){
        // Ticking stops at stage 5. The count starts at 1 and is raised before repainting, so the
        // first colour drawn here is stage 2. At a fadespeed of 0.6 and a modspeed of 1, the
        // cooldown drops 0.1 per second, so each step takes 6 seconds.
        if(colorPount < 5){
            cooldown -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
            if(cooldown <= 0){
                cooldown = cooldownOG;
                colorPount++;
                ColorBasedOnStage();
            }
        }
    }

    /// <summary>
    /// Reset clears the text; the colour steps fade it in again.
    /// </summary>
    public void Reset(){
        complete = false;
        label.richText = "";
        label.alpha = 1;
        colorPount = 1;
        cooldown = cooldownOG;
    }

    public bool Complete(){
        return complete;
    }

    public void ColorBasedOnStage(){
        if(colorPount == 0){
            label.richText = ColorizeText(DBblack(), ogString);
        }else if(colorPount == 1){
            label.richText = ColorizeText(DBpurple(), ogString);
        }else if(colorPount == 2){
            label.richText = ColorizeText(DBdarkgrey(), ogString);
        }else if(colorPount == 3){
            label.richText = ColorizeText(DBmedgrey(), ogString);
        }else if(colorPount == 4){
            label.richText = ColorizeText(DBlightgrey(), ogString);
        }else if(colorPount == 5){
            if(!isBlack){
                label.richText = ColorizeText(DBwhite(), ogString);
            }else{
                label.richText = ColorizeText(DBblack(), ogString);
            }
            complete = true;
        }
    }

    public FLabelColorized GetLabel(){
        return label;
    }

    /// <summary>
    /// Wraps the text in colour markup. For example, hex "ffffff" and "HI" give "[ffffff]HI[-]".
    /// </summary>
    public string ColorizeText(string hex, string str){
        string tmp = "["+hex+"]"+str+"[-]";
        return tmp;
    }
}
