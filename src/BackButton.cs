/*
 * Shows a return sprite with a button; releasing the button sets the static goToMain flag, and
 * nothing in this class ever clears that flag.
 */
using UnityEngine;

public class BackButton : CRobject
{
    private FButton button;

    public static bool goToMain;

    public BackButton()
    {

        setSprite("returnUI");

        button = new FButton("returnBTNUP", "returnBTNDOWN");
        button.y -= .5f;
        button.x -= (button.sprite.width / 2);
        button.x += 3;
        AddChild(button);
        button.SignalRelease += HandleSignalRelease;
    }

    /// <summary>
    /// A click counts only while goToMain is false and either the game is unpaused or crew are on a
    /// planet. A second release before the flag is cleared elsewhere does nothing, not even a
    /// sound.
    /// </summary>
    private void HandleSignalRelease(FButton button)
    {
        if (!goToMain && !PauseManager.pause)
        {
            CRSoundManager.playSoundEffect("click");
            goToMain = true;
        }
        else if (!goToMain && CrewmenManager.onPlanet)
        {
            CRSoundManager.playSoundEffect("click");
            goToMain = true;
        }

    }
}
