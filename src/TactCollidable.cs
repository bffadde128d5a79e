/*
 * Moves a sprite from the asteroids images away from the point where a TacticalObject was when the
 * two bounding boxes first overlapped. CheckForCollision sets that point and the speed cap, and
 * update moves the sprite away from the point each frame.
 */
using UnityEngine;


public class TactCollidable : CRobject
{

    private int size;

    public TacticalObject lastCollision;

    public bool collide;

    public float maxSpeed = .001f;

    private Vector2 negGoal = Vector2.zero;

    private float lastCollisionCountdown;

    public TactCollidable(int s)
    {
        size = s;

        setSprite("asteroids" + s);
    }

    public void update()
    {
        if (collide)
        {
            collide = false;
        }

        if (negGoal != Vector2.zero)
        {
            float ax = x;
            float ay = y;

            float bx = negGoal.x;
            float by = negGoal.y;

            float mag = Mathf.Sqrt((bx - ax) * (bx - ax) + (by - ay) * (by - ay));

            // Larger sizes move slower. Example: maxSpeed 0.01 with size 3 gives 0.007.
            float speed = maxSpeed - (size * 0.001f);
            float mx = speed * (bx - ax) / mag;
            float my = speed * (by - ay) / mag;

            x -= mx * SettingsManager.modspeed * Time.deltaTime;
            y -= my * SettingsManager.modspeed * Time.deltaTime;
        }
    }

    public void CheckForCollision(TacticalObject ob)
    {      
        // Skipping the last object hit keeps a continuing overlap with the same object from
        // resetting the point and speed every frame.
        if (ob != lastCollision && boundingBox().CheckIntersect(ob.boundingBox()))
        {
            lastCollision = ob;
            //you cant go faster than the spped of the ship you are hitting (if it's moving like an astroid does)
            float percentDeduction = (ob.engineSpeed - (ob.engineSpeed / 9) * size);

            negGoal = new Vector2(ob.x, ob.y);
            if (ob.isMoving)
            {

                // The cap works out to engineSpeed × size / 9. Example: engineSpeed 0.9 with size
                // 3 gives 0.3. It is set only when the object is moving and the result is
                // positive.
                if (ob.engineSpeed - percentDeduction > 0)
                {
                    maxSpeed = ob.engineSpeed - percentDeduction;
                }
            }
        }
    }
}
