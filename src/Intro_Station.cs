/*
 * Shows one station being replaced by another above a planet while ten small ships drift, under
 * two messages. The constructor builds the stars, the textbox, both stations (the old one hidden
 * at alpha 0), the planet, the ships and the black cover. Update fades the cover out and moves the
 * ships. The first key press after the first message starts a cross-fade between the stations and
 * fades the ships away. Once the old station is fully visible and the second message is done, a
 * key press fades the cover in and Intro_Interstellaria takes over.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Intro_Station : CRobject
{
    private List<BGStar> stars;
    private CRTextBox textbox;
    private bool done = false;
    private bool switched = false;

    private FSprite black;

    private CRobject newstation;
    private CRobject oldstation;
    private List<TactBullet> ships;

    private CRobject planet;

    public Intro_Station()
    {
        // The sortZ values set below stack the scene: stars -1, planet 2, ships 3, stations 4 and
        // 5, textbox 5, cover 11.
        shouldSortByZ = true;

        ships = new List<TactBullet>();

        SpecialFX specialFX = new SpecialFX();
        stars = new List<BGStar>();

        float currentX = -Futile.screen.halfWidth;

        for (int i = 0; i < (Futile.screen.halfWidth / 2); i++)
        {
            BGStar star = new BGStar();
            star.setupRandomStar();

            // Re-rolls until the star is not the asteroid sprite.
            while (star.getSpriteString() == "stars_asteroid")
            {
                star.setupRandomStar();
            }

            stars.Add(star);

            star.x = UnityEngine.Random.Range(-Futile.screen.halfWidth, Futile.screen.halfWidth);
            star.y = UnityEngine.Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);

            AddChild(star);
            star.sortZ = 1;

            // sortZ was just set to 1, so this always runs and every initial star ends at sortZ
            // -1.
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

        textbox.NewMessage("The Empire's reign was a golden age for the elite and Wealthy.");

        newstation = new CRobject();
        newstation.setSprite("intro_kurshastation");
        AddChild(newstation);
        newstation.sortZ = 5;

        oldstation = new CRobject();
        oldstation.setSprite("intro_oldstation");
        AddChild(oldstation);
        oldstation.sortZ = 4;
        oldstation.alpha = 0;

        planet = new CRobject();
        planet.setSprite("title_hq");
        // Places the planet's bottom edge on the bottom of the screen.
        planet.y = -Futile.screen.height / 2;
        planet.y += planet.height / 2;
        AddChild(planet);
        planet.sortZ = 2;


        for (int i = 0; i < 10; i++)
        {
            string which = string.Empty;
            int ran = UnityEngine.Random.Range(0, 10);
            // Range(0, 10) returns 0 to 9, so 6 to 9 (40%) picks the dot sprite and 0 to 5 (60%)
            // picks the line sprite.
            if(ran > 5)
            {
                which = "intro_kurshadot";
            }
            else
            {
                which = "intro_kurshaline";
            }
            TactBullet ship = new TactBullet(which);
            // Each ship gets its own random speed and a goal at the origin. TactBullet.update does
            // the moving.
            ship.speed = UnityEngine.Random.Range(0.02f, 0.2f);
            ship.goal = Vector2.zero;
            ship.sortZ = 3;

            ship.x = UnityEngine.Random.Range(-Futile.screen.halfWidth, Futile.screen.halfWidth);
            ship.y = UnityEngine.Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);

            AddChild(ship);
            ships.Add(ship);

        }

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

            // Before the switch the ships move; after it they only fade. When a ship reaches zero
            // it is removed and the loop breaks, so at most one ship goes per frame and the ships
            // after it miss that frame's fade.
            for (int i = 0; i < ships.Count; i++)
            {
                if (!switched)
                {
                    ships[i].update();
                }
                else
                {
                    ships[i].alpha -= 0.01f * SettingsManager.modspeed * Time.deltaTime;

                    if(ships[i].alpha <= 0)
                    {
                        ships.RemoveAt(i);
                        break;
                    }
                }
            }

            if (switched)
            {
                // Both stations cross-fade at 0.01 per scaled unit. Alpha can pass 1 slightly,
                // which the >= 1 exit check allows.
                if (oldstation.alpha < 1)
                {
                    oldstation.alpha += 0.01f * SettingsManager.modspeed * Time.deltaTime;
                }

                if (newstation.alpha > 0)
                {
                    newstation.alpha -= 0.01f * SettingsManager.modspeed * Time.deltaTime;
                }
            }

            if (!switched && textbox.Completed() && UnityEngine.Input.anyKey)
            {
                // The old station starts from a small alpha proportional to this frame's time, and
                // the cross-fade above raises it from there.
                oldstation.alpha = 0.5f*SettingsManager.modspeed * Time.deltaTime;
                switched = true;
                textbox.NewMessage("Though the Old Empire had fallen, a dagger of poverty and recession hit next.");

            }



            if (black.alpha > 0)
                black.alpha -= 0.01f * SettingsManager.modspeed * Time.deltaTime;
            else
            {
                textbox.update();

                // Exit needs the old station fully opaque, the second message finished and a key
                // held.
                if (switched && oldstation.alpha >= 1 && textbox.Completed() && UnityEngine.Input.anyKey)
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
            // Intro_Interstellaria.
            if (black.alpha >= 1)
            {
                RemoveAllChildren();
                RemoveFromContainer();
                RemoveListenForUpdate();

                Intro_Interstellaria i = new Intro_Interstellaria();
                SceneManager.switchToNewScene(i);
                return;
            }
        }

        moveStars();

    }

    /// <summary>
    /// Recycles stars the same way as the other intro scenes: collect stars that have left on the
    /// left, spawn as many past the right edge, then remove the old ones.
    /// </summary>
    private void moveStars()
    {
        float speed = -0.0002f;
        float multiplyer = speed;
        int starsToAdd = 0;
        List<BGStar> starsToRemove = null;

        for (int i = 0; i < stars.Count; i++)
        {
            // This step is not scaled by modspeed or frame time, so the scroll speed here follows
            // the frame rate.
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

                // Both bounds lie one to two star widths past the right edge, so new stars start
                // off-screen.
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
