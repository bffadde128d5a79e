/*
 * A short-lived coloured particle that SpecialFX updates and removes once done is set. The
 * constructor picks a sprite and a four-colour palette, a random starting state, and a randomised
 * explode vector. Space sparks drift at a fixed random velocity; the others run the inherited
 * movement with gravity and map collision. UpdateState advances through the colours on a real-time
 * countdown of speed seconds and sets done at state 5.
 */
using UnityEngine;

public class Spark : DroppableItem
{
    private float speed;
    private float counter;
    public bool done;
    private int state;
    public Color color1;
    public Color color2;
    public Color color3;
    public Color color4;
    private float xxspeed;
    private float yyspeed;
    private bool space;
    private FSprite othersprite;

    public Spark(float spd, bool spc, string otherString)
    {
        space = spc;
        // Random.Range with int bounds excludes the maximum, so the state starts at 0, 1 or 2. A
        // spark starting at 2 shows colour 3, then colour 4 at alpha 0.5, then 0.2, and sets done
        // on its fourth tick. One starting at 0 takes six ticks.
        state = Random.Range(0, 3);
        if (otherString == null || otherString == string.Empty)
        {
            setSprite("sparksprite");
            color1 = HexToColor(DBwhite());
            color2 = HexToColor(DBcyan());
            color3 = HexToColor(DBblue());
            color4 = HexToColor(DBnavy());
        }
        else
        {
            setSprite(otherString);
            color1 = HexToColor(DBpink());
            color2 = HexToColor(DBred());
            color3 = HexToColor(DBbrown());
            color4 = HexToColor(DBpurple());
        }
        speed = spd;
        // counter is measured in seconds from Time.deltaTime without modspeed, so spd is the real
        // time each colour lasts.
        counter = spd;
        sortZ = 10;
        setExplodeVector();
        // r runs from 0 to 99: 76 to 99 halves the vertical component, 0 to 24 halves the
        // horizontal one, and 25 to 75 leaves both unchanged. q flips a sign over the same ranges.
        int r = Random.Range(0, 100);
        if (r > 75)
        {
            explodeVector.y = explodeVector.y / 2;
        }
        else if (r < 25)
        {
            explodeVector.x = explodeVector.x / 2;
        }
        int q = Random.Range(0, 100);
        if (q > 75)
        {
            explodeVector.x *= -1;
        }
        else if (q < 25)
        {
            explodeVector.y *= -1;
        }
        if (space)
        {
            // Gives a constant drift from -75 to 74 units per second on each axis, applied in
            // Update without gravity or collision.
            xxspeed = Random.Range(-75, 75);
            yyspeed = Random.Range(-75, 75);
        }
        if (otherString == null || otherString == string.Empty)
        {
            // Only the default sprite gets a second copy, drawn behind at double size and 20%
            // alpha, and UpdateState recolours it to match the main sprite.
            othersprite = new FSprite("sparksprite");
            othersprite.alpha = 0.2f;
            othersprite.scale = 2;
            AddChild(othersprite);
            othersprite.MoveToBack();
        }
    }

    public void Update()
    {
        if (space)
        {
            desiredPosition.x += xxspeed * Time.deltaTime;
            desiredPosition.y += yyspeed * Time.deltaTime;
            SetAtDesiredPosition();
        }
        else
        {
            update();
            Gravity();
            explode();
            // The spark collides with the planet map only if it sits in that map's container;
            // otherwise it is checked against each ship whose map is its container.
            if (CrewmenManager.onPlanet && PlanetManager.getLevel().area.map == container)
            {
                PlanetManager.getLevel().checkAndResolveMapCollision(this);
            }
            else
            {
                foreach (Ship ship in ShipManager.getAllShips())
                {
                    if (ship.map == container)
                    {
                        ship.checkAndResolveMapCollision(this);
                    }
                }
            }
            // Cancels upward speed and nudges the spark down by 1 so it does not stay stuck on the
            // ceiling.
            if (onCeiling)
            {
                yspeed = 0;
                desiredPosition.y -= 1;
            }
            SetAtDesiredPosition();
        }
        UpdateState();
    }

    public void UpdateState()
    {
        counter -= Time.deltaTime;
        if (counter <= 0)
        {
            counter = speed;
            if (state == 0)
            {
                setColor(color1);
                if (othersprite != null)
                {
                    othersprite.color = currentColor();
                }
            }
            else
            {
                if (state == 1)
                {
                    setColor(color2);
                    if (othersprite != null)
                    {
                        othersprite.color = currentColor();
                    }
                }
                else
                {
                    if (state == 2)
                    {
                        setColor(color3);
                        if (othersprite != null)
                        {
                            othersprite.color = currentColor();
                        }
                        alpha = 0.8f;
                    }
                    else
                    {
                        if (state == 3)
                        {
                            setColor(color4);
                            if (othersprite != null)
                            {
                                othersprite.color = currentColor();
                            }
                            alpha = 0.5f;
                        }
                        else
                        {
                            if (state == 4)
                            {
                                setColor(color4);
                                if (othersprite != null)
                                {
                                    othersprite.color = currentColor();
                                }
                                alpha = 0.2f;
                            }
                            else
                            {
                                if (state == 5)
                                {
                                    // state keeps increasing after done is set, but later values
                                    // match no branch, so nothing changes until SpecialFX removes
                                    // the spark.
                                    done = true;
                                }
                            }
                        }
                    }
                }
            }
            state++;
        }
    }
}
