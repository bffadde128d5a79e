/*
 * Shows one message. A key press then clears the text and fades in an advert sprite. Once the
 * advert is fully visible and another key is pressed, the black cover fades back in and Intro_TV
 * takes over. The star loop runs zero times, so there is no star field and moveStars finds
 * nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Intro_Tradeco : CRobject
{
    private List<BGStar> stars;
    private CRTextBox textbox;
    private bool done = false;
    private bool switched = false;

    private FSprite black;

    private CRobject ad;

    public Intro_Tradeco()
    {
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
        // The textbox top is at y 10, near the screen middle rather than the top edge the other
        // scenes use.
        textbox.top = 10;
        AddChild(textbox);
        textbox.sortZ = 5;

        textbox.NewMessage("Entrepreneurs quickly rose to take advantage of this new technology, creating a golden age of space industry.");

        ad = new CRobject();
        ad.setSprite("intro_tradeco");
        AddChild(ad);
        // The advert starts hidden and only fades in after the switch.
        ad.alpha = 0;
        ad.sortZ = 6;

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
            if (!switched && textbox.Completed() && UnityEngine.Input.anyKey)
            {
                switched = true;
                // A single space replaces the message, so the textbox still has a message to
                // complete before the exit check passes.
                textbox.NewMessage(" ");

            }

            if (switched && ad.alpha < 1)
            {
                // The advert fades in at 0.1 per scaled unit, ten times the cover's reveal rate.
                // It can pass 1 slightly, which the >= 1 check allows.
                ad.alpha += 0.1f * SettingsManager.modspeed * Time.deltaTime;
            }

            if (black.alpha > 0)
                black.alpha -= 0.01f * SettingsManager.modspeed * Time.deltaTime;
            else
            {
                textbox.update();

                // Exit needs the advert fully opaque, the blank message complete and a key held.
                if (switched && ad.alpha >= 1 && textbox.Completed() && UnityEngine.Input.anyKey)
                {
                    done = true;
                    return;
                }

            }
        }
        else
        {
            black.alpha += 0.02f * SettingsManager.modspeed * Time.deltaTime;

            // At full cover the scene tears down, detaches, stops updating and switches to
            // Intro_TV.
            if (black.alpha >= 1)
            {
                RemoveAllChildren();
                RemoveFromContainer();
                RemoveListenForUpdate();

                Intro_TV t = new Intro_TV();
                SceneManager.switchToNewScene(t);
                return;
            }
        }

        moveStars();

    }

    /// <summary>
    /// Recycles stars that leave on the left with new ones past the right edge. It does nothing
    /// here because the list is empty.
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
