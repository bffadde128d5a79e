/*
 * Holds game-wide progress as static state: seven racial reputation counters, a DY total, quest
 * item flags, visited worlds, completed planets and events, planet zone levels, a key ring, used
 * unique ids and per-planet resource timestamps. Most of these collections are delimited strings
 * ('*' for keys, ids and zone levels, a space for planets and events), read and replaced whole
 * through getters and setters. Lookups split the string and compare whole pieces. The adders for
 * the key ring, unique ids and visited worlds skip duplicates; those for completed planets and
 * events do not. setResourcesUsed, setPLanetsComplete and setEventsComplete pull saved state from
 * SaveDataManager. Some milestones request achievements through SteamConnector.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class StatsAndModiferManager : FNode {

    /// <summary>
    /// removeDY clamps this at zero; addDy adds with no upper limit.
    /// </summary>
    private static int DY;
    //racial reputation stuff
    private static int AnoaRep;
    private static int KaidunRep;
    private static int KurshaRep;
    private static int HumanRep;
    private static int PirateRep;
    private static int SunaRep;
    private static int BashienRep;

    public static string version = "null";
    /// <summary>
    /// Latches when DY first reaches 200000, so the achievement is requested once. Neither clearDY
    /// nor anything else here resets it.
    /// </summary>
    private static bool hastwohundredk = false;

    /// <summary>
    /// 26 slots, each 0 or 1, indexed by QuestItem.logIndex; the getters create the array when it
    /// is first needed.
    /// </summary>
    private static int[] questItems;

    /// <summary>
    /// Null until the first AddVisitedWorld. ClearPlanetsVisited sets it back to null, and
    /// VisitedWorld treats null as empty.
    /// </summary>
    public static List<string> visitedWorlds;

    public static int lastSaveUsed = 4;
    /// <summary>
    /// Once true, setResourcesUsed stops replacing the timestamp list with saved data. Adding or
    /// removing a timestamp sets it, and nothing in this class sets it back to false.
    /// </summary>
    public static bool lockREsourcesUsed = false;

    //planets
    private static int mapLevel = 0;
    /// <summary>
    /// Space-separated planet names, so a name containing a space would be split into separate
    /// pieces on lookup.
    /// </summary>
    private static string completedPlanets = String.Empty;
    private static string completedEvents = String.Empty;

    //bool to indicate whether or not the tutoiral mission has been completed
    public static bool tutorialComplete = false;

    /// <summary>
    /// Each entry is keyed by the text before its first '='; addPlanetResourceTimeStamp replaces
    /// the first entry with the same key.
    /// </summary>
    private static List<string> levelResourceTimeStamps = new List<string>();

    /// <summary>
    /// Like keyRing and uniqueIds, each entry is followed by '*', so splitting yields a trailing
    /// empty piece.
    /// </summary>
    private static string planetZoneData = String.Empty;
    private static string keyRing = String.Empty;
    private static string uniqueIds = String.Empty;

    private static bool poweredDown;

    /// <summary>
    /// Time.time at construction; unlike everything else here, this belongs to the instance.
    /// </summary>
    private float gameStartTime;

    public StatsAndModiferManager()
    {
        gameStartTime = Time.time;
    }

    public static int getPirateRep()
    {
        return PirateRep;
    }

    /// <summary>
    /// Always starts from 26 zeros. A null array leaves them all zero, a shorter array leaves the
    /// remaining slots 0, and entries past index 25 are ignored. Example: [1,0,1] sets slots 0 and
    /// 2, and slots 3 to 25 stay 0.
    /// </summary>
    public static void SetQuestItems(int[] a)
    {
        SetupQuestItemsBlank();

        if (a != null)
        {
            for (int i = 0; i < questItems.Length; ++i)
            {
                if (i < a.Length)
                {
                    questItems[i] = a[i];
                }
                else
                {
                    questItems[i] = 0;
                }
            }
        }
    }

    /// <summary>
    /// Linear duplicate check, so each world name is stored at most once.
    /// </summary>
    public static void AddVisitedWorld(string str)
    {
        if (visitedWorlds == null)
        {
            visitedWorlds = new List<string>();
        }

        for (int i = 0; i < visitedWorlds.Count; ++i)
        {
            if (str == visitedWorlds[i])
            {
                return;
            }
        }

        visitedWorlds.Add(str);
    }

    public static bool VisitedWorld(string str)
    {
        if (visitedWorlds != null)
        {
            for (int i = 0; i < visitedWorlds.Count; ++i)
            {
                if (visitedWorlds[i] == str)
                {
                    return true;
                }
            }
        }

        return false;
    }

    public static float sensorRange()
    {
        return 30f;
    }

    public static string getUniqueIDs()
    {
        return uniqueIds;
    }

    public static string getkeyringData()
    {
        return keyRing;
    }

    /// <summary>
    /// Replaces the array, so a reference returned earlier by GetQuestItems no longer sees later
    /// changes.
    /// </summary>
    public static void SetupQuestItemsBlank()
    {
        questItems = new int[26];

        for (int i = 0; i < 26; ++i)
        {
            questItems[i] = 0;
        }
    }

    public static void SetMapLevelTotal(int i)
    {
        mapLevel = i;
    }

    /// <summary>
    /// Returns the live array, not a copy; writing into it changes the stored flags.
    /// </summary>
    public static int[] GetQuestItems()
    {
        if (questItems == null)
        {
            SetupQuestItemsBlank();
        }
        
        return questItems;
    }

    /// <summary>
    /// Only the first pickup of a slot has any effect. It marks the slot, opens the quest log at
    /// alpha 0 set to that item's index, requests an achievement for slots 10, 14 and 25, and
    /// raises the log flash flag. A logIndex outside 0..25 throws IndexOutOfRangeException.
    /// </summary>
    public static void AddQuestItem(QuestItem item, FContainer screen)
    {
        if (questItems == null)
        {
            SetupQuestItemsBlank();
        }
        
        if (questItems[item.logIndex] == 0)
        {
            questItems[item.logIndex] = 1;
            PUquestlog.Display(screen);
            PUquestlog.SetAlpha(0);
            PUquestlog.setIndexAtItem(item.logIndex);
            
            if (item.logIndex == 10)
            {
                SteamConnector.SetAchievements("achievement_19");
            }
            if (item.logIndex == 14)
            {
                SteamConnector.SetAchievements("achievement_20");
            }
            if (item.logIndex == 25)
            {
                SteamConnector.SetAchievements("achievement_21");
            }
            
            MUIbuttons.flashLog = true;
        }
    }

    public static void setkeyringData(string str)
    {
        keyRing = str;
    }

    public static void clearKeyring()
    {
        keyRing = String.Empty;
    }

    /// <summary>
    /// Same effect as clearAllBonuses: all seven counters go to zero.
    /// </summary>
    public static void clearREp()
    {
        HumanRep = 0;
        AnoaRep = 0;
        PirateRep = 0;
        KurshaRep = 0;
        KaidunRep = 0;
        SunaRep = 0;
        BashienRep = 0;
    }

    public static void clearUniqueIds()
    {
        uniqueIds = String.Empty;
    }

    /// <summary>
    /// Compares whole pieces after splitting on '*', so a key that is only part of a stored key
    /// does not count as present. Example: "red*" plus "blue" gives "red*blue*", and adding "red"
    /// again returns early.
    /// </summary>
    public static void addKeyToKeyring(string str)
    {
        String[] keys = keyRing.Split('*');

        string g = str + "*";

        for (int i = 0; i < keys.Length; ++i)
        { 
            if (keys[i] == str)
            {
                Debug.Log("the key was the same");
                return;
            }
        }

        keyRing += g;
        Debug.Log("new key");
    }

    /// <summary>
    /// Same duplicate rule and '*' format as addKeyToKeyring, applied to uniqueIds.
    /// </summary>
    public static void addIDtoUniqueIds(string str)
    {
        String[] ids = uniqueIds.Split('*');

        string g = str + "*";

        for (int i = 0; i < ids.Length; ++i)
        {
            if (ids[i] == str)
            {
                Debug.Log("the id was the same");
                return;
            }
        }

        uniqueIds += g;
       
    }

    /// <summary>
    /// An empty argument matches the empty piece that splitting always produces.
    /// </summary>
    public static bool hasID(string str)
    {
        String[] ids = uniqueIds.Split('*');

        foreach (string s in ids)
        {
            if (s == str)
            {
                return true;
            }
        }

        return false;
    }

    public static bool hasKey(string str)
    {
        String[] keys = keyRing.Split('*');

        foreach (string s in keys)
        {
            if (s == str)
            {
                return true;
            }
        }

        return false;
    }

    public static string getplanetZoneData()
    {
        return planetZoneData;
    }

    public static void setPlanetZoneData(string str)
    {
        planetZoneData = str;
    }

    public static void CLearPlanetsComplete()
    {
        completedPlanets = String.Empty;
    }

    public static void clearPLanetZoneLevel()
    {
        planetZoneData = String.Empty;
    }

    /// <summary>
    /// Entries look like "name=level*". An existing entry is replaced only when the new amount is
    /// higher; a name with no entry is appended.
    /// </summary>
    public static void adjustPlanetZoneLevel(string str, int amount)
    {
        String[] sections = planetZoneData.Split('*');

        // 9999 marks that no entry with this name was found.
        int index = 9999;

        string newstring = str + "=" + amount;

        for (int i = 0; i < sections.Length; ++i)
        {
            // If the name matches, int.Parse on the part after '=' throws unless that part is a
            // whole number.
            String[] s = sections[i].Split('=');

            // The first entry with the name decides: at an equal or higher level nothing is changed.
            if (s[0] == str)
            {
                if (int.Parse(s[1]) >= amount)
                {
                    return;
                }
                index = i;
                break;
            }
        }

        // The string is rebuilt from the split pieces, so the replaced entry keeps its original
        // position.
        if (index != 9999)
        {
            sections[index] = newstring;
            clearPLanetZoneLevel();
            for (int i = 0; i < sections.Length; ++i)
            {
                planetZoneData = planetZoneData + sections[i] + "*";
            }
        }
        else
        {
            if (newstring == String.Empty || newstring == " ")
            {
                return;
            }
            planetZoneData = planetZoneData + newstring + "*";
        }

    }

    /// <summary>
    /// Returns the level of the first entry with a matching name, or 0 if there is none, so an
    /// unknown zone and a zone stored at level 0 look the same.
    /// </summary>
    public static int getPlanetZoneLevel(string str)
    {
        String[] sections = planetZoneData.Split('*');

        foreach (string s in sections)
        {
            String[] sec = s.Split('=');
            if (sec[0] == str)
            {
                return int.Parse(sec[1]);
               
            }
        }
        return 0;
    }


    //racial reputation methods
    public static int getSunaRep()
    {
        return SunaRep;
    }

    public static int getBashienRep()
    {
        return BashienRep;
    }

    public static int getAnoaRep()
    {
        return AnoaRep;
    }

    public static int getKaidunRep()
    {
        return KaidunRep;
    }

    public static int getKurshaRep()
    {
        return KurshaRep;
    }

    public static int getHumanRep()
    {
        return HumanRep;
    }

    public static void addHumanRep(int i)
    {
        HumanRep += i;
    }

    public static void addAnoaRep(int i)
    {
        AnoaRep += i;
    }

    public static void addKaidunRep(int i)
    {
        KaidunRep += i;
    }


    public static void addKurshaRep(int i)
    {
        KurshaRep += i;
    }
    public static void addPirateRep(int i)
    {
        PirateRep += i;
    }

    public static void addSunaRep(int i)
    {
        SunaRep += i;
    }
    public static void addBashienRep(int i)
    {
        BashienRep += i;
    }




    //reseruce string-------------------------------------------------///
    //this list is used to store the reseurce timestamps. The timestamp is saved so that we can persist advanced resources after the player ends the current level. When the player logs back on
    //the planet string is used to over-ride the resource spawner script and generates the planets resource objects according to saved data
    public static void removeResourceTimeString(string str)
    {
        // Returns right after Remove, which matters because continuing the foreach over a changed
        // list would throw. The lock is set so that a later setResourcesUsed keeps this in-memory
        // list.
        foreach (string s in levelResourceTimeStamps)
        {
            if (str == s)
            {
                lockREsourcesUsed = true;

                Debug.Log("removed it");
                levelResourceTimeStamps.Remove(s);
                Debug.Log(levelResourceTimeStamps.Count);
                return;
            }
        }
    }

    /// <summary>
    /// Matches on the text before the first '=' and returns the whole stored entry, or an empty
    /// string if nothing matches.
    /// </summary>
    public static string getPlanetsTimestampString(string planet)
    {
        foreach (string s in levelResourceTimeStamps)
        {
            string[] spt = s.Split('=');

            if (planet == spt[0])
            {
                return s;
            }
        }

        return String.Empty;
    }

    /// <summary>
    /// After any add or remove has set the lock, the list held in memory takes precedence over the
    /// saved one.
    /// </summary>
    public static void setResourcesUsed()
    {
        if (!lockREsourcesUsed)
        {
            levelResourceTimeStamps.Clear();
            levelResourceTimeStamps = SaveDataManager.getResourcesUsed();
        }
        
    }

    /// <summary>
    /// Returns the live list, not a copy.
    /// </summary>
    public static List<string> getLevelResourceTimeStamps()
    {
        return levelResourceTimeStamps;
    }

    /// <summary>
    /// The break after Remove is needed for the same reason as in removeResourceTimeString.
    /// Example: with "Oloke=5" stored, adding "Oloke=9" removes the old entry and appends the new
    /// one at the end.
    /// </summary>
    public static void addPlanetResourceTimeStamp(string str)
    {
        String[] strs = str.Split('=');

        foreach (string s in levelResourceTimeStamps)
        {
            // Both the existing entry and the new one are split on '='.
            String[] sSplit = s.Split('=');
            if (strs[0] == sSplit[0])
            {
                levelResourceTimeStamps.Remove(s);
                break;
            }
        }

        levelResourceTimeStamps.Add(str);
        lockREsourcesUsed = true;
    }

    public static int getMapLevel()
    {
        return mapLevel;
    }

    /// <summary>
    /// sets a flag that tells anything that checks  whether it is powered down
    /// </summary>
    public static void powerDownPlease()
    {
        poweredDown = true;
    }

    public static void powerBackUp()
    {
        poweredDown = false;
    }

    public static bool isPoweredDown()
    {
        return poweredDown;
    }

    /// <summary>
    /// Rebuilds the completed list from the saved space-separated string, dropping duplicates and
    /// keeping first-seen order. Example: "A B A C" becomes "A B C".
    /// </summary>
    public static void setPLanetsComplete()
    {
        string savedPlanets = SaveDataManager.getPlanetsComplete();
        string newList = String.Empty;


        string[] sections = savedPlanets.Split(' ');

        List<String> al = new List<string>();
        foreach (string s in sections)
        {
            bool unique = true;
            // This for loop has no braces, so the if below is its whole body.
            for (int i = 0; i < al.Count; ++i )
            
                if (al[i] == s)
                {
                    unique = false;
                    // Pushing i past Count ends the inner loop early, the same as a break.
                    i = al.Count + 1;
                    
                }
            
            if (unique)
            {
                al.Add(s);

                if (newList == String.Empty)
                {
                    newList += s;
                }
                else
                {
                    newList += " " + s;
                }
            }
        }

        completedPlanets = newList;
    }

    public static void ClearEventsComplete()
    {
        completedEvents = String.Empty;
    }

    /// <summary>
    /// Copied as saved, without the duplicate removal used for planets.
    /// </summary>
    public static void setEventsComplete()
    {
        string savedEvents = SaveDataManager.getEventsComplete();
        completedEvents = savedEvents;
    }

    public static bool eventAlreadyUsed(string str)
    {
        string[] strs = completedEvents.Split(' ');

        foreach (string s in strs)
        {
            if (s == str)
            {
                return true;
            }
        }
        return false;
    }

    public static string getEventsCompleted()
    {
        return completedEvents;
    }

    /// <summary>
    /// Does not check for duplicates; eventAlreadyUsed matches whole space-separated words.
    /// </summary>
    public static void addEventComplete(string str)
    {
        if (completedEvents == string.Empty)
        {
            completedEvents += str;
        }
        else
        {
            completedEvents += " " + str;
        }
    }

    /// <summary>
    /// The two achievements are requested on every call for those planets, and the name is appended
    /// even if it is already in the list.
    /// </summary>
    public static void addPlanetComplet(string str)
    {
        if (str == "Oloke")
        {
            SteamConnector.SetAchievements("achievement_16");
        }
        else if (str == "Aibit")
        {
            SteamConnector.SetAchievements("achievement_17");
        }

        if (completedPlanets == String.Empty)
        {
            completedPlanets += str;
        }
        else
        {
            completedPlanets += " " + str;
        }
    }

    public static bool isPlanetComplete(string planet)
    {
        bool found = false;

        string[] compPlanets = completedPlanets.Split(' ');

        foreach (string s in compPlanets)
        {
            if (s == planet)
            {
                found = true;
                break;
            }
        }
        return found;
    }

    public static string getCompletedPlanets()
    {
        return completedPlanets;
    }

    /// <summary>
    /// Only ever raises the level, unlike SetMapLevelTotal, which can also lower it.
    /// </summary>
    public static void updateMapLevel(int level)
    {
        if (level > mapLevel)
        {
            mapLevel = level;
        }
    }

    public static void ClearPlanetsVisited()
    {
        visitedWorlds = null;
    }

    //-------------------Keyring and unique item ID code-----------------///
    //several lists that store keys and item IDs. The item IDs  are used only once but the key list covers the whole game as 
    //anything "used up" already, will have an  ID associated with it that will  not allow double re-use.

    public static void setUniqueIds(string str)
    {
        uniqueIds = str;
    }



    //stts and modifiers
    public static void clearAllBonuses()
    {
        AnoaRep = 0;
        HumanRep = 0;
        KurshaRep = 0;
        KaidunRep = 0;
        PirateRep = 0;
        SunaRep = 0;
        BashienRep = 0;
    }

   

    public static void clearDY()
    {
        DY = 0;
    }

    public static int getDY()
    {
        return DY;
    }

    /// <summary>
    /// Example: DY 199990 plus 20 gives 200010 and requests the achievement; later crossings of
    /// 200000 do not request it again.
    /// </summary>
    public static void addDy(int toAdd)
    {
        DY += toAdd;

        if (DY >= 200000 && !hastwohundredk)
        {
            hastwohundredk = true;
            SteamConnector.SetAchievements("achievement_08");
        }
    }

    /// <summary>
    /// Example: DY 50 minus 80 clamps to 0.
    /// </summary>
    public static void removeDY(int toRemove)
    {
            DY -= toRemove;

            if (DY < 0)
            {
                DY = 0;
            }
    }

    /// <summary>
    /// Zero during combat or while an event is active. Otherwise it is the fastest ship's speed
    /// plus navBonus times 0.001. Example: fastest ship 0.5 and navBonus 20 give 0.52; with no
    /// ships the base is 0.
    /// </summary>
    public static float getTravelSpeed()
    {
        //we don't want people to move while in the heat of battle
        if (CombatManager.inCombat || (EventsManager.hasEvent()))
        {
            return 0;
        }

        float speed = 0f;

        foreach (Ship s in ShipManager.getAllShips())
        {
            if (s.GetTravelSpeed() > speed)
            {
                speed = s.GetTravelSpeed();
            }
        }

        //here we can calculate what bonuses ot set if the player has traits that enhance travel speed
        return (speed + ShipManager.getInstance().navBonus * .001f);
    }

}
