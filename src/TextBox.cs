/*
 * Types messages one letter at a time into a single FLabelColorized and keeps the last few
 * messages for paging. newMessage and newMessageList wrap text into a TBtext, through textWrap,
 * which fills its finalString and line counts; they add it to a list capped at maxTexts and make
 * it current. Each update() call counts down slowthefont, and at zero it advances the current
 * TBtext one letter and copies its inProgressText into the label. Up and down arrows, created only
 * when more than one text is retained, page through the list on mouse release. UIArrow is a
 * clickable arrow sprite with a red no-click state and an optional six-colour blink.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The OLD TEXT BOX,
/// 
/// basically takes in strings and splits them into lines,
/// and string for each string at a time
/// </summary>
public class TextBox : FNode
{
    //label controlled
    public FLabelColorized label;
    //strings-lines
    private List<TBtext> texts = new List<TBtext>();
    //frames between typed letters
    private int slowthefont = 3;
    /// <summary>
    /// Reload value for the countdown in update(), so a letter is typed every typeDelay calls; with
    /// 3, every third call types one letter.
    /// </summary>
    private int slowthefontorig = 3;
    //maximum letter per line
    private int maxLetters = 38;
    //maximxum lines tot uses, strings per TBtext
    private int maxLines = 5;
    //how many retained textes
    private int maxTexts = 5;
    //index of the text currently shown
    private int currentTextIndex = 0;
    //top point of the label
    public float top;
    public CRobject upArrow;
    public CRobject downArrow;
    public TextBox(int maximumLines, int maximumLetters, int maxREtainedTexts, int typeDelay, FLabelAlignment alignment, float topPoint)
    {
        // Starts empty and at half scale; alignment comes from the constructor.
        label = new FLabelColorized("emulogic", string.Empty);
        label.alignment = alignment;
        label.scale = .5f;
       
        slowthefont = typeDelay;
        slowthefontorig = typeDelay;
        maxTexts = maxREtainedTexts;
        maxLines = maximumLines;
        maxLetters = maximumLetters;
        top = topPoint;

        // Arrows exist only when paging is possible; update() also needs both to be in a container
        // before it reads clicks.
        if (maxREtainedTexts > 1)
        {
            upArrow = new CRobject();
            downArrow = new CRobject();
            upArrow.setSprite("upSM");
            downArrow.setSprite("downSM");
        }

    }


    public void setMaxletters(int i)
    {
        maxLetters = i;
    }


    public void newMessage(string datas)
    {
        
            /*force the container to draw the label in its setup so it calculates rectangles*/
        if (label.container != null)
        {
            
            FContainer cont = null;
            // Alpha is zeroed for the remove and re-add round trip and restored afterwards, so the
            // full text is not visible while the label is laid out.
            float oldalpha = label.alpha;
            cont = label.container;
            label.alpha = 0;
            label.RemoveFromContainer();
            label.richText = datas;
            cont.AddChild((label));
            label.richText = string.Empty;
            label.alpha = oldalpha;
            
        }

        

        label.richText = string.Empty;
        // Each message gets its own TBtext, which starts unfinished and is typed from its first
        // letter.
        TBtext text = new TBtext(maxLines);
        textWrap(datas, text);
        texts.Add(text);
        // Keeps at most maxTexts messages by dropping the oldest.
        if (texts.Count > maxTexts)
        {
            texts.RemoveAt(0);
        }
        // The message being left is reset so it retypes when paged back to; with a single message,
        // currentTextIndex is already 0 and points at it.
        if (texts.Count > 1)
        {
            texts[currentTextIndex].reset();
            currentTextIndex = texts.IndexOf(text);
        }
        
    }

    public void newMessageList(List<string> datas)
    {

        /*force the container to draw the label in its setup so it calculates rectangles*/
        if (label.container != null)
        {
            // The placeholder fills the whole box; with 5 lines of 38 letters it is 190
            // characters.
            int maxNumOfLines = maxLines * maxLetters;
            string longString = string.Empty;
            for (int i = 0; i < maxNumOfLines; i++)
            {
                longString += "a";
            }
            FContainer cont = null;
            float oldalpha = label.alpha;
            cont = label.container;
            label.alpha = 0;
            label.RemoveFromContainer();
            label.richText = longString;
            cont.AddChild((label));
            label.richText = string.Empty;
            label.alpha = oldalpha;

        }

        TBtext msg = new TBtext(maxLines);
        label.richText = string.Empty;
        // All strings are wrapped into the same TBtext, because textWrap appends to its
        // finalString and line counts, with a newline between consecutive strings.
        for (int i = 0; i < datas.Count; i++)
        {
            
            string data = datas[i];
            textWrap(data, msg);
            if (i < datas.Count - 1)
            {
                msg.finalString += "\n";
           }
        }
        texts.Add(msg);
        if (texts.Count > maxTexts)
        {
            texts.RemoveAt(0);
        }
        if (texts.Count > 1)
        {
            texts[currentTextIndex].reset();
            currentTextIndex = texts.IndexOf(msg);
        }

    }



    /// <summary>
    /// True when nothing is held or the current message has typed all its letters.
    /// </summary>
    public bool currentTextComplete()
    {
        if (texts != null)
        {
            if (texts.Count > 0)
            {
                if (!texts[currentTextIndex].finishedAllStrings)
                {
                    return false;
                }
            }
        }
  
        return true;
    }


    /// <summary>
    /// Clamps the target to the held range, so paging up from index 0 stays at 0 and resets
    /// nothing; only a real move resets the message being left.
    /// </summary>
    public void swapTextsToNewIndex(int i)
    {
        int prevIndex = currentTextIndex;
        currentTextIndex = i;
        if (currentTextIndex > texts.Count - 1)
    {
            currentTextIndex = texts.Count - 1;
        }
        else if (currentTextIndex <= 0)
    {
            currentTextIndex = 0;
        }

        if (currentTextIndex != prevIndex)
        {
            texts[prevIndex].reset();
        }
        
    }
    public void update()
    {
        if (texts != null)
        {
            if (texts.Count > 0)
            {
                if (upArrow != null && downArrow != null)
                {
                    if (upArrow.container != null && downArrow.container != null)
                    {
                        // On left-button release, the mouse position in the arrows' container
                        // decides the action: up moves to the older message at the lower index,
                        // down to the newer one, and the click is reported to MouseManager.
                        if (Input.GetMouseButtonUp(0))
                        {
                            Vector2 vec = upArrow.container.GetLocalMousePosition();
                            if (upArrow.boundingBox().Contains(vec))
                            {
                                swapTextsToNewIndex(currentTextIndex - 1);
                                MouseManager.registerLeftUsed();
                            }
                            else if (downArrow.boundingBox().Contains(vec))
                            {
                                swapTextsToNewIndex(currentTextIndex + 1);
                                MouseManager.registerLeftUsed();
                            }
                        }
                    }
                }

                // Keeps the index inside the list before it is used below.
                if (currentTextIndex >= texts.Count)
                {
                    currentTextIndex = texts.Count - 1;
                }

                if (!texts[currentTextIndex].finishedAllStrings)
                {
                    slowthefont -= 1;
                    if (slowthefont <= 0)
                    {
                        slowthefont = slowthefontorig;
                        texts[currentTextIndex].update();
                        // The label is touched only when the typed text changed; its y comes from
                        // top minus a quarter of the text height, so top 100 with a height of 40
                        // gives 90.
                        if (label.richText != texts[currentTextIndex].inProgressText)
                        {
                            label.richText = texts[currentTextIndex].inProgressText;
                            label.y = (top) - (label.textRect.height / 4);
                        }
                    }
                }
            }
        }
    }

    public bool typing()
    {
        // The count check comes first so an empty list is not indexed.
        if (texts.Count <= 0 || texts[currentTextIndex].finishedAllStrings)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Wraps the string into lines and appends it to the given text
    /// </summary>
    private void textWrap(string str, TBtext t)
    {
        // Greedy wrap on spaces where temp is the current line's length including trailing spaces.
        // With maxLetters 10, "aaaa bbbb cc" fits "aaaa bbbb " (temp 10). "cc" makes 12, above 11,
        // so a newline is added and a count of 11 is recorded. The final line gets no count.
        string testString = string.Empty;
        string[] strings = str.Split(' ');
        int temp = 0;
        for (int i = 0; i < strings.Length; i++)
        {
            string subStr = strings[i];

            if (subStr.Length + temp <= maxLetters + 1)
            {
                string toadd = subStr + " ";
                temp += toadd.Length;
                testString += toadd;
            }
            else
            {
                temp += 1;
                testString += "\n";
                // Counts go to both lists so TBtext.reset can rebuild linecounts after typing has
                // consumed them.
                t.linecounts.Add(temp);
                t.lineCountsOriginal.Add(temp);
                string toadd = subStr + " ";
                temp = toadd.Length;
               testString += toadd;
            }
        }
        // Appends rather than replaces, so repeated calls build one multi-message text; temp
        // restarts at 0 on each call.
        t.finalString += testString;
        
    }

}



/// <summary>
/// Clickable arrow sprite that can be switched into a no-click state and can blink through a colour
/// cycle.
/// </summary>
public class UIArrow : CRInfoObject
{
    //Check to see if it was clicked
    public bool wasClicked;
    /// <summary>
    /// While true, Clicked returns false; NoClick and Unclickable both report it.
    /// </summary>
    private bool noclicking;

    //effects
    public bool blink;
    /// <summary>
    /// Blink stage from 0 to 5, picking the colour in ColorBasedOnStage.
    /// </summary>
    private int colorPount;
    private float cooldown = .6f;
    private float cooldownOG = .6f;

    public UIArrow() : base()
    {
    }

    /*
     * return noclicking status
     * */
    public bool NoClick()
    {
        return noclicking;
    }
    /*
     * switch to noclicking
     * */
    public void SwitchToNoClick()
    {
        noclicking = true;
        // The sprite is tinted red only when spriteString is non-empty.
        if (spriteString != string.Empty)
        {
            setColor(HexToColor(DBred()));
        }
    }
    /*
     * switch to clicking
     * */
    public void SwitchToOkToClick()
    {
        noclicking = false;
        if (spriteString != string.Empty)
        {
            setColor(Color.white);
        }
    }

    //Checks to see if it was clocked, and if the container exists, and if its not masses of red
    public bool Clicked()
    {
        // Checks only the mouse position against the bounding box, not a button, so the caller
        // decides when a click happens; it sets wasClicked but does not clear it.
        if (!noclicking)
        {
            if (container != null)
            {
                if (boundingBox().Contains(container.GetLocalMousePosition()))
                {
                    wasClicked = true;
                    return true;
                }
            }
        }
        return false;
    }

    /*
     * check if noclicking = true
     * */
    public bool Unclickable()
    {
        return noclicking;
    }

    public void Update()
    {
        if (blink)
        {
            // With modspeed at 1, each 0.6 pause takes 6 seconds of frame time before the next
            // stage.
            cooldown -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
            if (cooldown <= 0)
            {
                cooldown = cooldownOG;
                colorPount++;
                // Wraps after stage 5, giving a cycle of six colours.
                if (colorPount > 5)
                {
                    colorPount = 0;
                }
                ColorBasedOnStage();
            }
        }
    }

    /*
     * Colors baded on the stage
     * */
    private void ColorBasedOnStage()
    {
        // Stages 0 to 4 use the palette's black, purple, navy, blue and cyan, and stage 5 is
        // white.
        if (colorPount == 0)
        {
            setColor(HexToColor(this.DBblack()));
        }
        else if (colorPount == 1)
        {
            setColor(HexToColor(this.DBpurple()));
        }
        else if (colorPount == 2)
        {
            setColor(HexToColor(this.DBnavy()));
        }
        else if (colorPount == 3)
        {
            setColor(HexToColor(this.DBblue()));
        }
        else if (colorPount == 4)
        {
            setColor(HexToColor(this.DBcyan()));
        }
        else if (colorPount == 5)
        {
            setColor(Color.white);
        }
    }

    /// <summary>
    /// Stops blinking and shows white but keeps colorPount and cooldown, so a later blink resumes
    /// from the same stage.
    /// </summary>
    public void CLearBlink()
    {
        blink = false;
        setColor(Color.white);
    }

}
