/*
 * Loads a star map XML file when constructed and turns each child of every systems element into a
 * CRStarSystem. Static fields hold the current planet, territory, destination and course flags,
 * shared across all instances.
 */
using System;
using System.Collections.Generic;
using System.Xml;

public class StarmapManager: FNode
{
	private XmlDocument starmap;
	private String file = "Assets/Resources/Levels/starmap.xml";
	public static String currentPlanet = String.Empty;
	public static bool atPlanet;

	public static Territory currentTerritory;
	public static String currentDestination = String.Empty;
	public static bool courseSet;

	public StarmapManager ()
	{
		starmap = new XmlDocument();
		// XmlDocument.Load throws on a missing or malformed file, so construction fails here;
		// courseSet is reset only after a successful load.
		starmap.Load(file);
		courseSet = false;
	}

	public static void clearPlanet()
	{
		currentPlanet = String.Empty;
		atPlanet = false;
	}

	public List<CRStarSystem> loadSystemsFromStarmap()
	{
		List<CRStarSystem> systemsToReturn = new List<CRStarSystem>();
		var systems = starmap.GetElementsByTagName("systems");

		// Every direct child of a systems element becomes one CRStarSystem, in document order.
		foreach(XmlNode nodes in systems)
		{
			foreach(XmlNode node in nodes.ChildNodes)
			{
				CRStarSystem system = new CRStarSystem();
				system.setupSystemFromNode(node);
				systemsToReturn.Add(system);
			}
		}
		return systemsToReturn;
	}
}
