/*
 * A speech bubble that SpecialFX creates, updates and removes once done is set. newMessage picks
 * one of three bubble images by message length and sets up the CRTextBox to match. update keeps
 * the bubble at the parent's position plus offset and ends it when the parent leaves or is hidden.
 * After the text completes, a cooldown runs out before the bubble hides itself.
 */
using UnityEngine;

public class TalkBubble : CRobject
{
    private CRTextBox textBox;
    public CRobject parent;
    public Vector2 offset;
    private FAtlasElement hugeBubble;
    private FAtlasElement bigBubble;
    private FAtlasElement smallBubble;
    /// <summary>
    /// Letters per line for the three sizes; newMessage uses each count times 3.3, truncated, as a
    /// length limit. 9 gives 29 and 13 gives 42, so up to 29 characters uses the small bubble, 30
    /// to 42 the big one, and 43 or more the huge one.
    /// </summary>
    private int minLetters = 9;
    private int maxLetters = 13;
    private int giantLetters = 16;
    public bool done;
    /// <summary>
    /// Once the text completes, the cooldown falls by 0.1 × modspeed × deltaTime, so 300 units of
    /// scaled time pass before the bubble ends. It resets to 30 while text is still playing.
    /// </summary>
    private float cooldown = 30;

    public TalkBubble()
    {
        setSprite("talkbubble");
        setAbsoluteBaseSpritePositionIncontainter(width / 2, height / 2);
        hugeBubble = Futile.atlasManager.GetElementWithName("hugetalkbubble");
        bigBubble = Futile.atlasManager.GetElementWithName("bigtalkbubble");
        smallBubble = Futile.atlasManager.GetElementWithName("talkbubble");
        textBox = new CRTextBox(1, 3, minLetters, 1f, FLabelAlignment.Left, true);
        textBox.middle = 2;
        textBox.x = width / 2;
        textBox.top = height - 4;
        AddChild(textBox);
        // The bubble stays hidden until update finds the text box still playing.
        isVisible = false;
    }

    public void update()
    {
        x = parent.x + offset.x;
        y = parent.y + offset.y;
        if (parent.container == null)
        {
            done = true;
        }
        // The bubble must share its parent's container, so it ends when the parent moves
        // elsewhere.
        if (parent.container != container)
        {
            done = true;
        }
        if (done == false)
        {
            if (parent != null)
            {
                // A hidden parent hides and ends the bubble. A hidden container or grandparent
                // ends it only if the bubble is visible.
                if (parent.isVisible == false && isVisible == true)
                {
                    isVisible = false;
                    done = true;
                }
            }
            if (parent.container != null)
            {
                if (parent.container.isVisible == false && isVisible == true)
                {
                    done = true;
                }
            }
            if (parent.container.container != null)
            {
                if (parent.container.container.isVisible == false && isVisible == true)
                {
                    done = true;
                }
            }
        }
        // The text box keeps updating even once done is set; SpecialFX removes the bubble in the
        // same frame's removal pass.
        textBox.update();
        if (!textBox.Completed())
        {
            if (isVisible == false)
            {
                isVisible = true;
            }
            if (cooldown != 30)
            {
                cooldown = 30;
            }
        }
        else
        {
            cooldown -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
            if (cooldown <= 0)
            {
                cooldown = 30;
                isVisible = false;
                done = true;
            }
        }
    }

    public bool isTalking()
    {
        if (!textBox.Completed())
        {
            return true;
        }
        return false;
    }

    public void newMessage(string datas)
    {
        if ((datas.Length > (int)Mathf.Abs(minLetters * 3.3f)) && (datas.Length <= (int)Mathf.Abs(maxLetters * 3.3f)))
        {
            setElement(bigBubble);
            textBox.SetMaxletters(maxLetters);
            setAbsoluteBaseSpritePositionIncontainter(bigBubble.sourceRect.width / 2, bigBubble.sourceRect.height / 2);
            textBox.top = bigBubble.sourceRect.height - 4;
            textBox.x = 2;
        }
        else if (datas.Length <= (int)Mathf.Abs(minLetters * 3.3f))
        {
            textBox.middle = -(width / 2) + 1;
            setElement(smallBubble);
            textBox.SetMaxletters(minLetters);
            setAbsoluteBaseSpritePositionIncontainter(smallBubble.sourceRect.width / 2, smallBubble.sourceRect.height / 2);
            textBox.top = smallBubble.sourceRect.height - 4;
            textBox.x = (smallBubble.sourceRect.width / 2) + 2;
        }
        else
        {
            setElement(hugeBubble);
            textBox.SetMaxletters(giantLetters);
            setAbsoluteBaseSpritePositionIncontainter(hugeBubble.sourceRect.width / 2, hugeBubble.sourceRect.height / 2);
            textBox.top = hugeBubble.sourceRect.height - 4;
            textBox.x = 2;
        }
        textBox.NewMessage(datas);
    }
}
