/*
 * Keeps the tutorial's shared state in a singleton created on demand: the current tutorial level,
 * a completion flag, a countdown, and the arrows and mouse icons on screen, plus a few static
 * flags. Most static accessors create the instance if it does not exist. SetCountDown,
 * GetCountdown and GetArrows require that an instance already exists. Update advances each
 * registered arrow's fade once per call.
 */
using UnityEngine;
using System.Collections.Generic;


public class TutorialManager : FNode
{
    private static TutorialManager instance = null;

    /// <summary>
    /// Stays 999 until UpdateTutorialLevel sets it.
    /// </summary>
    public int tutorialLevel = 999;

    public bool tutorialComplete;

    public float countDown;

    public List<TutorialArrow> arrows;
    public List<MouseClickIcon> mice;

    public static int miscCounter;

    public static bool usedTrade;
    public static bool usedCrewScreen;

    public static bool droneFight;

    /// <summary>
    /// A new instance first detaches the previous instance's arrows, then becomes the singleton
    /// with empty lists and both used flags reset. Mouse icons of the previous instance are left as
    /// they are.
    /// </summary>
    public TutorialManager()
    {
        if (instance != null)
        {
            ClearArrows();
        }
        arrows = new List<TutorialArrow>();
        mice = new List<MouseClickIcon>();

        instance = this;
        usedTrade = false;
        usedCrewScreen = false;
    }

    public static void Update()
    {
        if (instance == null)
        {
            instance = new TutorialManager();
        }

        foreach (TutorialArrow arrow in instance.arrows)
        {
            arrow.Update();
        }
    }

    public static void AddTutorialArrow(TutorialArrow arrow)
    {
        if (instance == null)
        {
            instance = new TutorialManager();
        }

        instance.arrows.Add(arrow);
    }

    public static void AddTutorialMouse(MouseClickIcon arrow)
    {
        if (instance == null)
        {
            instance = new TutorialManager();
        }

        instance.mice.Add(arrow);
    }

    /// <summary>
    /// Does nothing when there is no instance, rather than creating one.
    /// </summary>
    public static void ClearMice()
    {
        if (instance == null)
        {
            return;
        }

        foreach (MouseClickIcon mi in instance.mice)
        {
            mi.RemoveAllChildren();
            mi.RemoveFromContainer();
        }
        instance.mice.Clear();
    }

    public static void ClearArrows()
    {
        if (instance == null)
        {
            return;
        }

        foreach (TutorialArrow arr in instance.arrows)
        {
            arr.RemoveAllChildren();
            arr.RemoveFromContainer();
        }
        instance.arrows.Clear();
    }

    public static void SetCountDown(float i)
    {
        instance.countDown = i;
    }

    public static float GetCountdown()
    {
        return instance.countDown;
    }

    public static bool TutorialComplete()
    {
        if (instance == null)
        {
            instance = new TutorialManager();
        }
        return instance.tutorialComplete;
    }

    public static List<TutorialArrow> GetArrows()
    {
        return instance.arrows;
    }

    /// <summary>
    /// Returns 0 when there is no instance, rather than creating one.
    /// </summary>
    public static int GetArrowCount()
    {
        if (instance == null)
        {
            return 0;
        }

        return instance.arrows.Count;
    }

    public static void SetTutorialComplete()
    {
        if (instance == null)
        {
            instance = new TutorialManager();
        }
        instance.tutorialComplete = true;
    }

    public static int TutorialLevel()
    {
        if (instance == null)
        {
            instance = new TutorialManager();
        }

        return instance.tutorialLevel;
    }

    public static void UpdateTutorialLevel(int i)
    {
        if (instance == null)
        {
            instance = new TutorialManager();
        }

        instance.tutorialLevel = i;
    }

}
