/*
 * Turns key strings into new ship objects. generateShipByString builds one ship from a single key,
 * and generateEnemiesShipbyString builds a list of enemy ships from a list of keys. Both are
 * static, keep no state and return fresh instances on every call. The two methods use separate key
 * sets: every enemy key starts with "enemy_", and a key from one method is not recognized by the
 * other.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public class ShipGenerator : FNode
{
	public ShipGenerator()
		: base()
	{
	}

	public static Ship generateShipByString(string str)
	{
		// Stays null when no branch matches, so an unknown, misspelled or differently cased key
		// yields null.
		Ship result = null;
		if (str == "human_corvette_one")
		{
			result = new Ship_human_corvette_one();
		}
		else if (str == "human_corvette_two")
		{
			result = new ship_human_corvette_two();
		}
		else if (str == "human_frigate_two")
		{
			result = new ship_human_frigate_two();
		}
		else if (str == "anoa_corvette")
		{
			result = new Ship_anoa_corvette();
		}
		else if (str == "kaidun_corvette")
		{
			result = new ship_kaidun_corvette();
		}
		else if (str == "kursha_corvette")
		{
			result = new Ship_kursha_corvette();
		}
		else if (str == "kaidun_frigate")
		{
			result = new ship_kaidun_frigate();
		}
		else if (str == "kursha_frigate")
		{
			result = new Ship_kursha_frigate();
		}
		else if (str == "suna_corvette")
		{
			result = new ship_suna_corvette();
		}
		else if (str == "suna_frigate")
		{
			result = new ship_suna_frigate();
		}
		else if (str == "tutorial")
		{
			result = new TutorialShip();
		}
		else if (str == "human_cruiser")
		{
			result = new Ship_human_cruiser();
		}
		else if (str == "kursha_cruiser")
		{
			result = new Ship_kursha_cruiser();
		}
		else if (str == "kaidun_cruiser")
		{
			result = new Ship_kaidun_cruiser();
		}
		else if (str == "suna_cruiser")
		{
			result = new Ship_suna_cruiser();
		}
		else if (str == "human_fighter1")
		{
			result = new ship_human_fighter1();
		}
		else if (str == "kursha_fighter")
		{
			result = new Ship_kursha_fighter();
		}
		else if (str == "anoa_fighter")
		{
			result = new Ship_anoa_fighter();
		}
		else if (str == "kaidun_fighter")
		{
			result = new Ship_kaidun_fighter();
		}
		else if (str == "suna_fighter")
		{
			result = new ship_suna_fighter();
		}
		else if (str == "human_freighter")
		{
			result = new Ship_human_Freighter();
		}
		else if (str == "spaceshuttle")
		{
			result = new ship_spaceshuttle();
		}
		else if (str == "ship_bountyhunter")
		{
			result = new Ship_bountyhunter();
		}
		return result;
	}

	public static List<Ship> generateEnemiesShipbyString(List<string> str)
	{
		// Output follows input order, and repeated keys give separate objects: ["enemy_probe",
		// "enemy_probe"] yields two distinct Enemy_probe instances.
		List<Ship> list = new List<Ship>();
		// An empty list returns an empty list, while a null list throws when enumerated.
		foreach (string item in str)
		{
			if (item == "enemy_human_corvette")
			{
				list.Add(new Enemy_Human_corvette());
			}
			else if (item == "enemy_human_corvette2")
			{
				list.Add(new Enemy_human_Corvette2());
			}
			else if (item == "enemy_human_frigate2")
			{
				list.Add(new Enemy_human_frigate2());
			}
			else if (item == "enemy_human_fighter1")
			{
				list.Add(new Enemy_Human_fighter1());
			}
			else if (item == "enemy_human_fighter2")
			{
				list.Add(new Enemy_human_fighter2());
			}
			else if (item == "enemy_pirate_corvette")
			{
				list.Add(new Enemy_pirate_corvette());
			}
			else if (item == "enemy_pirate_fighter")
			{
				list.Add(new Enemy_pirate_fighter());
			}
			else if (item == "enemy_anoa_corvette")
			{
				list.Add(new Enemy_anoa_corvette());
			}
			else if (item == "enemy_kaidun_corvette")
			{
				list.Add(new Enemy_Kaidun_corvette());
			}
			else if (item == "enemy_kursha_corvette")
			{
				list.Add(new Enemy_kursha_corvette());
			}
			else if (item == "enemy_kursha_fighter")
			{
				list.Add(new Enemy_kursha_fighter());
			}
			else if (item == "enemy_anoa_fighter")
			{
				list.Add(new Enemy_anoa_fighter());
			}
			else if (item == "enemy_kaidun_fighter")
			{
				list.Add(new Enemy_kaidun_fighter());
			}
			else if (item == "enemy_kursha_frigate")
			{
				list.Add(new Enemy_kursha_frigate());
			}
			else if (item == "enemy_kaidun_frigate")
			{
				list.Add(new Enemy_kaidun_frigate());
			}
			else if (item == "enemy_abductors")
			{
				list.Add(new Enemy_abductors());
			}
			else if (item == "enemy_suna_fighter")
			{
				list.Add(new Enemy_suna_fighter());
			}
			else if (item == "enemy_suna_corvette")
			{
				list.Add(new Enemy_suna_corvette());
			}
			else if (item == "enemy_suna_frigate")
			{
				list.Add(new Enemy_suna_frigate());
			}
			else if (item == "enemy_bashien_corvette")
			{
				list.Add(new Enemy_bashien_corvette());
			}
			else if (item == "enemy_abductors_weak")
			{
				list.Add(new Enemy_abductors_weak());
			}
			else if (item == "enemy_human_cruiser")
			{
				list.Add(new Enemy_human_cruiser());
			}
			else if (item == "enemy_kaidun_cruiser")
			{
				list.Add(new Enemy_kaidun_cruiser());
			}
			else if (item == "enemy_kursha_cruiser")
			{
				list.Add(new Enemy_kursha_cruiser());
			}
			else if (item == "enemy_suna_cruiser")
			{
				list.Add(new Enemy_suna_cruiser());
			}
			else if (item == "enemy_human_bounty1")
			{
				list.Add(new Enemy_bount1());
			}
			else if (item == "enemy_experiment")
			{
				list.Add(new Enemy_experimental());
			}
			else if (item == "enemy_terran_corvette")
			{
				list.Add(new Enemy_terran_corvette());
			}
			else if (item == "enemy_probe")
			{
				list.Add(new Enemy_probe());
			}
			else
			{
				// Unknown keys are only logged and skipped, so the result can be shorter than the
				// input: ["enemy_probe", "x"] returns one ship and logs "x".
				Debug.Log(item);
			}
		}
		return list;
	}
}
