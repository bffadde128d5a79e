/*
 * Shows an arrow that pulses by fading out and back in, pointing in one of four directions.
 */
using UnityEngine;

public class TutorialArrow : CRobject
{
    int updown = 0;

    public int currentLevel = 99;

    public TutorialArrow(int direction) : base()
    {
        setSprite("tarrow");

        // 1 rotates 90 degrees, 2 rotates 180 and 3 rotates -90; any other value keeps the base
        // orientation.
        if (direction == 1)
        {
            setBaseRotation(90);
        }
        else if (direction == 2)
        {
            setBaseRotation(180);
        }
        else if (direction == 3)
        {
            setBaseRotation(-90);
        }
    }

    public void Update()
    {
        if (updown == 0)
        {
            alpha -= 0.025f * SettingsManager.modspeed * Time.deltaTime;

            if (alpha <= 0)
            {
                updown = 1;
            }
        }
        else
        {
            alpha += 0.025f * SettingsManager.modspeed * Time.deltaTime;

            if (alpha >= 1)
            {
                if (container != null)
                {

                    // At each full fade-in, values 51 to 99, 49 chances in 100, spawn a bling
                    // effect. This happens only while the arrow is in a container.
                    int percent = Random.Range(0, 100);

                    if (percent > 50)
                    {
                        FXObject f = new FXObject();
                        f.callBling();

                        AddChild(f);
                        f.SetPosition(GetPosition());
                        f.x += width / 2;
                        f.y += height / 4;
                        container.AddChild(f);
                        SpecialFX.runSpecialEffect(f);
                    }
                }
                updown = 0;
            }
        }
    }
}
