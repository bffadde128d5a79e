/*
 * Adds hover text, an id, a detail string and an optional outline to a CRobject. setupOutline
 * builds four copies of the spriteString image, shifted one unit right, left, up and down and
 * placed behind the object's other children. The copies start hidden, blue and at 0.8 alpha. The
 * other outline methods recolor, show, hide or query those four copies, and checkForHOverHIghlight
 * toggles them from the mouse position.
 */
using UnityEngine;

public class CRInfoObject : CRobject
{
    public string detailString = string.Empty;
    public string hoverInfo;
    public string id;
    public bool instantHoverInfoPop;

    public CRInfoObject()
    {
    }

    public void setupOutline()
    {
        // Calling this again allocates a fresh array and adds four more children, leaving the
        // earlier copies attached but no longer reachable through outlineSprites.
        this.outlineSprites = new FSprite[4];
        FSprite rightSprite = new FSprite(this.spriteString);
        FSprite leftSprite = new FSprite(this.spriteString);
        FSprite upSprite = new FSprite(this.spriteString);
        FSprite downSprite = new FSprite(this.spriteString);
        rightSprite.x = 1f;
        leftSprite.x = -1f;
        upSprite.y = 1f;
        downSprite.y = -1f;
        rightSprite.sortZ = 0f;
        leftSprite.sortZ = 0f;
        upSprite.sortZ = 0f;
        downSprite.sortZ = 0f;
        this.AddChild(rightSprite);
        this.AddChild(leftSprite);
        this.AddChild(upSprite);
        this.AddChild(downSprite);
        this.outlineSprites[0] = rightSprite;
        this.outlineSprites[1] = leftSprite;
        this.outlineSprites[2] = upSprite;
        this.outlineSprites[3] = downSprite;
        for (int i = 0; i < 4; i++)
        {
            this.outlineSprites[i].MoveToBack();
            this.outlineSprites[i].color = Color.blue;
            this.outlineSprites[i].isVisible = false;
            this.outlineSprites[i].alpha = 0.8f;
            // movedX and movedY shift all four copies together; for example, movedX 3 puts the
            // right copy at x 4 and the left copy at x 2.
            this.outlineSprites[i].y += this.movedY;
            this.outlineSprites[i].x += this.movedX;
        }
    }

    public void setOutlineColor(Color color)
    {
        if (this.outlineSprites != null)
        {
            for (int i = 0; i < 4; i++)
            {
                this.outlineSprites[i].color = color;
            }
        }
    }

    public bool isShowingOutline()
    {
        // Reading only the first sprite is enough because showOutline and hideOutline set all four
        // together.
        return this.outlineSprites != null && this.outlineSprites[0].isVisible;
    }

    public void hideOutline()
    {
        if (!this.isShowingOutline() || this.outlineSprites == null)
        {
            return;
        }
        for (int i = 0; i < 4; i++)
        {
            if (this.outlineSprites[i] != null)
            {
                this.outlineSprites[i].isVisible = false;
            }
        }
    }

    private void changeOutlineAlpha(float a)
    {
        for (int i = 0; i < 4; i++)
        {
            // There is no null check here, so setupOutline must have run first; getOutlineAlpha
            // has the same requirement.
            this.outlineSprites[i].alpha = a;
        }
    }

    public bool hasAnOutline()
    {
        return this.outlineSprites != null;
    }

    public float getOutlineAlpha()
    {
        return this.outlineSprites[0].alpha;
    }

    public void checkForHOverHIghlight()
    {
        // The outline only follows the mouse as often as this method is called.
        if (this.boundingBox().Contains(this.container.GetLocalMousePosition()))
        {
            this.showOutline();
            return;
        }
        this.hideOutline();
    }

    public void showOutline()
    {
        if (this.isShowingOutline() || this.outlineSprites == null)
        {
            return;
        }
        for (int i = 0; i < 4; i++)
        {
            if (this.outlineSprites[i] != null)
            {
                this.outlineSprites[i].isVisible = true;
            }
        }
    }

    public void setNewHoverText(string str)
    {
        this.hoverInfo = str;
    }
}
