/*
 * A drifting smoke puff that SpecialFX updates each frame and removes once isComplete is set. By
 * default it plays the smoke1 to smoke6 frames once. SetAsUsesImage switches it to a single image
 * that fades out in steps instead. update moves it at a constant heading toward direction.
 */
using UnityEngine;

public class SmokeFX : CRobject
{
    public float frameCount;
    public int frameIndex = -1;
    public int numFrames = 6;
    /// <summary>
    /// With frameIndex starting at -1, the first step shows frame 0. Each step then decrements this
    /// counter, so frames 0 to 5 play once, and the step after frame 5 sets isComplete.
    /// </summary>
    public int endAnimByFrame = 5;
    private FAtlasElement[] frames;
    public bool isComplete;
    public float speed = 1;
    public Vector2 startpoint;
    public Vector2 direction;
    public bool usesImages;

    public SmokeFX()
    {
        frames = new FAtlasElement[6];
        setSprite("smoke1");
        // Random.Range(0, 100) gives 0 to 99, so 51 to 99 keeps the axis and 0 to 50 mirrors it;
        // each axis is flipped independently.
        int r = Random.Range(0, 100);
        if (r > 50)
        {
            r = 1;
        }
        else
        {
            r = -1;
        }
        scaleX = r;
        int q = Random.Range(0, 100);
        if (q > 50)
        {
            q = 1;
        }
        else
        {
            q = -1;
        }
        scaleY = q;
        for (int p = 0; p < 6; p++)
        {
            int n = p + 1;
            frames[p] = Futile.atlasManager.GetElementWithName("smoke" + n);
        }
    }

    public void SetAsUsesImage(string str)
    {
        setSprite(str);
        usesImages = true;
        alpha = 1;
        frames = null;
    }

    public void update()
    {
        animate();
        // The heading comes from the fixed startpoint rather than the current position, so it
        // never changes and the puff carries on past the goal point.
        float j = Mathf.Atan2(direction.y - startpoint.y, direction.x - startpoint.x);
        float vecX = Mathf.Cos(j) * (speed * SettingsManager.modspeed * Time.deltaTime);
        float vecY = Mathf.Sin(j) * (speed * SettingsManager.modspeed * Time.deltaTime);
        x += vecX;
        y += vecY;
    }

    public void animate()
    {
        if (frameCount >= 6)
        {
            if (usesImages)
            {
                // The fade happens only once frameCount reaches 6, so alpha drops in steps of 0.1
                // × modspeed × deltaTime.
                alpha -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
                if (alpha <= 0)
                {
                    isComplete = true;
                }
            }
            else
            {
                if (endAnimByFrame > -1)
                {
                    frameIndex = (frameIndex + 1) % numFrames;
                    setElement(frames[frameIndex]);
                    endAnimByFrame--;
                }
                else
                {
                    if (!isComplete)
                    {
                        isComplete = true;
                    }
                }
            }
            frameCount = 0;
        }
        frameCount += SettingsManager.modspeed * Time.deltaTime;
    }
}
