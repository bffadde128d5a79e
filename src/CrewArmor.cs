/*
 * Base type for every armor piece: subclass constructors fill its fields, other code reads the
 * three string keys through getters and the flags directly, and slot flags and values come from
 * CrewSpriteSegment.
 */
using UnityEngine;

public class CrewArmor : CrewSpriteSegment
{
    /// <summary>
    /// The new modifier declares this field as separate from any inherited name, so reads through a
    /// base-typed reference do not see it.
    /// </summary>
    public new string name;
    protected string inventoryItemToGenerate;
    protected string statusImageString;
    public bool obscuresHair = false;
    protected string armorName;
    public bool givesDodgeChance = false;
    public bool obscuresBody = false;
    public bool boostsMelee = false;

    public bool sparks = false;
    public bool statics = false;

    public CrewArmor()
    {

    }

    public string getStatusImageString()
    {
        return statusImageString;
    }

    /// <summary>
    /// Returns whatever the subclass constructor stored in inventoryItemToGenerate; a CrewArmor
    /// built with no subclass gets null.
    /// </summary>
    public string getINventoryItemString()
    {
        return inventoryItemToGenerate;
    }

    public string getArmorName()
    {
        return armorName;
    }



}
