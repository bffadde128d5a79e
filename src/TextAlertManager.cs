/*
 * Passes text between screens through static one-slot mailboxes, each a value paired with a flag.
 * A producer calls a new method, which stores the value and raises the flag. A consumer polls the
 * matching has method and then calls the take method, which returns the value, empties the slot
 * and lowers the flag. Each slot holds one pending message, so a second new call before the take
 * replaces the first. List slots keep the caller's list object, and their take methods return a
 * fresh copy.
 */
using System;
using System.Collections.Generic;

public class TextAlertManager : FNode {
    private static List<String> detailStrings;
    private static bool hasDetailStringList = false;
    private static string singleString;
    private static bool hasSingleStringAlert = false;
    private static List<String> inventoryString;
    private static bool hasInventoryStringAlert;
    
    private static string starmapString;
    private static bool hasStarmapAlert;

    private static string SSnameString;
    private static bool hasSSNameString;

    private static List<string> fileString;
    private static bool hasFileString;

    private static List<String> SSDetailStrings;
    private static bool hasSSDetailStrings;

    private static string platINVstring;
    private static bool hasPLATINVstring;

    private static string traitString; 
    private static bool hasTraitString;

    private static List<string> traitList;
    private static bool hasTraitList;

    private static string platObjectiveString;
    private static bool hasaPLATobjectiveString;

    private static string platHudString;
    private static bool hasHUDdetailString;

    private static string shipMenuString;
    private static bool hasShipMenuString;

    private static string shipString;
    private static bool hasNewShipString;

    /// <summary>
    /// Creating an instance swaps the detail list for a new empty one and blanks the single string,
    /// but leaves every flag as it is.
    /// </summary>
    public TextAlertManager(){
        detailStrings = new List<string>();
        singleString = "";
    }

    public static bool hasAShipMenuString(){
        return hasShipMenuString;
    }

    public static bool HasFileString(){
        return hasFileString;
    }

    public static bool hasATraitList(){
        return hasTraitList;
    }

    public static bool hasANewShipString(){
        return hasNewShipString;
    }
    public static bool hasATraitString(){
        return hasTraitString;
    }

    public static bool hasPlatObjectiveString(){
        return hasaPLATobjectiveString;
    }

    public static bool hasAPlatHudString(){
        return hasHUDdetailString;
    }

    public static bool hasPlanetINVstring(){
        return hasPLATINVstring;
    }

    public static bool haveSSnameString(){
        return hasSSNameString;
    }

    public static bool haveSSDetailStrings(){
        return hasSSDetailStrings;
    }

    /// <summary>
    /// Storing a value again before takeShipScreenString replaces the earlier one.
    /// </summary>
    public static void newShipScreenString(string str){
        hasShipMenuString = true;
        shipMenuString = str;
    }
    public static void newTraitList(List<string> str){
        hasTraitList = true;
        traitList = str;
    }

    public static void newPlatObjectiveString(string str){
        hasaPLATobjectiveString = true;
        platObjectiveString = str;
    }

    public static void newHUDdetailstring(string str){
        hasHUDdetailString = true;
        platHudString = str;
    }

    public static void newPlatINVstring(string str){
        hasPLATINVstring = true;
        platINVstring = str;
    }

    public static void newShipString(string str){
        shipString = str;
        hasNewShipString = true;
    }

    public static void newStarmapString(string str){
        hasStarmapAlert = true;
        starmapString = str;
    }

    public static bool haveStarmapString(){
        return hasStarmapAlert;
    }

    public static bool haveInventoryString(){
        return hasInventoryStringAlert;
    }

    public static bool haveDetailStringList(){
        return hasDetailStringList;
    }

    public static bool haveSingleStringAlert(){
        return hasSingleStringAlert;
    }

    /// <summary>
    /// Each string take returns the stored value, blanks it to "" and lowers the flag. Before any
    /// new call, the value is null.
    /// </summary>
    public static string takeShipScreenString(){
        string tmp = shipMenuString;
        shipMenuString = "";
        hasShipMenuString = false;
        return tmp;
    }

    /// <summary>
    /// List takes copy the items into a new list and then clear the stored one. The stored list is
    /// the caller's own object from NewFileString, so that caller's list ends up empty too. A take
    /// needs a prior new call, because only detailStrings starts non-null, and only once an
    /// instance exists.
    /// </summary>
    public static List<string> TakeFileString(){
        List<string> tmp = new List<string>();
        foreach(string s in fileString){
            tmp.Add(s);
        }
        fileString.Clear();
        hasFileString = false;
        return tmp;
    }

    public static string takeHUDDetailString(){
        string tmp = platHudString;
        platHudString = "";
        hasHUDdetailString = false;
        return tmp;
    }

    public static string takeShipString(){
        string tmp = shipString;
        shipString = "";
        hasNewShipString = false;
        return tmp;
    }

    public static string takeTraitString(){
        string tmp = traitString;
        traitString = "";
        hasTraitString = false;
        return tmp;
    }

    public static string takePlatObjectiveString(){
        string tmp = platObjectiveString;
        platObjectiveString = "";
        hasaPLATobjectiveString = false;
        return tmp;
    }

    public static List<string> takeInventoryAlertString(){
        List<string> tmp = new List<string>();
        for (int i = 0; i < inventoryString.Count; i++){
            tmp.Add(inventoryString[i]);
        }
        inventoryString.Clear();
        hasInventoryStringAlert = false;
        return tmp;
    }

    public static string takePLATINVAlertString(){
        string tmp = platINVstring;
        platINVstring = "";
        hasPLATINVstring = false;
        return tmp;
    }

    public static string takeSSnameString(){
        string tmp = SSnameString;
        SSnameString = "";
        hasSSNameString = false;
        return tmp;
    }

    public static string takeStarmapAlert(){
        string tmp = starmapString;
        starmapString = "";
        hasStarmapAlert = false;
        return tmp;
    }

    public static List<string> takeTraitsList(){
        List<string> tmp = new List<string>();
        foreach(string str in traitList){
            tmp.Add(str);
        }
        traitList.Clear();
        hasTraitList = false;
        return tmp;
    }

    public static List<string> takeDetailStringList(){
        List<string> tmp = new List<string>();
        foreach(string str in detailStrings){
            tmp.Add(str);
        }
        detailStrings.Clear();
        hasDetailStringList = false;
        return tmp;
    }

    public static List<string> takeSSDetailStringList(){
        List<string> tmp = new List<string>();
        foreach(string str in SSDetailStrings){
            tmp.Add(str);
        }
        SSDetailStrings.Clear();
        hasSSDetailStrings = false;
        return tmp;
    }

    public static string takeSingleStringAlert(){
        string tmp = singleString;
        singleString = "";
        hasSingleStringAlert = false;
        return tmp;
    }

    /// <summary>
    /// Stores the caller's list itself, not a copy. The matching take empties it.
    /// </summary>
    public static void newInventoryStringAlert(List<string> str){
        hasInventoryStringAlert = true;
        inventoryString = str;
    }

    public static void newTraitAlert(string str){
        hasTraitString = true;
        traitString = str;
    }

    public static void newSingleStringAlert(string str){
        hasSingleStringAlert = true;
        singleString = str;
    }

    public static void NewFileString(List<string> strings){
        fileString = strings;
        hasFileString = true;
    }

    public static void newSSNameAlert(string str){
        hasSSNameString = true;
        SSnameString = str;
    }

    public static void newDetailsAlert(List<string> alerts){
        detailStrings = alerts;
        hasDetailStringList = true;
    }

    /// <summary>
    /// Like newDetailsAlert, this keeps the passed list itself, which takeSSDetailStringList later
    /// clears.
    /// </summary>
    public static void newSSDetailsAlert(List<string> alerts){
        SSDetailStrings = alerts;
        hasSSDetailStrings = true;
    }

}
