/*
 * Opening intro scene. It loads the "cinematic" atlas, then shows scrolling stars, a skip hint and
 * two messages, with random explosions across the screen after the first key press. Update pumps
 * the atlas loader until loading finishes, builds the scene on the next frame, then fades the
 * black cover out, types the text and spawns effects. Escape jumps to Intro_TV. Otherwise, after
 * the second message a key press fades the cover back in and hands over to Intro_oldEmpire. The
 * atlas stays loaded after this scene; Intro_TV is the scene that removes it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Intro_Stars : CRobject
{
    private List<BGStar> stars;
    private CRTextBox textbox;
    private bool done = false;
    private bool switched = false;

    private FSprite black;

    public Intro_Stars()
    {
        // The atlas is requested here, but every sprite is created in Update only after loading
        // finishes, since they are drawn from it.
        AtlasLoader.LoadAnAtlas("Atlases/", "cinematic");

        ListenForUpdate(Update);
    }

    /// <summary>
    /// Guards the one-time scene build. The frame that builds the scene returns before any fade or
    /// input handling.
    /// </summary>
    bool loaded = false;
    public void Update()
    {
        
        // Until loading completes, each frame only advances the loader.
        if(!AtlasLoader.LoadedAllAtlases)
        {
            AtlasLoader.Update();
            return;
        }

        if (!loaded)
        {
            loaded = true;

            shouldSortByZ = true;

            SpecialFX specialFX = new SpecialFX();

            stars = new List<BGStar>();

            float currentX = -Futile.screen.halfWidth;

            // A half-width of 480 gives 240 stars, twice the density used in Intro_Liberated.
            for (int i = 0; i < (Futile.screen.halfWidth / 2); i++)
            {
                BGStar star = new BGStar();
                star.setupRandomStar();

                // Re-rolls until the star is not the asteroid sprite.
                while(star.getSpriteString() == "stars_asteroid")
                {
                    star.setupRandomStar();
                }

                stars.Add(star);

                star.x = UnityEngine.Random.Range(-Futile.screen.halfWidth, Futile.screen.halfWidth);
                star.y = UnityEngine.Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);

                AddChild(star);
                star.sortZ = 1;

                // sortZ was just set to 1, so this always runs: every initial star moves to the
                // back and ends at sortZ -1.
                if (star.sortZ <= 1)
                {
                    star.MoveToBack();
                    star.sortZ = -1;
                }
            }

            // The skip hint is anchored to the bottom-right corner, right-aligned 4 units in from
            // the edge and 10 units above the bottom, at half size.
            FLabel skipLabel = new FLabel("emulogic", "Press [ESC] to skip");
            skipLabel.scale = 0.5f;
            skipLabel.alignment = FLabelAlignment.Right;
            skipLabel.y = -Futile.screen.height / 2;
            skipLabel.y += 10;
            skipLabel.x = (Futile.screen.width / 2);
            skipLabel.x -= 4;
            AddChild(skipLabel);
            skipLabel.sortZ = 10;

            textbox = new CRTextBox(5, 5, 60, 5, FLabelAlignment.Center, false);
            textbox.top = Futile.screen.halfHeight - 10;
            AddChild(textbox);
            textbox.sortZ = 5;

            textbox.NewMessage("Space. A vast and dangerous abyss...\n(click to continue)");



            // The black cover sits at sortZ 11, so it hides the whole scene, including the skip
            // hint, until it fades.
            black = new FSprite("Atlases/blackScreen1080");
            AddChild(black);
            black.sortZ = 11;
            black.scale = 2;

            // The sound manager is updated once before the intro music is swapped in, and then
            // again on every later frame.
            CRSoundManager.getInstance().update();
            CRSoundManager.hardSwapMusic("intro",false);

            return;
        }

        FPSlocker.Update();
        SpecialFX.updater();
        CRSoundManager.getInstance().update();

        if (!done)
        {
            // Escape is read on key release and only before done is set. The scene clears its
            // children and its update listener, then goes straight to Intro_TV without a fade.
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                RemoveAllChildren();
                RemoveListenForUpdate();

                SceneManager.switchToNewScene(new Intro_TV());

                return;
            }

            // The first advance waits for the first message to finish typing. A big explosion at a
            // random screen point marks the switch.
            if (!switched && textbox.Completed() && UnityEngine.Input.anyKey)
            {
                FXObject fx = new FXObject();
                fx.CallTactExplodeBig();
                fx.x = UnityEngine.Random.Range(-Futile.screen.halfWidth, Futile.screen.halfWidth);
                fx.y = UnityEngine.Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);
                AddChild(fx);
                SpecialFX.runSpecialEffect(fx);
                switched = true;
                textbox.NewMessage("When humankind finally dipped their toe into an ocean of stars they found themselves thrust into war.");
                

            }

            if (switched)
            {
                // Range(0, 200) returns 0 to 199. Six specific values each trigger one effect, so
                // about 3% of frames (6 in 200), roughly one in 33, spawn an explosion or hit
                // effect.
                int randir = UnityEngine.Random.Range(0, 200);

                if(randir == 50)
                {
                    FXObject fx = new FXObject();
                    fx.CallTactExplodeMedium();
                    fx.x = UnityEngine.Random.Range(-Futile.screen.halfWidth, Futile.screen.halfWidth);
                    fx.y = UnityEngine.Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);
                    AddChild(fx);
                    SpecialFX.runSpecialEffect(fx);
                }

                if (randir == 75)
                {
                    FXObject fx = new FXObject();
                    fx.CallTactExplodeSmall();
                    fx.x = UnityEngine.Random.Range(-Futile.screen.halfWidth, Futile.screen.halfWidth);
                    fx.y = UnityEngine.Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);
                    AddChild(fx);
                    SpecialFX.runSpecialEffect(fx);
                }

                if (randir == 100)
                {
                    FXObject fx = new FXObject();
                    fx.CallTactExplodeBig();
                    fx.x = UnityEngine.Random.Range(-Futile.screen.halfWidth, Futile.screen.halfWidth);
                    fx.y = UnityEngine.Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);
                    AddChild(fx);
                    SpecialFX.runSpecialEffect(fx);
                }

                if (randir == 25)
                {
                    FXObject fx = new FXObject();
                    fx.CallTactExplodeHuge();
                    fx.x = UnityEngine.Random.Range(-Futile.screen.halfWidth, Futile.screen.halfWidth);
                    fx.y = UnityEngine.Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);
                    AddChild(fx);
                    SpecialFX.runSpecialEffect(fx);
                }

                if (randir == 125)
                {
                    FXObject fx = new FXObject();
                    fx.CallTactExplodeNuke();
                    fx.x = UnityEngine.Random.Range(-Futile.screen.halfWidth, Futile.screen.halfWidth);
                    fx.y = UnityEngine.Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);
                    AddChild(fx);
                    SpecialFX.runSpecialEffect(fx);
                }

                if (randir == 150)
                {
                    FXObject fx = new FXObject();
                    fx.callRedHitGFX();
                    fx.x = UnityEngine.Random.Range(-Futile.screen.halfWidth, Futile.screen.halfWidth);
                    fx.y = UnityEngine.Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);
                    AddChild(fx);
                    SpecialFX.runSpecialEffect(fx);
                }
            }



            // The reveal fades at 0.01 per scaled time unit, half the 0.02 fade-out rate, so it
            // takes twice as long.
            if(black.alpha > 0)
                black.alpha -= 0.01f * SettingsManager.modspeed * Time.deltaTime;
            else
                {
                    // Text typing and the exit check both wait until the cover is fully clear.
                    textbox.update();

                    if (switched && textbox.Completed() && UnityEngine.Input.anyKey)
                    {
                        done = true;
                        return;
                    }
                }

        }
        else
        {
            black.alpha += 0.02f * SettingsManager.modspeed * Time.deltaTime;

            // At full cover the scene tears down its children, detaches, stops updating and
            // switches to Intro_oldEmpire.
            if (black.alpha >= 1)
            {
                RemoveAllChildren();
                RemoveFromContainer();
                RemoveListenForUpdate();

                Intro_oldEmpire e = new Intro_oldEmpire();
                SceneManager.switchToNewScene(e);
                return;
            }
        }

        // Stars scroll during play and fade-out, but not while the atlas is loading.
        moveStars();

    }

    /// <summary>
    /// Moves stars left at twice Intro_Liberated's base speed. It collects stars that have left the
    /// screen, spawns the same number past the right edge, then removes the old ones, so the count
    /// stays constant.
    /// </summary>
    private void moveStars()
    {
        float speed = -0.0002f;
        float multiplyer = speed;
        int starsToAdd = 0;
        List<BGStar> starsToRemove = null;

        for (int i = 0; i < stars.Count; i++)
        {
            stars[i].x += multiplyer * stars[i].multiplayerSpeed * SettingsManager.modspeed * Time.deltaTime; 

            // A star counts as gone once its right edge is left of the screen's left edge.
            if(stars[i].x < (-Futile.screen.halfWidth - (stars[i].width/2)))
            {
                if(starsToRemove == null)
                {
                    starsToRemove = new List<BGStar>();
                }
                starsToRemove.Add(stars[i]);
                starsToAdd++;
            }
        }

        if(starsToAdd > 0)
        {
            for(int i = 0; i < starsToAdd; i++)
            {
                
                BGStar star = new BGStar();
                star.setupRandomStar();

                while (star.getSpriteString() == "stars_asteroid")
                {
                    star.setupRandomStar();
                }

                stars.Add(star);
                star.sortZ = 1;

                // Both bounds lie one to two star widths past the right edge, so replacements
                // start off-screen.
                star.x = UnityEngine.Random.Range(Futile.screen.halfWidth + star.width * 2, Futile.screen.halfWidth + star.width);
                star.y = UnityEngine.Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);

                AddChild(star);
                star.MoveToBack();
            }
        }

        if(starsToRemove != null)
        {
            // Removal happens only after the scan and the spawning, so the indexed loop above
            // never sees the list shrink.
            foreach(BGStar star in starsToRemove)
            {
                star.RemoveAllChildren();
                star.RemoveFromContainer();
                stars.Remove(star);
            }
            starsToRemove.Clear();
        }
    }
}
