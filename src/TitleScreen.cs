/*
 * Runs the title screen as a Futile container that builds itself lazily and animates every frame.
 * The constructor subscribes update, which ticks AtlasLoader and, once LoadedAllAtlases is true,
 * creates all sprites and labels in one pass and sets loaded so that setup does not repeat. After
 * that, each update runs the sound and frame-rate managers, slides the title, scrolls the star
 * field, fades the container in, drifts the planets and flickers the sun layers. The first key
 * press other than Escape calls startGame, and the resulting non-null options screen makes the
 * title lift and hides the prompt.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class TitleScreen : FContainer
{
    private FSprite smallplanet, blueplanet, redplanet, sunFront, sunMid, sunBack;
    private FSprite title;
    private FLabel presstobegin;
    private FSprite galaxy;
    /// <summary>
    /// Reduced by modspeed * deltaTime each frame; when it reaches zero the sun layers flicker and
    /// it resets to origSunCooldown.
    /// </summary>
    private float sunCooldown = 3f;
    private float origSunCooldown = 3f;
    private List<BGStar> stars;
    public bool loaded = false;
    /// <summary>
    /// Shown in the corner as "v" plus this text, and compared with StatsAndModiferManager.version
    /// to decide whether to show an out-of-date notice.
    /// </summary>
    private string version = "1.05c";
    /// <summary>
    /// Null until the first accepted key press; update treats any non-null value as the options
    /// screen being open.
    /// </summary>
    public NewLoadQuiteScreen options;
    public bool move = false;
    public float speed = 3;
    public Vector2 displayPosition, liftPosition;

    public TitleScreen()
    {
        // No sprites are built here; update creates them once AtlasLoader.LoadedAllAtlases is
        // true.
        this.ListenForUpdate(update);
        
    }

    /// <summary>
    /// Does nothing until the cooldown runs out, then nudges the back and mid sun alphas by small
    /// random amounts.
    /// </summary>
    private void sunUpdate()
    {
        this.sunCooldown = this.sunCooldown - SettingsManager.modspeed * Time.deltaTime;
        if (this.sunCooldown <= 0)
        {
            this.sunCooldown = this.origSunCooldown;
            // The magnitude is 0 to 9 hundredths. The sign roll over 0 to 24 makes it negative for
            // 19 of its 25 values, so the back layer mostly dims.
            int roll = UnityEngine.Random.Range(0, 10);
            float change = roll;
            change *= 0.01f;
            roll = UnityEngine.Random.Range(0, 25);
            if (roll > 5)
            {
                change *= -1f;
            }
            if (this.sunBack.alpha + change <= 1f)
            {
                FSprite backSprite = this.sunBack;
                // The step is also scaled by modspeed * deltaTime. For example, a change of -0.05
                // at deltaTime 0.016 and modspeed 1 lowers alpha by only 0.0008.
                backSprite.alpha += change * SettingsManager.modspeed * Time.deltaTime;
            }
            // Once dimmed to 0.2 or below, the back layer snaps back to full alpha, which produces
            // the flicker.
            if (this.sunBack.alpha <= 0.20000000298023224)
            {
                this.sunBack.alpha = 1;
            }
            // The mid layer uses a wider magnitude of 0 to 24 hundredths. It turns negative only
            // for rolls 6 to 9, which is 4 of 10 values, so it dims less often than the back
            // layer.
            roll = UnityEngine.Random.Range(0, 25);
            change = roll;
            change = change * 0.01f;
            roll = UnityEngine.Random.Range(0, 10);
            if (roll > 5)
            {
                change *= -1f;
            }
            if (this.sunMid.alpha + change <= 1f)
            {
                FSprite midSprite = this.sunMid;
                midSprite.alpha += change * SettingsManager.modspeed * Time.deltaTime;
            }
            if (this.sunMid.alpha <= 0.2f)
            {
                this.sunMid.alpha = 1;
            }
            roll = UnityEngine.Random.Range(0, 10);
            change =roll;
            change *= 0.01f;
            roll = UnityEngine.Random.Range(0, 10);
            if (roll > 5)
            {
                change *= -1f;
            }
            if (this.sunFront.alpha - change <= 0.8f || this.sunFront.alpha + change > 1f)
            {
                return;
            }
        }
    }


    /// <summary>
    /// Adds the options screen as a child and gives it a back-reference to this screen. Once
    /// options is set, update stops accepting the start key and lifts the title.
    /// </summary>
    private void startGame()
    {
       

        this.options = new NewLoadQuiteScreen();
        this.options.title = this;
        AddChild(this.options);
    }

    public void update()
    {
        AtlasLoader.Update();
        if (this.loaded)
        {
            CRSoundManager.getInstance().update();
            FPSlocker.Update();

            Boolean check = true;
            // check is true only while no options screen exists, and it selects the idle or
            // options-open behaviour below.
            if (options != null) check = false;
            if (check)
            {

                // Slides down toward displayPosition, clamping so that the step cannot overshoot
                // it.
                if (this.title.y > this.displayPosition.y)
                {
                    this.title.y -= this.speed * SettingsManager.modspeed * Time.deltaTime;
                    if (this.title.y < this.displayPosition.y)
                    {
                        this.title.y = this.displayPosition.y;
                    }
                }
            }
            else
            {
                // With options open, the title rises to liftPosition, clamping the same way.
                if (this.title.y < this.liftPosition.y)
                {
                    this.title.y += this.speed * SettingsManager.modspeed * Time.deltaTime;
                    if (this.title.y > this.liftPosition.y)
                    {
                        this.title.y = this.liftPosition.y;
                    }
                }
            }

            this.moveStars();
            // Fades the whole container in from the alpha of 0 set during setup, at 0.05 per
            // scaled step.
            if (this.alpha < 1f)
            {
                this.alpha += 0.05f * SettingsManager.modspeed * Time.deltaTime;
            }
            this.redplanet.x -= 0.003f * SettingsManager.modspeed * Time.deltaTime;
            this.blueplanet.x -= 0.002f * SettingsManager.modspeed * Time.deltaTime;
            this.smallplanet.x -= 0.001f * SettingsManager.modspeed * Time.deltaTime;
            this.sunUpdate();
            if (check)
            {
                // While idle, the prompt fades out and jumps back to full alpha, so it blinks.
                this.presstobegin.alpha -= 0.02f * SettingsManager.modspeed * Time.deltaTime;
                if (this.presstobegin.alpha <= 0f)
                {
                    this.presstobegin.alpha = 1f;
                }
            }
            else
            {
                if (this.presstobegin.alpha > 0f)
                {
                    this.presstobegin.alpha = 0f;
                }
            }
            // Escape is excluded from the start keys, and the check flag lets the options screen
            // be created only once.
            if (check && Input.anyKey && !Input.GetKey(KeyCode.Escape))
            {
                MouseManager.registerLeftUsed();
                this.startGame();
            }
        }
        else if (AtlasLoader.LoadedAllAtlases)
        {

            loaded = true;
            
            this.stars = new List<BGStar>();
            // Orders children by sortZ: stars at -1 at the back, then the galaxy at 2, the sun
            // layers at 3, the blue planet at 4, the red planet at 5, and the title and labels at
            // 10.
            this.shouldSortByZ = true;
            this.alpha = 0f;
            sunBack = new FSprite("title_sunback");
            sunMid = new FSprite("title_sunmid");
            sunFront = new FSprite("title_sunfront");
            this.AddChild(this.sunBack);
            this.AddChild(this.sunMid);
            this.AddChild(this.sunFront);
            this.sunBack.sortZ = 3f;
            this.sunMid.sortZ = 3f;
            this.sunFront.sortZ = 3f;
            this.title = new FSprite("title_title");
            this.title.y = Futile.screen.halfHeight / 4;
            this.AddChild(this.title);
            this.title.sortZ = 10f;
            this.displayPosition = this.title.GetPosition();
            // displayPosition is the title's starting point, a quarter of the half-height above
            // centre; liftPosition is a quarter of the title's height higher.
            this.liftPosition = new Vector2(this.displayPosition.x, this.displayPosition.y + this.title.height / 4);
            this.galaxy = new FSprite("title_galaxy");
            // Places the galaxy with its right edge on the screen's right edge and its bottom edge
            // on the screen's bottom.
            this.galaxy.x = Futile.screen.halfWidth - this.galaxy.width / 2f;
            this.galaxy.y = -Futile.screen.halfHeight + this.galaxy.height / 2f;
            this.AddChild(this.galaxy);
            this.galaxy.sortZ = 2f;
            this.sunBack.x = Futile.screen.halfWidth / 2f;
            this.sunBack.y = Futile.screen.halfHeight / 4 * 3;
            this.sunMid.x = this.sunBack.x;
            this.sunMid.y = this.sunBack.y;
            this.sunFront.x = this.sunBack.x;
            this.sunFront.y = this.sunBack.y;
            this.redplanet = new FSprite("title_redplanet");
            // The red planet's centre sits a sixth of its width in from the left edge, so a third
            // of it hangs off screen. Its bottom rests 5 units above the title's top.
            this.redplanet.x = -Futile.screen.halfWidth + this.redplanet.width / 6;
            this.redplanet.y = this.title.y + 5 + this.redplanet.height / 2 + this.title.height / 2;
            this.blueplanet = new FSprite("title_blueplanet");
            this.blueplanet.x = this.redplanet.x + this.redplanet.width / 2;
            this.blueplanet.y = -Futile.screen.halfHeight + this.blueplanet.height / 2 + 25f;
            this.AddChild(this.blueplanet);
            this.AddChild(this.redplanet);
            this.blueplanet.sortZ = 4f;
            this.redplanet.sortZ = 5;
            this.blueplanet.scaleX = -1f;
            this.redplanet.scaleY = -1f;
            this.smallplanet = new FSprite("title_smallplanet");
            this.smallplanet.x = -(Futile.screen.halfWidth / 4);
            this.smallplanet.y = -(Futile.screen.halfHeight / 4);
            this.AddChild(this.smallplanet);
            this.presstobegin = new FLabel("emulogic", "Press Any Key To Begin");
            this.presstobegin.x = 0f;
            this.presstobegin.y = this.title.y - this.title.height / 2 - 20;
            this.presstobegin.scale = 0.5f;
            this.presstobegin.sortZ = 10f;
            this.AddChild(this.presstobegin);
            this.ListenForUpdate(update);
            FLabel letser = new FLabel("emulogic", "v" + version);

            letser.scale = 0.5f;
            letser.alignment = FLabelAlignment.Right;
            // Right-aligns the label by estimating 6 units per character; "v1.05c" has 6
            // characters, so x is halfWidth minus 38.
            letser.x = Futile.screen.halfWidth - 2f - (letser.text.Length * 6);
            letser.y = -Futile.screen.halfHeight + 5 + 10;
            this.AddChild(letser);
            letser.sortZ = 10f;
            // The literal string "null" means no latest version was obtained, which shows a "Can't
            // Detect Version" notice instead of the comparison.
            if (StatsAndModiferManager.version != "null")
            {
                // Any difference, not only an older local version, shows the out-of-date notice
                // one line below the version label.
                if (this.version != StatsAndModiferManager.version)
                {
                    FLabel lser = new FLabel("emulogic", "Out of date! Latest: " + StatsAndModiferManager.version);

                    lser.scale = 0.5f;
                    lser.color = HexToColor(DBred());
                    lser.alignment = FLabelAlignment.Left;
                    lser.x = Futile.screen.halfWidth - 2f - (lser.text.Length * 6);
                    lser.y = letser.y - 10;
                    this.AddChild(lser);
                    lser.sortZ = 10f;
                }
            }
            else
            {
                FLabel lser = new FLabel("emulogic", "Can't Detect Version");

                lser.scale = 0.5f;
                lser.color = HexToColor(DByellow());
                lser.alignment = FLabelAlignment.Left;
                lser.x = Futile.screen.halfWidth - 2f - (lser.text.Length * 6);
                lser.y = letser.y - 10;
                this.AddChild(lser);
                lser.sortZ = 10f;
            }
            // The star count scales with screen width; for example, a halfWidth of 480 gives 120
            // stars.
            for (int i = 0; i < Futile.screen.halfWidth / 4; i++)
            {
                BGStar star = new BGStar();
                star.setupRandomStar();
                // Rerolls until the sprite is not "stars_asteroid".
                while (star.getSpriteString() == "stars_asteroid")
                {
                    star.setupRandomStar();
                }
                this.stars.Add(star);
                star.x = UnityEngine.Random.Range(-Futile.screen.halfWidth, Futile.screen.halfWidth);
                star.y = UnityEngine.Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);
                this.AddChild(star);
                star.sortZ = 1f;
                // This is always true after the line above, so every initial star moves to the
                // back with sortZ -1.
                if (star.sortZ <= 1f)
                {
                    star.MoveToBack();
                    star.sortZ = -1f;
                }
            }

        }
    }

    /// <summary>
    /// Scrolls every star left at a rate scaled by its multiplayerSpeed, and replaces each star
    /// that has fully left the screen with a new one on the right, keeping the count constant.
    /// </summary>
    private void moveStars()
    {
        float baseSpeed = -0.0001f;
        float starSpeed = baseSpeed;
        int removedCount = 0;
        List<BGStar> list = null;
        for (int i = 0; i < this.stars.Count; i++)
        {
            this.stars[i].x += starSpeed * this.stars[i].multiplayerSpeed * SettingsManager.modspeed * Time.deltaTime;
            // A star counts as gone once its right edge passes the screen's left edge.
            if (this.stars[i].x < -Futile.screen.halfWidth - this.stars[i].width / 2f)
            {
                if (list == null)
                {
                    list = new List<BGStar>();
                }
                // Off-screen stars are collected rather than removed here, so the indexed loop
                // over stars stays valid.
                list.Add(this.stars[i]);
                removedCount++;
            }
        }
        if (removedCount > 0)
        {
            for (int j = 0; j < removedCount; j++)
            {
                BGStar star = new BGStar();
                star.setupRandomStar();
                while (star.getSpriteString() == "stars_asteroid")
                {
                    star.setupRandomStar();
                }
                this.stars.Add(star);
                star.sortZ = 1f;
                star.x = UnityEngine.Random.Range(Futile.screen.halfWidth + star.width * 2, Futile.screen.halfWidth + star.width);
                star.y = UnityEngine.Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);
                this.AddChild(star);
                star.MoveToBack();
            }
        }
        // Removal happens after the replacements are added, detaching each old star from the
        // display tree and from stars.
        if (list != null)
        {
            foreach (BGStar current in list)
            {
                current.RemoveAllChildren();
                current.RemoveFromContainer();
                this.stars.Remove(current);
            }
            list.Clear();
        }
    }
}
