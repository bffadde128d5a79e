/*
 * Each frame, update polls AtlasLoader until every atlas has loaded. At that point an Options flag
 * can send it straight to SpaceManager or TitleScreen; otherwise it builds the sprite and a
 * 16-entry frame table and sets loaded. After loading, the sprite stays hidden for startTimer
 * updates and then animate steps the frames. A key press or the animation timer going negative
 * starts the fade, and the scene switch fires at alpha 0.
 */
using UnityEngine;

/// <summary>
/// First splash: waits for atlases, pauses, plays the intro frames, then fades into ZALDATECsplash
/// on a key press or when the timer runs out.
/// </summary>
public class CRsplash : FContainer
{
    private FAtlasElement[] frames;
    private float frameCount;
    private int frameIndex;
    private FSprite sprite;
    private bool pleasexit;
    private bool loaded;
    /// <summary>
    /// Counts animation steps, not frames, and animate decrements it once per step: starting at 28,
    /// it goes below zero on the 29th step and triggers the exit.
    /// </summary>
    private int timer = 28;
    /// <summary>
    /// Decremented once per update call rather than by scaled time, so the sprite appears exactly
    /// 20 updates after loading finishes.
    /// </summary>
    private int startTimer = 20;

    public CRsplash()
    {
        ListenForUpdate(new Futile.FutileUpdateDelegate(update));
    }

    public void update()
    {
        AtlasLoader.Update();
        if (loaded)
        {
            CRSoundManager.getInstance().update();
            if (Input.anyKey || timer < 0)
            {
                pleasexit = true;
            }
            if (pleasexit)
            {
                alpha -= 0.05f * SettingsManager.modspeed *  Time.deltaTime;
            }
            if (alpha <= 0)
            {
                // Unsubscribing before the switch stops this callback from running again on the
                // discarded container.
                RemoveListenForUpdate();
                RemoveAllChildren();
                ZALDATECsplash c = new ZALDATECsplash();
                SceneManager.switchToNewScene(c);
            }
            if (startTimer > 0)
            {
                startTimer--;
                if (startTimer <= 0)
                {
                    sprite.isVisible = true;
                }
            }
            else
            {
                animate();
            }
        }
        else
        {
            if (AtlasLoader.LoadedAllAtlases)
            {
                // Each flag is cleared before it redirects, so only the next load after it was set
                // takes the shortcut, and the splash never builds its sprite.
                if (Options.SetResRestart)
                {
                    Options.SetResRestart = false;
                    SpaceManager b = new SpaceManager(false);
                    SceneManager.switchToNewScene(b);
                    return;
                }
                if (Options.SetResMainMenu)
                {
                    Options.SetResMainMenu = false;
                    // Unlike ZALDATECsplash, the main-menu case here goes to TitleScreen.
                    SceneManager.switchToNewScene(new TitleScreen());
                    return;
                }
                sprite = new FSprite("splashscreen1");
                AddChild(sprite);
                frames = new FAtlasElement[16];
                // Indices 0 to 8 hold splashscreen1 to splashscreen9, and indices 9 to 15 all
                // reuse splashscreen10, so the last image holds for seven steps.
                for (int r = 0; r < 16; r++)
                {
                    if (r < 9)
                    {
                        int q = r + 1;
                        frames[r] = Futile.atlasManager.GetElementWithName("splashscreen" + q);
                    }
                    else
                    {
                        frames[r] = Futile.atlasManager.GetElementWithName("splashscreen10");
                    }
                }
                sprite.isVisible = false;
                loaded = true;
            }
        }
    }

    public void animate()
    {
        if (frameCount >= 6)
        {
            timer--;
            // The first step sets frameIndex to 1, because frame 0 is already shown by the
            // sprite's own construction.
            frameIndex++;
            frameCount = 0;
            // Past index 15 the sprite keeps its last image while timer keeps counting down toward
            // the exit.
            if (frameIndex < 16)
            {
                sprite.element = frames[frameIndex];
                sprite.Redraw(false, false);
            }
        }
        frameCount += SettingsManager.modspeed * Time.deltaTime;
    }
}
