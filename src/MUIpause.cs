/// <summary>
/// A pause toggle widget. A button release flips PauseManager.tacticalPause and tints the button
/// cyan when paused or white when running. Update re-checks the flag each frame, so the tint
/// follows the flag whatever changed it. A hidden hoverSprite carries the hover text "Pause
/// (space)". unfold moves toward endPos in the same way as MUIobject.unfold, but at 2 rather than 5
/// units per step factor.
/// </summary>
public class MUIpause : CRobject
{
    public bool unfolded;
    public UnityEngine.Vector2 endPos;
    public CRInfoObject hoverSprite;
    FButton button;

    public MUIpause() : base()
    {
        // Added invisible and passed to HoverInfoManager in Update, so it serves only to supply
        // the hover text.
        this.hoverSprite = new CRinteractable();
        this.hoverSprite.hoverInfo = "Pause (space)";
        this.setSprite("uiPause");
        this.hoverSprite.setSprite("pauseBTNUP");
        this.button = new FButton("pauseBTNUP", "pauseBTNDOWN");
        this.hoverSprite.isVisible = false;
        this.AddChild(this.hoverSprite);
        this.button.x = 5.5f;
        this.button.y = -2.5f;
        this.AddChild(this.button);
        this.button.SignalRelease += HandleSignalRelease;
    }

    public void unfold()
    {
        if (!this.unfolded)
        {
            if (this.x < this.endPos.x)
            {
                this.x += 2f * (SettingsManager.modspeed) * UnityEngine.Time.deltaTime;
                if (this.x >= this.endPos.x)
                {
                    this.x = this.endPos.x;
                }
            }
            else if (this.x > this.endPos.x)
            {
                this.x -= 2f * (SettingsManager.modspeed) * UnityEngine.Time.deltaTime;
                if (this.x <= this.endPos.x)
                {
                    this.x = this.endPos.x;
                }
            }
            if (this.y < this.endPos.y)
            {
                this.y += 2f * (SettingsManager.modspeed) * UnityEngine.Time.deltaTime;
                if (this.y >= this.endPos.y)
                {
                    this.y = this.endPos.y;
                }
            }
            else if (this.y > this.endPos.y)
            {
                this.y -= 2f * (SettingsManager.modspeed) * UnityEngine.Time.deltaTime;
                if (this.y <= this.endPos.y)
                {
                    this.y = this.endPos.y;
                }
            }
            if (this.x == this.endPos.x && this.y == this.endPos.y)
            {
                this.unfolded = true;
            }
        }
    }
    public void Update()
    {
        HoverInfoManager.checkIfHovering(this.hoverSprite);
        // The colour is set only when it differs, so an unchanged state writes nothing.
        if (PauseManager.tacticalPause && this.button.sprite.color != UnityEngine.Color.cyan)
        {
            this.button.sprite.color = UnityEngine.Color.cyan;
        }
        else if (!PauseManager.tacticalPause && this.button.sprite.color != UnityEngine.Color.white)
        {
            this.button.sprite.color = UnityEngine.Color.white;
        }
    }
    void HandleSignalRelease(FButton button)
    {
        // The tint is set here as well, so the change shows before the next Update.
        if (!PauseManager.tacticalPause)
        {
            PauseManager.tacticalPause = true;
            button.sprite.color = UnityEngine.Color.cyan;
        }
        else
        {
            PauseManager.tacticalPause = false;
            button.sprite.color = UnityEngine.Color.white;
        }
    }

}
