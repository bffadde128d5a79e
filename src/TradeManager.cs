/*
 * Answers whether a race wants a given inventory item: each of four races, spelled either all
 * lowercase or capitalized, wants exactly one item name, and every other combination returns
 * false.
 */
using UnityEngine;

public class TradeManager : FNode
{

    public static bool getItemWantedByRacial(string race, string itemsavename)
    {
        if (race == "human" || race == "Human")
        {
            if (itemsavename == "inventory_scrap")
                return true;
         }
         if (race == "anoa" || race == "Anoa")
         {
             if (itemsavename == "inventory_artifact")
                 return true;
         }
         if (race == "kursha" || race == "Kursha")
         {
             if (itemsavename == "inventory_data")
                 return true;
         }
         if (race == "kaidun" || race == "Kaidun")
         {
             if (itemsavename == "inventory_gem")
                 return true;
         }

        return false;
    }
}
