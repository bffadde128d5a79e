/*
 * The second splash. Once the atlases load, it starts the title music, fades in, and loops four
 * frames while a row of CHIPbar meters chases random levels. An exit trigger first clears wait,
 * and a later one starts the fade-out that ends in TitleScreen. During loading, the Options flags
 * redirect just as in CRsplash, except that the main-menu flag leads to NewLoadQuiteScreen.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZALDATECsplash : FContainer {
    private FAtlasElement[] frames;
    private float frameCount;
    private int frameIndex;

    /// <summary>
    /// Three random levels from 0 to 19 are rerolled on each animation step. CHIPbar targets the
    /// level minus one, so 0 drives a bar to show all eight chips and 8 or more drives it to hide
    /// them all.
    /// </summary>
    private int amt1;
    private int amt2;
    private int amt3;

    private FSprite sprite;
    private bool pleasexit;
    private bool loaded;

    /// <summary>
    /// Counts animation steps: it goes below zero on the 31st step and starts the exit sequence.
    /// </summary>
    private int timer = 30;
    private int startTimer = 30;

    /// <summary>
    /// The first trigger only clears this flag. Input.anyKey stays true while a key is held, and
    /// timer stays negative, so the fade normally starts on the next update after the first
    /// trigger.
    /// </summary>
    private bool wait = true;
    private List<CHIPbar> bars = new List<CHIPbar> ();

    public ZALDATECsplash () {
        // The splash starts transparent and rises 0.05 per unit of scaled time until alpha reaches
        // 1.
        alpha = 0;
        ListenForUpdate (new Futile.FutileUpdateDelegate (update));
    }

    public void update () {
        AtlasLoader.Update ();
        if (loaded) {
            if (bars.Count > 0) {
                for (int r = 0; r < bars.Count; r++) {
                    // g is 0, 1 or 2. Each bar picks one of the three levels again every frame,
                    // which makes the meters flicker between targets.
                    int g = Random.Range (0, 3);
                    if (g <= 0) {
                        bars [r].Update (amt1);
                    } else {
                        if (g == 1) {
                            bars[r].Update(amt2);
                        } else {
                            if (g >= 2) {
                                bars[r].Update(amt3);
                            }
                        }
                    }
                }
            }
            CRSoundManager.getInstance ().update ();
            if (Input.anyKey || timer < 0) {
                if (wait == false) {
                    pleasexit = true;
                } else {
                    wait = false;
                }
            }
            if (pleasexit) {
                alpha -= 0.05f * SettingsManager.modspeed * Time.deltaTime;
            }
            if (pleasexit) {
                if (alpha > 0) {
                    alpha -= 0.05f * SettingsManager.modspeed * Time.deltaTime;
                } else {
                    // Unsubscribing before the switch stops this callback from running on the
                    // discarded splash.
                    RemoveListenForUpdate ();
                    RemoveAllChildren ();
                    TitleScreen c = new TitleScreen ();
                    SceneManager.switchToNewScene (c);
                }
            } else {
                if (alpha < 1) {
                    alpha += 0.05f * SettingsManager.modspeed * Time.deltaTime;
                }
            }
            animate ();
        } else {
            if (AtlasLoader.LoadedAllAtlases) {
                if (Options.SetResRestart) {
                    Options.SetResRestart = false;
                    SpaceManager b = new SpaceManager (false);
                    SceneManager.switchToNewScene (b);
                    return;
                }
                if (Options.SetResMainMenu) {
                    Options.SetResMainMenu = false;
                    SceneManager.switchToNewScene (new NewLoadQuiteScreen ());
                    return;
                }
                CRSoundManager.playMusics ("title", false);
                sprite = new FSprite ("zaldatec1");
                AddChild (sprite);
                // Loads zaldatec1 to zaldatec4; animate wraps frameIndex so the four frames loop.
                frames = new FAtlasElement[4];
                for (int r = 0; r < 4; r++) {
                    int q = r + 1;
                    frames [r] = Futile.atlasManager.GetElementWithName ("zaldatec" + q);
                }
                loaded = true;
                // The first bar sits at -sprite.width/2 + bar width - 1.5, and every bar shares y
                // 12.5. Each later bar is one bar width plus 1 further right, with extra gaps
                // between groups. The groups are 7, 7, one wide bar, 8, 7, 7 and 7, for 44 bars in
                // all.
                CHIPbar chipbar = new CHIPbar (false);
                chipbar.x = -sprite.width / 2;
                chipbar.x += chipbar.width - 1.5f;
                chipbar.y = 12.5f;
                AddChild (chipbar);
                bars.Add (chipbar);
                float width = chipbar.x;
                for (int r = 0; r < 6; r++) {
                    CHIPbar bar = new CHIPbar (false);
                    width += (chipbar.width + 1);
                    bar.x = width;
                    bar.y = chipbar.y;
                    AddChild (bar);
                    bars.Add (bar);
                }
                width += 3;
                for (int h = 0; h < 7; h++) {
                    CHIPbar bars2 = new CHIPbar (false);
                    width += (chipbar.width + 1);
                    bars2.x = width;
                    bars2.y = chipbar.y;
                    AddChild (bars2);
                    bars.Add (bars2);
                }
                width += 2.5f;
                // The wide bar advances by its own width instead of the narrow step, and the 1.5
                // taken off afterward tightens the gap before the next group.
                CHIPbar bars3 = new CHIPbar (true);
                width += bars3.width;
                bars3.x = width;
                bars3.y = chipbar.y;
                AddChild (bars3);
                bars.Add (bars3);
                width -= 1.5f;
                for (int j = 0; j < 8; j++) {
                    CHIPbar bars2 = new CHIPbar (false);
                    width += (chipbar.width + 1);
                    bars2.x = width;
                    bars2.y = chipbar.y;
                    AddChild (bars2);
                    bars.Add (bars2);
                }
                width += 3;
                for (int t = 0; t < 7; t++) {
                    CHIPbar bars2 = new CHIPbar (false);
                    width += (chipbar.width + 1);
                    bars2.x = width;
                    bars2.y = chipbar.y;
                    AddChild (bars2);
                    bars.Add (bars2);
                }
                width += 3;
                for (int u = 0; u < 7; u++) {
                    CHIPbar bars2 = new CHIPbar (false);
                    width += (chipbar.width + 1);
                    bars2.x = width;
                    bars2.y = chipbar.y;
                    AddChild (bars2);
                    bars.Add (bars2);
                }
                width += 3;
                for (int v = 0; v < 7; v++) {
                    CHIPbar bars2 = new CHIPbar (false);
                    width += (chipbar.width + 1);
                    bars2.x = width;
                    bars2.y = chipbar.y;
                    AddChild (bars2);
                    bars.Add (bars2);
                }
            }
        }
    }

    public void animate () {
        if (frameCount >= 6) {
            // timer falls once per step, not per frame, so the automatic exit depends on scaled
            // time reaching 6 on each of the 31 steps.
            timer--;
            amt1 = Random.Range(0, 20);
            amt2 = Random.Range(0, 20);
            amt3 = Random.Range(0, 20);
            frameIndex++;
            if (frameIndex >= 4) {
                frameIndex = 0;
            }
            frameCount = 0;
            sprite.element = frames[frameIndex];
            sprite.Redraw(false, false);
        }
        frameCount += SettingsManager.modspeed * Time.deltaTime;
    }
}
