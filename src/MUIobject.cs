/// <summary>
/// A base for panels that slide into place. Each unfold call moves x and y separately toward endPos
/// by 5 times modspeed times deltaTime, and snaps to the target on overshoot. Once both match it
/// sets unfolded, and later calls do nothing.
/// </summary>
public class MUIobject : CRInfoObject
{
    protected static bool disabled;
    public UnityEngine.Vector2 endPos;
    public bool unfolded;

    public void unfold()
    {
        if (!this.unfolded)
        {
            if (this.x < this.endPos.x)
            {
                this.x += 5f * (SettingsManager.modspeed) * UnityEngine.Time.deltaTime;
                // Snapping makes x exactly equal to endPos.x, which the exact float comparison
                // below needs before unfolded can become true.
                if (this.x >= this.endPos.x)
                {
                    this.x = this.endPos.x;
                }
            }
            else if (this.x > this.endPos.x)
            {
                this.x -= 5f * (SettingsManager.modspeed) * UnityEngine.Time.deltaTime;
                if (this.x <= this.endPos.x)
                {
                    this.x = this.endPos.x;
                }
            }

            if (this.y < this.endPos.y)
            {
                this.y += 5f * (SettingsManager.modspeed) * UnityEngine.Time.deltaTime;
                if (this.y >= this.endPos.y)
                {
                    this.y = this.endPos.y;
                }
            }
            else if (this.y > this.endPos.y)
            {
                this.y -= 5f * (SettingsManager.modspeed) * UnityEngine.Time.deltaTime;
                if (this.y <= this.endPos.y)
                {
                    this.y = this.endPos.y;
                }
            }
            // Both axes must have arrived, so a panel moving in only one axis finishes as soon as
            // that axis does.
            if (this.x == this.endPos.x && this.y == this.endPos.y)
            {
                this.unfolded = true;
            }
        }
    }
}
