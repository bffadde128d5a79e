/*
 * Keeps one static FPSlocker: each new instance stops the previous one's update listening, takes
 * over the slot, and derives deltaTime from fps.
 */
using UnityEngine;


public class FPSlocker : FNode
{
    public float oldTime;
    public float deltaTime;
    public float curTime;
    public int fps=65;
    static FPSlocker instance;
    public FPSlocker()
    {
        if(instance != null){instance.RemoveListenForUpdate();}
        deltaTime = 1.0f/fps;
        oldTime = Time.realtimeSinceStartup;
        instance = this;
    }

    /// <summary>
    /// Forwards to the latest instance, so one must be constructed first.
    /// </summary>
    public static void Update()
    {
        instance.update();
    }
    public void update()
    {
    }
}
