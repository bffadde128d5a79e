/*
 * Connects the game to Steam through Steamworks outside the editor and registers callbacks for the
 * overlay and for user stats. Opening the overlay pauses the game through PauseManager. The stats
 * callback marks stats as received, and SetAchievements needs that before it will unlock anything.
 * Because state is static, once ConnectedToSteam is true a later Start skips the whole setup.
 */
using Steamworks;
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;


public class SteamConnector : MonoBehaviour {


    /// <summary>
    /// Held in static fields so the callback objects stay referenced for as long as they should
    /// fire.
    /// </summary>
    protected static Callback<GameOverlayActivated_t> m_GameOverlayActivated;
    protected static Callback<UserStatsReceived_t> m_RecievedUserStats;
    private static UInt64 appId = 0; // Steam app id
    /// <summary>
    /// Number of possibleAchievements entries read in InitializeAchievements; it must not exceed
    /// that list's size.
    /// </summary>
    private static int numAchievements = 1;
    private static bool initialized;
    private static List<Achievement> achievements;
    private static List<Achievement> possibleAchievements;
    private static bool gotStats = false;
    private CSteamID id;
    public static bool ConnectedToSteam;

    private void Start()
    {
        if (!ConnectedToSteam)
        {
            // Runs before the connection checks so the list exists even when Steam is not running.
            SetupPOssibleAchievements();
            if (!InteropHelp.IsSteamConnected())
            {
                Debug.Log("no steam");
                return;
            }
            // Skipped in the editor, which leaves ConnectedToSteam false.
            if (!Application.isEditor)
            {
                ConnectedToSteam = false;
                if (SteamManager.Initialized)
                {
                    id = SteamUser.GetSteamID();
                    ConnectedToSteam = true;

                    m_GameOverlayActivated = Callback<GameOverlayActivated_t>.Create(OnGameOverlayActivated);

                    m_RecievedUserStats = Callback<UserStatsReceived_t>.Create(InitializeAchievements);
                    // The stats arrive later through the UserStatsReceived_t callback registered
                    // above.
                    SteamUserStats.RequestCurrentStats();
                }
            }
        }

    }

    private static void SetupPOssibleAchievements()
    {
        possibleAchievements = new List<Achievement>();

        bool gotStats = false;
        Achievement defaultAchievement = new Achievement("test", "achievement_00", out gotStats);
        possibleAchievements.Add(defaultAchievement);

    }

    public static void AddAchievement(string str, string id)
    {
        // Creates both lists lazily so this can be called before Start.
        if (possibleAchievements == null)
        {
            SetupPOssibleAchievements();
        }
        if (achievements == null)
        {
            achievements = new List<Achievement>();
        }
        for (int i = 0; i < achievements.Count; i++)
        {
            if (achievements[i].id == id && achievements[i].name == str)
                return;
        }
    }

    public static bool SetAchievements(string id)
    {
        // Returns false without contacting Steam until InitializeAchievements has seen this game's
        // stats; otherwise it returns whether StoreStats succeeded.
        if (gotStats)
        {
            TextAlertManager.newHUDdetailstring("added achievement");
            SteamUserStats.SetAchievement(id);
        return (SteamUserStats.StoreStats());
        }
        return false;
    }

    private void InitializeAchievements(UserStatsReceived_t stats)
    {
        Debug.Log("made it!");
        // Stats callbacks carrying any other game id are ignored.
        if (appId == stats.m_nGameID)
        {
            Debug.Log("recieved stats from steam");

            gotStats = true;
            for (int i = 0; i < numAchievements; i++)
            {
                bool wasSuccessful;
                Achievement stat = new Achievement(possibleAchievements[i].name, possibleAchievements[i].id, out wasSuccessful);
                stat.found = false;
                // Writes the achievement's unlocked state into stat.found.
                SteamUserStats.GetAchievement(stat.id, out stat.found);
                Debug.Log(stat.name);
                if (wasSuccessful)
                {
                    gotStats = true;
                }
            }
        }
    }

    private void OnGameOverlayActivated(GameOverlayActivated_t pCallback)
    {
        // A nonzero m_bActive means the overlay opened. The game is paused only if it was not
        // already paused, and SteamPause records that the overlay caused the pause.
        if (pCallback.m_bActive != 0)
        {
            if(!PauseManager.pause)
            {
                PauseManager.pause = true;
                PauseManager.SteamPause = true;
            }
        }
        else
        {
            // When the overlay closes, only a pause made by the overlay is lifted, so a pause the
            // player set before opening it stays.
            if (PauseManager.SteamPause)
            {
                PauseManager.SteamPause = false;
                PauseManager.pause = false;
            }
        }
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
