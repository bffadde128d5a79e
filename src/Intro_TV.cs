/*
 * Shows a tv and a kid sliding toward each other under one message, then ends this chain of intro
 * scenes. Update moves the two sprites until the kid's top reaches the tv's centre and fades the
 * black cover out. Once the message is done, a key press fades the cover back in. At full cover
 * the scene tears down, removes the "cinematic" atlas and starts SpaceManager. The star loop runs
 * zero times, so the star list stays empty and moveStars has nothing to move.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Intro_TV : CRobject
{
    private List<BGStar> stars;
    private CRTextBox textbox;
    private bool done = false;
    private bool switched = false;

    private FSprite black;

    private CRobject kid;
    private CRobject tv;

    public Intro_TV()
    {

        shouldSortByZ = true;

        stars = new List<BGStar>();

        float currentX = -Futile.screen.halfWidth;

        // The bound is 0, so no stars are created.
        for (int i = 0; i < (0); i++)
        {
            BGStar star = new BGStar();
            star.setupRandomStar();

            while (star.getSpriteString() == "stars_asteroid")
            {
                star.setupRandomStar();
            }

            stars.Add(star);

            star.x = UnityEngine.Random.Range(-Futile.screen.halfWidth, Futile.screen.halfWidth);
            star.y = UnityEngine.Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);

            AddChild(star);
            star.sortZ = 1;

            if (star.sortZ <= 1)
            {
                star.MoveToBack();
                star.sortZ = -1;
            }
        }

        textbox = new CRTextBox(5, 5, 60, 5, FLabelAlignment.Center, false);
        textbox.top = Futile.screen.halfHeight - 10;
        AddChild(textbox);
        textbox.sortZ = 5;

        textbox.NewMessage("A new passion is now lit within human hearts.");

        tv = new CRobject();
        tv.setSprite("intro_tv");
        tv.sortZ = 4;
        // The tv's bottom edge sits at y = 0, and the kid is placed directly below with its top
        // touching the tv's bottom.
        tv.y = tv.height / 2;
        AddChild(tv);

        kid = new CRobject();
        kid.setSprite("intro_kid");
        kid.y = tv.y - tv.height / 2 - kid.height / 2;
        AddChild(kid);
        kid.sortZ = 5;
        

        black = new FSprite("Atlases/blackScreen1080");
        AddChild(black);
        black.sortZ = 11;
        black.scale = 2;

        ListenForUpdate(Update);
    }

    public void Update()
    {
        FPSlocker.Update();
        SpecialFX.updater();

        if (!done)
        {
            // The kid's top starts half a tv height below the tv centre. Each frame closes that
            // gap by 0.2 scaled units (0.1 from each sprite). Once the gap is closed, switched is
            // set and stays set.
            if (!switched && kid.y + (kid.height / 2) < tv.y)
            {
                kid.y += 0.1f * SettingsManager.modspeed * Time.deltaTime;
                tv.y -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
            }
            else
            {
                switched = true;
            }


            // The reveal fades at 0.01 per scaled unit, half the fade-out rate.
            if (black.alpha > 0)
                black.alpha -= 0.01f * SettingsManager.modspeed * Time.deltaTime;
            else
            {
                textbox.update();

                // Exit needs the slide finished, the message complete and a key held.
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

            if (black.alpha >= 1)
            {
                RemoveAllChildren();
                RemoveFromContainer();
                RemoveListenForUpdate();

                // The atlas is removed only after this scene's sprites have been removed.
                AtlasLoader.RemoveAnAtlas("cinematic");

                SpaceManager s = new SpaceManager(false);
                SceneManager.switchToNewScene(s);
                return;
            }
        }

        moveStars();

    }

    /// <summary>
    /// Same star recycling as the other scenes. With the empty list here, the scan finds nothing to
    /// move or replace.
    /// </summary>
    private void moveStars()
    {
        float speed = -0.0002f;
        float multiplyer = speed;
        int starsToAdd = 0;
        List<BGStar> starsToRemove = null;

        for (int i = 0; i < stars.Count; i++)
        {
            stars[i].x += multiplyer * stars[i].multiplayerSpeed;

            if (stars[i].x < (-Futile.screen.halfWidth - (stars[i].width / 2)))
            {
                if (starsToRemove == null)
                {
                    starsToRemove = new List<BGStar>();
                }
                starsToRemove.Add(stars[i]);
                starsToAdd++;
            }
        }

        if (starsToAdd > 0)
        {
            for (int i = 0; i < starsToAdd; i++)
            {

                BGStar star = new BGStar();
                star.setupRandomStar();

                while (star.getSpriteString() == "stars_asteroid")
                {
                    star.setupRandomStar();
                }

                stars.Add(star);
                star.sortZ = 1;

                // Both bounds lie past the right edge, so any new star would start off-screen.
                star.x = UnityEngine.Random.Range(Futile.screen.halfWidth + star.width * 2, Futile.screen.halfWidth + star.width);
                star.y = UnityEngine.Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);

                AddChild(star);
                star.MoveToBack();
            }
        }

        if (starsToRemove != null)
        {
            foreach (BGStar star in starsToRemove)
            {
                star.RemoveAllChildren();
                star.RemoveFromContainer();
                stars.Remove(star);
            }
            starsToRemove.Clear();
        }
    }
}
