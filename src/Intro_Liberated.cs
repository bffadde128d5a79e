/*
 * Plays one intro cutscene. A human ship fires on kursha, the text advances on key presses, and
 * then a rocket flies from kaidun into kursha, with the whole scene shaking on each hit. The
 * constructor builds the star field, the textbox, the sprites and a full-screen black cover, then
 * registers Update. Update fades the cover out and triggers the shot once. It waits for the shot
 * to fade before typing text. After the second message and the rocket's impact, a key press sets
 * done, the cover fades back in and Intro_Station replaces the scene. rattleShip shakes this node
 * itself, not a child.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Intro_Liberated : CRobject
{
    private List<BGStar> stars;
    private CRTextBox textbox;
    /// <summary>
    /// done, switched and fired are one-way flags that are only ever set to true, so the scene only
    /// moves forward: fade-in, shot, second message, fade-out.
    /// </summary>
    private bool done = false;
    private bool switched = false;
    private bool fired = false;

    private FSprite black;

    private CRobject kaidun;
    private CRobject kursha;

    private CRobject human;
    private CRobject introShot;
    private CRobject introRocket;

    /// <summary>
    /// Shake state. originalPosition is the rest point, reset to zero at each new shake.
    /// rattleAmount counts the shake steps left, and rattlePower sets how far each step moves.
    /// </summary>
    private Vector2 originalPosition = new Vector2(0, 0);
    private int rattleAmount = 0;
    public bool isBeingRattled = false;
    private float rattlePower = 0;

    public Intro_Liberated()
    {
        stars = new List<BGStar>();

        float currentX = -Futile.screen.halfWidth;

        // The star count scales with screen width: a half-width of 480 gives 120 stars.
        for (int i = 0; i < (Futile.screen.halfWidth / 4); i++)
        {
            BGStar star = new BGStar();
            star.setupRandomStar();

            // Re-rolls until the star is not the asteroid sprite, so the background only holds
            // plain stars.
            while (star.getSpriteString() == "stars_asteroid")
            {
                star.setupRandomStar();
            }

            stars.Add(star);

            star.x = UnityEngine.Random.Range(-Futile.screen.halfWidth, Futile.screen.halfWidth);
            star.y = UnityEngine.Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);

            AddChild(star);
            star.sortZ = 1;

            // sortZ was just set to 1, so this branch runs for every star: each is moved behind
            // earlier children and ends at sortZ -1.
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

        textbox.NewMessage("The sentients fought back");

        human = new CRobject();
        human.setSprite("intro_humanship");
        AddChild(human);
        human.sortZ = 3;

        human.x = Futile.screen.halfWidth / 2;
        human.y = Futile.screen.halfHeight / 2;

        kaidun = new CRobject();
        kaidun.setSprite("intro_kaidun");
        // Offsetting the centre by half the sprite size puts kaidun in the bottom-left corner,
        // with its left and bottom edges 4 units past the screen edges.
        kaidun.x = 0 - Futile.screen.halfWidth + kaidun.width / 2 - 4;
        kaidun.y = 0 - Futile.screen.halfHeight + kaidun.height / 2 - 4;
        AddChild(kaidun);
        kaidun.sortZ = 6;

        kursha = new CRobject();
        kursha.setSprite("intro_kurshafrig");
        AddChild(kursha);
        kursha.sortZ = 5;

        // A full-screen black cover drawn above everything (sortZ 11, doubled scale). Its alpha is
        // faded down to reveal the scene and back up to leave it.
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
            // Each step is scaled by modspeed and frame time, so the drift follows elapsed time
            // rather than frame count.
            human.x += 0.02f * SettingsManager.modspeed * Time.deltaTime;
            human.y -= 0.01f * SettingsManager.modspeed * Time.deltaTime;

            kursha.x += 0.002f * SettingsManager.modspeed * Time.deltaTime;
            kursha.y += 0.002f * SettingsManager.modspeed * Time.deltaTime;


            if (black.alpha > 0)
            {
                black.alpha -= 0.02f * SettingsManager.modspeed * Time.deltaTime;
            }
            else
            {

                // fired makes this run once, on the first frame the cover is fully clear. The shot
                // is attached to the human ship, a medium explosion goes to kursha's right side,
                // and the scene shakes.
                if (!fired)
                {
                    fired = true;
                    introShot = new CRobject();
                    introShot.setSprite("intro_shot");
                    human.AddChild(introShot);

                    FXObject a = new FXObject();
                    a.callMediumExplode();
                    kursha.AddChild(a);
                    a.x = kursha.width / 2 - 5;
                    SpecialFX.runSpecialEffect(a);

                    // These are in the human ship's local space: the shot's right edge sits 5
                    // units right of the ship centre, and its bottom lines up with the ship's
                    // bottom.
                    introShot.x = 0-introShot.width / 2;
                    introShot.x += 5;
                    introShot.y = 0-(human.height / 2) + (introShot.height / 2);

                    setAndRattleShip(10);

                }

                if (introShot.alpha > 0)
                {
                    introShot.alpha -= 0.05f * SettingsManager.modspeed * Time.deltaTime;
                }

                // introRocket is null until the second message starts and has no container once it
                // has hit, so this steers it only while it is in flight.
                if (introRocket != null && introRocket.container != null)
                {
                    updateMissile();
                    // The hit test uses the rocket's position in this node's space. The explosion
                    // is converted into kursha's local space because it is added as kursha's
                    // child.
                    if (kursha.boundingBox().Contains(introRocket.GetPosition()))
                    {
                        FXObject a = new FXObject();
                        a.callHugeExplode();
                        kursha.AddChild(a);
                        a.SetPosition(kursha.OtherToLocal(this, introRocket.GetPosition()));
                        SpecialFX.runSpecialEffect(a);

                        // If the first shake is still running, this only resets rattlePower to 25.
                        // rattleAmount keeps counting down, so the shake is not lengthened.
                        setAndRattleShip(10);
                        
                        // Removing the rocket clears its container, which ends the steering block
                        // above and meets the done check below.
                        introRocket.RemoveFromContainer();
                        

                    }

                }

                // Text only starts typing once the shot sprite has faded out completely.
                if (introShot != null && introShot.alpha <= 0)
                {

                    textbox.update();
                }

                // anyKey is true while any key is held, so a key still down when the first message
                // completes advances it at once.
                if (!switched && textbox.Completed() && UnityEngine.Input.anyKey)
                {
                    switched = true;
                    textbox.NewMessage("The war lasted almost 25 years, but the galaxy was liberated from the empire.");

                    introRocket = new CRobject();
                    introRocket.setSprite("intro_rocket");
                    introRocket.sortZ = 5;
                    // The rocket starts at kaidun's centre in this node's space, and updateMissile
                    // then steers it toward kursha.
                    introRocket.x = kaidun.x;
                    introRocket.y = kaidun.y;
                    AddChild(introRocket);

                    FXObject a = new FXObject();
                    a.callSmallExplode();
                    a.SetPosition(introRocket.GetPosition());
                    AddChild(a);
                    SpecialFX.runSpecialEffect(a);
                }

                // Leaving needs all of these: the second message complete, the rocket created and
                // then removed on impact, and a key held.
                if (switched && textbox.Completed() && introRocket != null && introRocket.container == null && UnityEngine.Input.anyKey)
                    done = true;

            }
        }
        else
        {
            black.alpha += 0.02f * SettingsManager.modspeed * Time.deltaTime;

            // At full cover the scene clears its children, stops updating, detaches itself and
            // hands over to Intro_Station. The return skips the rest of this frame.
            if (black.alpha >= 1)
            {
                RemoveAllChildren();
                RemoveListenForUpdate();
                RemoveFromContainer();

                Intro_Station s = new Intro_Station();
                SceneManager.switchToNewScene(s);
                return;
            }
        }

        // Stars keep scrolling, and any shake keeps stepping, during the fade-out as well.
        moveStars();
        

        // Each frame steps an active shake once. setAndRattleShip also steps it when called, so
        // the frame of a hit moves twice.
        if (isBeingRattled)
        {
            rattleShip();
        }


    }

    /// <summary>
    /// Scrolls the stars left, each at its own speed factor, and replaces every star that has fully
    /// left the screen. Stars to remove are collected during the scan and removed afterwards, so
    /// the list is not changed while it is being indexed. The same number of new stars is spawned,
    /// keeping the count constant.
    /// </summary>
    private void moveStars()
    {
        float speed = -0.0001f;
        float multiplyer = speed;
        int starsToAdd = 0;
        List<BGStar> starsToRemove = null;

        for (int i = 0; i < stars.Count; i++)
        {
            stars[i].x += multiplyer * stars[i].multiplayerSpeed * SettingsManager.modspeed * Time.deltaTime;

            // A star counts as gone once its right edge (centre plus half its width) is left of
            // the screen's left edge.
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

                // Both bounds lie one to two star widths past the right edge, so new stars appear
                // off-screen and scroll in.
                star.x = UnityEngine.Random.Range(Futile.screen.halfWidth + star.width * 2, Futile.screen.halfWidth + star.width);
                star.y = UnityEngine.Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);

                AddChild(star);
                // New stars go behind the other children, but unlike the initial stars they keep
                // sortZ 1.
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

    #region rattel

    /// <summary>
    /// Starts a shake scaled from power: 10 gives rattlePower 25. Zero or negative power does
    /// nothing.
    /// </summary>
    public void setAndRattleShip(float power)
    {
        if (power > 0)
        {
            rattlePower = power * 2.5f;
            rattleShip();
        }

    }

    public void rattleShip()
    {
        // A new shake only begins when none is running. rattlePower 25 is at least 5, so the shake
        // lasts 25 steps. A rattlePower of 2.5 truncates to 2 and gives 6 steps, and rattlePower
        // then rises to 4.5. A rattlePower of 50 or more caps the steps at 20.
        if (!isBeingRattled && rattleAmount == 0)
        {
            isBeingRattled = true;
            originalPosition = Vector2.zero;

            if (rattlePower < 5)
            {
                rattleAmount = (int)rattlePower * 3;
                rattlePower += 2;

                if (rattleAmount == 0)
                {
                    rattleAmount = 1;
                }
            }
            else
            {
                rattleAmount = (int)rattlePower;
            }

            if (rattlePower >= 50)
            {
                rattleAmount = 20;
            }



        }

        if (isBeingRattled)
        {

            // Each step snaps back to the rest point before applying a new offset, so offsets
            // never build up.
            if (x != originalPosition.x)
            {
                x = originalPosition.x;
            }

            if (y != originalPosition.y)
            {
                y = originalPosition.y;
            }

            // The offset is a fifth of rattlePower, capped at 10: power 25 gives 5 units.
            // Random.Range(0, 10) returns 0 to 9, so values 6 to 9 (40%) flip the sign, and
            // separately pick x over y.
            float movement = rattlePower / 5;

            if (movement > 10) movement = 10;

            int randNum = UnityEngine.Random.Range(0, 10);

            if (randNum > 5) movement *= -1;

            int randNum2 = UnityEngine.Random.Range(0, 10);

            if (randNum2 > 5)
            {
                x += movement;

            }
            else
            {
                y += movement;

            }

            rattleAmount--;

            // On the last step the node returns to the rest point, the state is cleared for the
            // next shake, and the position is floored to whole units.
            if (rattleAmount == 0)
            {
                isBeingRattled = false;
                x = originalPosition.x;
                y = originalPosition.y;
                rattleAmount = 0;
                rattlePower = 0;

                x = Mathf.Floor(x);
                y = Mathf.Floor(y);
            }
        }
    }

    /// <summary>
    /// Returns the direction from origin to target in degrees with its sign flipped: a target
    /// straight above gives -90.
    /// </summary>
    protected float getAngle(Vector2 origin, Vector2 target)
    {
        float angleThingo = 0;

        float angle = Mathf.Atan2(target.y - origin.y, target.x - origin.x);

        angleThingo = angle * -57.295776f;

        return angleThingo;
    }

    #endregion

    /// <summary>
    /// Moves the rocket a fixed 16 units per call straight toward kursha's position. The step does
    /// not scale with frame time or modspeed.
    /// </summary>
    public void updateMissile()
    {
        float angle = Mathf.Atan2(kursha.y - introRocket.y, kursha.x - introRocket.x);
        float xMove = Mathf.Cos(angle) * 16;
        float yMove = Mathf.Sin(angle) * 16;

        introRocket.x += xMove;
        introRocket.y += yMove;
    }
}
