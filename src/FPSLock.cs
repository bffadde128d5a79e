using UnityEngine;


public class FPSLock : MonoBehaviour
{
    private float oldTime;  // Variable that keeps track of time
    private float deltaTime;  // The amount of time it takes for a single frame to render in seconds
    private float curTime;
    private int frameRate = 999; // Set the frame rate you want here
    /// <summary>
    /// Busy-waits on the main thread, so it also blocks input and rendering. 999 fps gives a
    /// minimum frame time of about 1 ms.
    /// </summary>
    void Start()
    {
        deltaTime = 1.0f / frameRate;
        oldTime = Time.realtimeSinceStartup;
    }
    void Update()
    {
        // No waiting until every atlas has loaded.
        if (AtlasLoader.LoadedAllAtlases)
        {
            curTime = Time.realtimeSinceStartup;
            while (curTime - oldTime < deltaTime)
            {
                curTime = Time.realtimeSinceStartup;
            }
            // Uses real time, so Time.timeScale has no effect on the limit.
            oldTime = Time.realtimeSinceStartup;
        }
    }
}
