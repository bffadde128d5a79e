/*
 * Holds static lists of music and ambience clip names and picks one at random on request. Only the
 * constructor fills the lists, so the getters rely on a PLAYLIST having been built first.
 */
using System.Collections.Generic;
using UnityEngine;

public class PLAYLIST : FNode
{
    private static List<string> exploreSongs;
    private static List<string> combatSongs;
    private static List<string> shipAmbience;

    public PLAYLIST()
    {
        exploreSongs = new List<string>();
        combatSongs = new List<string>();
        shipAmbience = new List<string>();

        combatSongs.Add("combat_one");


        exploreSongs.Add("ambient_space");

        shipAmbience.Add("noise_one");
        shipAmbience.Add("noise_two");
    }

    public static string getRandomExplorationTheme()
    {
        // Unity's integer Random.Range excludes the upper bound, so the index stays within the
        // list.
        int par = Random.Range(0,exploreSongs.Count);
        return exploreSongs[par];
    }

    public static string getRandomCombatTheme()
    {
        int par = Random.Range(0, combatSongs.Count);
        return combatSongs[par];
    }
    public static string getRandomAmbienceEffect()
    {
        int par = Random.Range(0,shipAmbience.Count);
        return shipAmbience[par];
    }
}
