/*
 * Keeps three on-disk save slots and one in-memory temporary slot as XML documents, and converts
 * between them and the live game state held by the crew, ship, planet, combat and stats managers.
 * loadAllSaveFiles reads the slot files into static fields, creating a file with only a blank root
 * when one is missing. aSaveFileWasSelected or tempSaveGame then sets currentFileNo, and most
 * readers and append methods go through currentSelectedSaveFile, so that selection decides which
 * document they touch. The three save builders write a fresh savedata tree from current state and
 * swap it into the cached slot. The append methods only patch the cached tree, which saveGameAsIs
 * writes back to disk.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

/// <summary>
/// Every member except the empty instance method is static, so the cached documents and flags are
/// shared by all callers, and a load or save anywhere changes what every later call sees.
/// </summary>
public class SaveDataManager : FNode
{
	/// <summary>
	/// Cached documents for slots 1 to 3. loadSaveFilesData fills them from disk, clearSaveData
	/// swaps in a document with a single blank element, and the save builders replace them with the
	/// document they have just written. They stay null until loadSaveFilesData has run for that
	/// slot.
	/// </summary>
	static XmlDocument saveFile1;
	static XmlDocument saveFile2;
	static XmlDocument saveFile3;
	/// <summary>
	/// Slot number 4 in getSaveFileByNumber and currentSelectedSaveFile. Only tempSaveGame fills it
	/// and only clearTempSave blanks it; no method here writes it to disk.
	/// </summary>
	static XmlDocument tempSave;
	static XmlDocument dataToSave;
	/// <summary>
	/// Set true by aSaveFileWasSelected and false whenever clearSaveData or clearTempSave replaces
	/// a document.
	/// </summary>
	public static bool loadedSaveData;
	/// <summary>
	/// Set true when loading finds a savedata element or after a save builder writes the slot, and
	/// set false by clearSaveData; the saveNOccupied methods and hasSaveData read these flags.
	/// </summary>
	static bool save1HasData;
	static bool save2HasData;
	static bool save3HasData;
	/// <summary>
	/// Set true by tempSaveGame only after its alive checks pass, and reset by clearTempSave.
	/// </summary>
	public static bool hasTempSave;


	/// <summary>
	/// Slots 1 to 3 are disk files and 4 is the temp save. The initial 9999 matches no slot, so
	/// currentSelectedSaveFile hands back a new empty document, every lookup finds nothing, and
	/// getSavedShips falls back to a TutorialShip.
	/// </summary>
	public static int currentFileNo = 9999;
	/// <summary>
	/// Rebuilds the quest-item flags from the logs text, which the save builders write as one digit
	/// per entry. Each character '1' becomes 1 and any other character becomes 0; for example
	/// "1021" gives [1,0,0,1]. The result is null when there is no logs element or its text is
	/// empty or a single space. If several logs elements exist, the last non-empty one wins.
	/// </summary>
	public static int [] GetQuestItems()
	{
		int [] itemArray = null;
		XmlNodeList logsNodeList = currentSelectedSaveFile().GetElementsByTagName("logs");
		foreach(XmlNode log in logsNodeList)
		{
			if(log.InnerText != null && log.InnerText != string.Empty && log.InnerText != " ")
			{
				itemArray = new int[log.InnerText.Length];
				for(int i=0; i<itemArray.Length;i++)
				{
					if(log.InnerText[i] == '1')
					{
						itemArray[i] = 1;
					}
					else
					{
						itemArray[i] = 0;
					}
				}
			}
		}
		return itemArray;
	}
	/// <summary>
	/// RemoveAll empties the old document in place, so any reference to it obtained earlier also
	/// turns empty. The new blank root holds none of the elements the readers look for.
	/// currentFileNo is left as it is, so with slot 4 selected, later reads find nothing.
	/// </summary>
	public static void clearTempSave()
	{
		if(tempSave != null)
			tempSave.RemoveAll();
		XmlDocument newXMLdoc = new XmlDocument();
		XmlNode baseNode = newXMLdoc.CreateElement("blank");
		newXMLdoc.AppendChild(baseNode);
		loadedSaveData = false;
		tempSave = newXMLdoc;
		hasTempSave = false;
	}
	/// <summary>
	/// Passes each saved faction value from the reputation element to the matching
	/// StatsAndModiferManager add method, matching by the element names saveReputationsToNode
	/// writes. int.Parse throws when the text is not an integer.
	/// </summary>
	public static void loadRep()
	{
		XmlNodeList repNodeList = currentSelectedSaveFile().GetElementsByTagName("reputation");
		float suna = -999;
		float bashien = -999;
		foreach(XmlNode node in repNodeList)
		{
			foreach(XmlNode repNode in node)
			{
				if(repNode.Name == "human")
				{
					StatsAndModiferManager.addHumanRep(int.Parse(repNode.InnerText));
				}
				else if(repNode.Name == "anoa")
				{
					StatsAndModiferManager.addAnoaRep(int.Parse(repNode.InnerText));
				}
				else if(repNode.Name == "kaidun")
				{
					StatsAndModiferManager.addKaidunRep(int.Parse(repNode.InnerText));
				}
				else if(repNode.Name == "kursha")
				{
					StatsAndModiferManager.addKurshaRep(int.Parse(repNode.InnerText));
				}
				else if(repNode.Name == "pirate")
				{
					StatsAndModiferManager.addPirateRep(int.Parse(repNode.InnerText));
				}
				else if(repNode.Name == "bashien")
				{
					StatsAndModiferManager.addBashienRep(int.Parse(repNode.InnerText));
					// Reading the value back after adding marks that a bashien element was
					// present; the -999 marker stays only when no such element was found.
					bashien = StatsAndModiferManager.getBashienRep();
				}
				else if(repNode.Name == "suna")
				{
					StatsAndModiferManager.addSunaRep(int.Parse(repNode.InnerText));
					suna = StatsAndModiferManager.getSunaRep();
				}
			}
		}
		// A save without suna or bashien elements still gets 25 and 50 passed to the add methods,
		// so these factions never go without a value.
		if(suna == -999)
		{
			StatsAndModiferManager.addSunaRep(25);
		}
		if(bashien == -999)
		{
			StatsAndModiferManager.addBashienRep(50);
		}
	}
	/// <summary>
	/// Patches, in the cached current document only, the crewman element whose id child equals
	/// crewa.id: it sets health, armor names, gun, hunger, sleep, boredom, itemToUse and the first
	/// item. Only children that already exist are changed and none are added. A crewman with no
	/// element is ignored, and nothing reaches disk until saveGameAsIs runs.
	/// </summary>
	public static void appendSpecificCrewaman(Crewmen crewa)
	{
		XmlNodeList crewNodeList = currentSelectedSaveFile().GetElementsByTagName("crew");
		foreach(XmlNode crewNodes in crewNodeList)
		{
			foreach(XmlNode individualcrewNode in crewNodes.ChildNodes)
			{
				if(individualcrewNode.Name == "crewman")
				{
					foreach(XmlNode idnode in individualcrewNode.ChildNodes)
					{
						// Once the matching id child is found, the inner loop walks every sibling
						// of that crewman element again, so the patch does not depend on where id
						// sits among the children.
						if(idnode.Name == "id" && idnode.InnerText == crewa.id)
						{	
							foreach(XmlNode crewmanNode in individualcrewNode.ChildNodes)
							{
								if(crewmanNode.Name == "health")
								{
									crewmanNode.InnerText = crewa.getHealth().ToString();
								}
								if(crewmanNode.Name == "pants")
								{
									// An empty text for an unequipped slot matches what
									// SaveCrewmanData writes, so createCrewmenDataFromNode skips
									// equipping it on reload.
									if(crewa.leggings != null)
									{
										crewmanNode.InnerText = crewa.leggings.getArmorName();
									}
									else
									{
										crewmanNode.InnerText = string.Empty;
									}
								}
								if(crewmanNode.Name == "torso")
								{
									if(crewa.chestpeice != null)
									{
										crewmanNode.InnerText = crewa.chestpeice.getArmorName();
									}
									else
									{
										crewmanNode.InnerText = string.Empty;
									}
								}
								// The value elements change only when they already hold text and
								// the piece is still equipped, and they take armorValueOrig. A
								// slot saved empty stays empty, and so does its value.
								if(crewmanNode.Name == "pantsArmor" && crewmanNode.InnerText != string.Empty && crewa.leggings != null)
								{
									crewmanNode.InnerText = crewa.leggings.armorValueOrig.ToString();
								}
								if(crewmanNode.Name == "torsoArmor" && crewmanNode.InnerText != string.Empty && crewa.chestpeice != null)
								{
									crewmanNode.InnerText = crewa.chestpeice.armorValueOrig.ToString();
								}
								if(crewmanNode.Name == "helmet") 
								{
									if(crewa.headpeice != null)
									{
										crewmanNode.InnerText = crewa.headpeice.getArmorName();
									}
									else
									{
										crewmanNode.InnerText = string.Empty;
									}
								}
								// This else-if chain starts at gun, but the names tested are all
								// distinct, so each child still matches at most one branch.
								if(crewmanNode.Name == "gun")
								{
									if(crewa.getGun() != null)
									{
										crewmanNode.InnerText = crewa.getGun().saveString;
									}
									else
									{
										crewmanNode.InnerText = string.Empty;
									}
								}
								else if(crewmanNode.Name == "hungry")
								{
									crewmanNode.InnerText = crewa.GetCurrentHungerLevel().ToString();
								}
								else if(crewmanNode.Name == "sleepy")
								{
									crewmanNode.InnerText = crewa.GetCurrentSleepLevel().ToString();
								}
								else if(crewmanNode.Name == "itemToUse")
								{
									crewmanNode.InnerText = crewa.itemToUse;
								}
								else if(crewmanNode.Name == "bored")
								{
									crewmanNode.InnerText = crewa.GetCurrentBoredLevel().ToString();
								}
								// The item element is rewritten only when it already has text. It
								// is blanked first and then given the first inventory item's
								// saveName, so an empty inventory leaves it empty.
								if(crewmanNode.Name == "item" && crewmanNode.InnerText != null && crewmanNode.InnerText != string.Empty)
								{
									crewmanNode.InnerText = string.Empty;
									if(crewa.items.Count > 0)
									{
										crewmanNode.InnerText = crewa.items[0].saveName;
									}
								}
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Handles only slots 1 to 3; any other number does nothing. The old cached document is emptied
	/// in place, and a file holding only a blank element is written to disk right away. The cache,
	/// the has-data flag and loadedSaveData are reset to match.
	/// </summary>
	public static void clearSaveData(int fileNo)
	{
		if(fileNo == 1)
		{
			
			if(saveFile1 != null)
				saveFile1.RemoveAll();
			XmlDocument newXMLdoc = new XmlDocument();
			XmlNode baseNode = newXMLdoc.CreateElement("blank");
			newXMLdoc.AppendChild(baseNode);
			// After this write the slot file on disk holds no savedata. If the caller never writes
			// a full save afterward, the slot reads as empty on the next load.
			newXMLdoc.Save("Assets/Resources/SaveData/save" + fileNo + ".xml");
			
			loadedSaveData = false;
			saveFile1 = newXMLdoc;
			save1HasData = false;
		}
		else if(fileNo == 2)
		{
			
			if(saveFile2 != null)
				saveFile2.RemoveAll();
			XmlDocument newXMLdoc = new XmlDocument();
			XmlNode baseNode = newXMLdoc.CreateElement("blank");
			newXMLdoc.AppendChild(baseNode);
			newXMLdoc.Save("Assets/Resources/SaveData/save" + fileNo + ".xml");
			
			loadedSaveData = false;
			saveFile2 = newXMLdoc;
			save2HasData = false;
		}
		else if(fileNo == 3)
		{
			
			if(saveFile3 != null)
				saveFile3.RemoveAll();
			XmlDocument newXMLdoc = new XmlDocument();
			XmlNode baseNode = newXMLdoc.CreateElement("blank");
			newXMLdoc.AppendChild(baseNode);
			newXMLdoc.Save("Assets/Resources/SaveData/save" + fileNo + ".xml");
			
			loadedSaveData = false;
			saveFile3 = newXMLdoc;
			save3HasData = false;
		}
	}
	/// <summary>
	/// Joins the text of every CurrentSystem element in the current document. The builders write
	/// one, so the result is that text, or empty when nothing was saved or no solar system was
	/// current.
	/// </summary>
	public static string getCurrentSolarSystem()
	{
		string solar = string.Empty;
		
		XmlNodeList bulletNodeList = currentSelectedSaveFile().GetElementsByTagName("CurrentSystem");
		foreach(XmlNode currentSys in bulletNodeList)
		{
			solar = solar + currentSys.InnerText;
		}
		return solar;
	}

	/// <summary>
	/// Builds the slot summary as [ship name, captain full name, money, saved time] for slots with
	/// a readable ship. When getShipByFileNo finds no ship, the slot is cleared, which also writes
	/// a blank file to disk, and an empty list comes back. getShipByFileNo runs twice here, and
	/// getCaptain initialises every crewman in the slot just to read the first one's name.
	/// </summary>
	public static  List<string> getSaveFileInformationStrings(int fileNo)
	{
		List<string> stringList = new List<string>();
		Ship shipToAdd = getShipByFileNo(fileNo);
		if(shipToAdd != null)
		{
			stringList.Add(getShipByFileNo(fileNo).shipName);
			Crewmen crewm = getCaptain(fileNo);
			string captainName = crewm.firstName + " " + crewm.lastName; 
			stringList.Add(captainName);
			stringList.Add(getASaveFilesCurrentDy(fileNo).ToString());
			string timestamp = GetSavedTime(fileNo).ToString();
			// GetSavedTime returns a default DateTime when the slot has no datetime element. Its
			// text is replaced by an empty string, so no placeholder time is shown.
			if(timestamp == "1/1/0001 12:00:00 AM")
			{
				timestamp = string.Empty;
			}
			stringList.Add(timestamp);
		}
		else
		{
			clearSaveData(fileNo);
		}
		
		return stringList;
	}
	/// <summary>
	/// These three accessors expose the has-data flags that loadSaveFilesData, clearSaveData and
	/// the save builders keep.
	/// </summary>
	public static bool save1Occupied()
	{
		return save1HasData;
	}
	public static bool save2Occupied()
	{
		return save2HasData;
	}
	public static bool save3Occupied()
	{
		return save3HasData;
	}
	/// <summary>
	/// Maps 1, 2 and 3 to the cached slots and 4 to the temp save. Any other number returns the
	/// fresh empty document made first, so lookups give empty node lists. A slot that was never
	/// loaded returns null, and the caller then throws on GetElementsByTagName.
	/// </summary>
	public static XmlDocument getSaveFileByNumber(int fileNo)
	{
		XmlDocument toReturn = new XmlDocument();
		if(fileNo == 1)
		{
			toReturn = saveFile1;
		}
		else if(fileNo == 2)
		{
			toReturn = saveFile2;
		}
		else if(fileNo == 3)
		{
			toReturn = saveFile3;
		}
		else if(fileNo == 4)
		{
			toReturn = tempSave;
		}
		return toReturn;
	}
	/// <summary>
	/// Parses the last money element of the given slot as an int, or returns 0 when there is none.
	/// </summary>
	public static int getASaveFilesCurrentDy(int fileNO)
	{
		int dy = 0;
		XmlNodeList currencyNodeList = getSaveFileByNumber(fileNO).GetElementsByTagName("money");
		foreach(XmlNode curreny in currencyNodeList)
		{
			if(curreny.Name == "money")
			{
				dy = int.Parse(curreny.InnerText);
			}
		}
		return dy;
	}
	/// <summary>
	/// Blanks the name under each onplanet element in the cached current document. Afterwards
	/// LoadPlanetPhase returns false and GetPlanetString returns empty for this slot, though
	/// nothing is written to disk here.
	/// </summary>
	public static void ClearAppendPlanetPhase()
	{
		XmlNodeList planetList = currentSelectedSaveFile().GetElementsByTagName("onplanet");
		List<TMXobject> objs = new List<TMXobject>();
		foreach(XmlNode node in planetList)
		{
			foreach(XmlNode planetNodeProps in node)
			{
				if(planetNodeProps.Name == "name")
				{
					planetNodeProps.InnerText = string.Empty;
				}
			}
		}
	}

	/// <summary>
	/// Returns the first name child under any onplanet element of the given slot, or an empty
	/// string. createCrewmenDataFromNode uses a non-empty result to decide that saved armor values
	/// should be restored.
	/// </summary>
	public static string GetPlanetString(int file)
	{
		XmlNodeList planetList = getSaveFileByNumber(file).GetElementsByTagName("onplanet");
		foreach(XmlNode node in planetList)
		{
			foreach(XmlNode planetNodeProps in node)
			{
				if(planetNodeProps.Name == "name")
				{
					return planetNodeProps.InnerText;
				}
			}
		}
		return string.Empty;
	}
	/// <summary>
	/// Reads the onplanet element's map origin, ship spot, fog string and saved objects into
	/// locals. Every crewman's health is then pinged whether or not a planet was saved. Only a
	/// non-empty planet name triggers the landing and hands the state to PlanetManager and
	/// ShipManager, returning true; otherwise it returns false and changes nothing else.
	/// </summary>
	public static bool LoadPlanetPhase()
	{
		XmlNodeList planetList = currentSelectedSaveFile().GetElementsByTagName("onplanet");
		string planetName = string.Empty;
		float locationX = 0;
		Vector2 mapstart = Vector2.zero;
		List<TMXobject> objs = new List<TMXobject>();
		float yspot = 0;
		string clearfog = string.Empty;
		foreach(XmlNode node in planetList)
		{
			foreach(XmlNode planetNodeProps in node)
			{
				if(planetNodeProps.Name == "name")
				{
					planetName = planetNodeProps.InnerText;
				}
				else if(planetNodeProps.Name == "mapx")
				{
					// mapx and mapy hold the local mouse position on the map that
					// appendNodeWithPlanetData wrote, and they become PlanetManager.mapStart.
					mapstart.x = float.Parse(planetNodeProps.InnerText);
				}
				else if(planetNodeProps.Name == "mapy")
				{
					mapstart.y = float.Parse(planetNodeProps.InnerText);
				}
				else if(planetNodeProps.Name == "shipx")
				{
					locationX = float.Parse(planetNodeProps.InnerText);
				}
				else if(planetNodeProps.Name == "shipy")
				{
					yspot = float.Parse(planetNodeProps.InnerText);
				}
				else if(planetNodeProps.Name == "fow")
				{
					clearfog = planetNodeProps.InnerText;
				}
				else if(planetNodeProps.Name == "objects")
				{
					// Each object child becomes a TMXobject. For damaged enemies, p2 can carry the
					// "*hp=" suffix the writer appended, and it is passed through unchanged.
					foreach(XmlNode node1 in planetNodeProps)
					{
						TMXobject obj = new TMXobject();
						float hp = 0f;
						Vector2 xy = Vector2.zero;
						float width = 0;
						float height = 0;
						foreach(XmlNode node2 in node1)
						{
							if(node2.Name == "type")
							{
								obj.type = node2.InnerText;
							}
							else if(node2.Name == "name")
							{
								obj.name = node2.InnerText;
							}
							else if(node2.Name == "p1")
							{
								obj.property1 = node2.InnerText;
							}
							else if(node2.Name == "p2")
							{
								obj.property2 = node2.InnerText;
							}
							else if(node2.Name == "hp")
							{
								hp = float.Parse(node2.InnerText);
							}
							else if(node2.Name == "x")
							{
								obj.spot.x = float.Parse(node2.InnerText);
							}
							else if(node2.Name == "y")
							{
								obj.spot.y = float.Parse(node2.InnerText);
							}
							else if(node2.Name == "width")
							{
								width = float.Parse(node2.InnerText);
							}
							else if(node2.Name == "height")
							{
								height = float.Parse(node2.InnerText);
							}
						}
						// An object is kept only when its type is not null. Width and height are
						// copied only when both are non-zero, and only special-tile entries write
						// them.
						if(obj.type != null || obj.type != null)
						{
							if(height != 0 && width != 0)
							{
								obj.width  = width;
								obj.height = height;
							}
							objs.Add(obj);
						}
					}
				}
			}
		}
		
	
		Crewmen[] allCrew = CrewmenManager.getAllCrewmen().ToArray();
		// The crew are copied to an array before the loop, so pingHealth works on a fixed snapshot
		// of CrewmenManager's list.
		foreach(Crewmen crewm in allCrew)
		{
			crewm.pingHealth();
		}
		if(planetName != string.Empty)
		{
			// ManualLand runs before landed, manualLand, mapStart, clearFog and loadedObjects are
			// set. clearFog is assigned only when a fog string was saved, so an area without fog
			// keeps its existing value.
			UIManager.GetInstance().ManualLand(planetName);
			PlanetManager.getInstance().landed = true;
			ShipManager.getInstance().manualLand = new Vector2(locationX,yspot);
			PlanetManager.getInstance().mapStart = mapstart;
			if(clearfog != string.Empty)
			{
				PlanetManager.getInstance().clearFog = clearfog;
			}
			PlanetManager.getInstance().loadedObjects = objs;
			return true;
		}
		else
		{
			return false;
		}
		
	}
	/// <summary>
	/// GetElementsByTagName searches the whole document, and saveShipData writes a leaks element
	/// under every ship, so this merges the leaks of all saved ships into one list. Missing x, y or
	/// roomNO children keep HullLeak's default values.
	/// </summary>
	public static List<HullLeak> getHullLeaks()
	{
		List<HullLeak> hullLeaks = new List<HullLeak>();
		XmlNodeList leakNodes = currentSelectedSaveFile().GetElementsByTagName("leaks");
		foreach(XmlNode node in leakNodes)
		{
			foreach(XmlNode leakNode in node.ChildNodes)
			{
				HullLeak hullLeak = new HullLeak();
				foreach(XmlNode leakPropNode in leakNode.ChildNodes)
				{
					if(leakPropNode.Name == "x")
					{
						hullLeak.x = float.Parse(leakPropNode.InnerText);
					}
					if(leakPropNode.Name == "y")
					{
						hullLeak.y = float.Parse(leakPropNode.InnerText);
					}
					if(leakPropNode.Name == "roomNO")
					{
						hullLeak.roomNo = int.Parse(leakPropNode.InnerText);
					}
				}
				hullLeaks.Add(hullLeak);
				Debug.Log(hullLeak.x);
			}
		}
		return hullLeaks;
	}

	/// <summary>
	/// As with getHullLeaks, the fires elements of every saved ship are merged into one list, and
	/// each fire keeps default coordinates for any missing x or y.
	/// </summary>
	public static List<ShipFire> getFires()
	{
		List<ShipFire> fires = new List<ShipFire>();
		XmlNodeList leakNodes = currentSelectedSaveFile().GetElementsByTagName("fires");
		foreach(XmlNode node in leakNodes)
		{
			foreach(XmlNode leakNode in node.ChildNodes)
			{
				ShipFire fire = new ShipFire();
				foreach(XmlNode leakPropNode in leakNode.ChildNodes)
				{
					if(leakPropNode.Name == "x")
					{
						fire.x = float.Parse(leakPropNode.InnerText);
					}
					if(leakPropNode.Name == "y")
					{
						fire.y = float.Parse(leakPropNode.InnerText);
					}
				}
				fires.Add(fire);
			}
		}
		return fires;
	}

	/// <summary>
	/// Builds and initialises every crewman element in the slot, with icon, health bar, rank and
	/// trait tint, and returns the first one in document order. A slot with no crewman elements
	/// makes crewmenList[0] throw ArgumentOutOfRangeException. createCrewmenDataFromNode reads the
	/// planet of currentFileNo, not fileNo, when deciding armor values.
	/// </summary>
	public static Crewmen getCaptain(int fileNo)
	{
		List<Crewmen> crewmenList = new List<Crewmen>();
		XmlNodeList crewNodeList = getSaveFileByNumber(fileNo).GetElementsByTagName("crewman");
		foreach(XmlNode crewnode in crewNodeList)
		{
			if(crewnode.Name == "crewman")
			{
				Crewmen crewm = createCrewmenDataFromNode(crewnode);
				crewmenList.Add(crewm);
				crewm.checkEXPUP();
				crewm.CalculateRank();
				crewm.showIcon();
				crewm.addHealthBar();
				crewm.sortZ = 5f;
				foreach(Trait trait in crewm.getAllTraits())
				{
					if(trait.blueMyself)
					{
						crewm.BlueMyself();
					}
				}
			}
		}
		Crewmen toReturn = crewmenList[0];
		return toReturn;
	}
	/// <summary>
	/// Walks ship elements in order and returns as soon as a name follows a parsed shipType, which
	/// matches the order saveShipData writes. It returns null when no ship has a shipType. A ship
	/// whose name never follows its shipType keeps its generated name and may be replaced by a
	/// later ship's shipType.
	/// </summary>
	public static Ship getShipByFileNo(int fileNo)
	{
		Ship shipToreturn = null;
		XmlNodeList nodelist = getSaveFileByNumber(fileNo).GetElementsByTagName("ships");
		foreach(XmlNode node in nodelist)
		{
			foreach(XmlNode itemNode in node.ChildNodes)
			{
				if(itemNode.Name == "ship")
				{
					foreach(XmlNode propNode in itemNode.ChildNodes)
					{
						if(propNode.Name == "shipType")
						{
							shipToreturn = ShipGenerator.generateShipByString(propNode.InnerText);
						}
						else if(propNode.Name == "name" && shipToreturn != null)
						{
							shipToreturn.shipName = propNode.InnerText;
							return shipToreturn;
						}
					}
				}
			}
		}
		
		return shipToreturn;
	}
	/// <summary>
	/// Only selects the slot; no document is read here. Every later reader and append method then
	/// works on that slot's cached document.
	/// </summary>
	public static void aSaveFileWasSelected(int fileNo)
	{
		currentFileNo = fileNo;
		loadedSaveData = true;
	}
	/// <summary>
	/// Must run before any slot is read or selected, since the slot fields stay null until
	/// loadSaveFilesData fills them.
	/// </summary>
	public static void loadAllSaveFiles()
	{
		loadSaveFilesData(1);
		loadSaveFilesData(2);
		loadSaveFilesData(3);
	}
	/// <summary>
	/// Each slot follows the same steps: make a new document, write a blank file when none exists
	/// so that Load always finds one, load it, and set the has-data flag when a savedata element is
	/// present. A file holding only the blank element has a child node, so the else branch does not
	/// run and the flag keeps its previous value. Numbers other than 1 to 3 do nothing.
	/// </summary>
	public static void loadSaveFilesData(int fileNO)
	{

		if(fileNO == 1)
		{
			saveFile1 = new XmlDocument();
			// With a null XmlResolver, Load resolves no external DTDs or entities named in the
			// file.
			saveFile1.XmlResolver = null;
			string save1Path = "Assets/Resources/SaveData/save" + fileNO + ".xml";
			if(!File.Exists(save1Path))
			{
				XmlNode baseNode = saveFile1.CreateElement("blank");
				saveFile1.AppendChild(baseNode);
				saveFile1.Save(save1Path);
			}
			saveFile1.Load(save1Path);
			if(saveFile1.HasChildNodes)
			{
				XmlNodeList datetimelist= saveFile1.GetElementsByTagName("savedata");
	     	   	foreach(XmlNode node in datetimelist)
	       	 	{
					save1HasData = true;
				}
			}
			else
			{
				save1HasData = false;
			}
		}
		
		else if(fileNO == 2)
		{
			saveFile2 = new XmlDocument();
			saveFile2.XmlResolver = null;
			string save2Path = "Assets/Resources/SaveData/save" + fileNO + ".xml";
			if(!File.Exists(save2Path))
			{
				XmlNode baseNode = saveFile2.CreateElement("blank");
				saveFile2.AppendChild(baseNode);
				saveFile2.Save(save2Path);
			}
			saveFile2.Load(save2Path);
			if(saveFile2.HasChildNodes)
			{
				XmlNodeList datetimelist= saveFile2.GetElementsByTagName("savedata");
	     	   	foreach(XmlNode node in datetimelist)
	       	 	{
					save2HasData = true;
				}
			}
			else
			{
				save2HasData = false;
			}
		}
		
		else if(fileNO == 3)
		{
			saveFile3 = new XmlDocument();
			saveFile3.XmlResolver = null;
			string save3Path = "Assets/Resources/SaveData/save" + fileNO + ".xml";
			if(!File.Exists(save3Path))
			{				
				XmlNode baseNode = saveFile3.CreateElement("blank");
				saveFile3.AppendChild(baseNode);
				saveFile3.Save(save3Path);
				
			}
			saveFile3.Load(save3Path);
			if(saveFile3.HasChildNodes)
			{
				XmlNodeList datetimelist= saveFile3.GetElementsByTagName("savedata");
	     	   	foreach(XmlNode node in datetimelist)
	       	 	{
					save3HasData = true;
				}
			}
			else
			{
				save3HasData = false;
			}
		}
		
	}
	/// <summary>
	/// True when any of the three slot flags is set; the temp save is not counted.
	/// </summary>
	public static bool hasSaveData()
	{
		bool hasData = false;
		if(save1HasData || save2HasData || save3HasData)
		{
			hasData = true;
		}
		return hasData;
	}
	/// <summary>
	/// Uses the same mapping as getSaveFileByNumber, keyed by currentFileNo. For an unmatched
	/// number such as the initial 9999, a new empty document comes back on each call, so appends
	/// made against it are lost.
	/// </summary>
	public static XmlDocument currentSelectedSaveFile()
	{
		XmlDocument currentSave = new XmlDocument();
		if(currentFileNo == 1)
		{	
			currentSave = saveFile1;
		}
		else if(currentFileNo == 2)
		{
			currentSave = saveFile2;
		}
		else if(currentFileNo == 3)
		{
			currentSave = saveFile3;
		}
		else if(currentFileNo == 4)
		{
			currentSave = tempSave;
		}
		return currentSave;
	}
	/// <summary>
	/// Flattens every currentGuns element in the document, one per saved ship, into a single list.
	/// Each gun child becomes an inventory item built from its SaveString, with inventorySlot taken
	/// from slot, or 0 when slot is missing. The literal text null that saveGunDataNode writes for
	/// empty slots is passed to the generator unchanged.
	/// </summary>
	public static List<CRInventoryItem> loadAllGuns()
	{
		List<CRInventoryItem> itemNameList = new List<CRInventoryItem>();
		XmlNodeList currentGunList = currentSelectedSaveFile().GetElementsByTagName("currentGuns");
		foreach(XmlNode node in currentGunList)
		{
			foreach(XmlNode gunNodeProperty in node.ChildNodes)
			{
				CRInventoryItem itemToAdd = new CRInventoryItem();
				int slot = 0;
				foreach(XmlNode gunProp in gunNodeProperty.ChildNodes)
				{
					if(gunProp.Name == "SaveString")
					{
						itemToAdd = MasterItemGenerator.GenerateInventoryItemByString(gunProp.InnerText);
					}
					if(gunProp.Name == "slot")
					{
						slot = int.Parse(gunProp.InnerText);
					}
				}
				itemToAdd.inventorySlot = slot;
				itemNameList.Add(itemToAdd);
			}
		}
		return itemNameList;
	}
	/// <summary>
	/// Rebuilds each child of the ships element as a Ship. Child order matters: shipType must come
	/// before name, id, shields, armor, energy, currentGuns and station, because those branches use
	/// the ship it creates, and saveShipData writes shipType first. Leaks and fires are gathered
	/// separately and attached only when at least one was read. Children that produce no ship are
	/// skipped.
	/// </summary>
	public static List<Ship> getSavedShips()
	{
		List<Ship> ships = new List<Ship>();
		XmlNodeList nodeList = currentSelectedSaveFile().GetElementsByTagName("ships");
		foreach(XmlNode node in nodeList)
		{
			foreach(XmlNode nodeItem in node)
			{
				Ship shipToreturn = null;
				List<ShipFire> fires = null;
				List<HullLeak> leaks = null;
				foreach(XmlNode propNode in nodeItem)
				{
					if(propNode.Name == "leaks")
					{
						foreach(XmlNode leakNodeChild in propNode)
						{
							HullLeak leak = new HullLeak();
							foreach(XmlNode leakProp in leakNodeChild)
							{
								if(leakProp.Name == "x")
								{
									leak.x = float.Parse(leakProp.InnerText);
								}
								else if(leakProp.Name == "y")
								{
									leak.y = float.Parse(leakProp.InnerText);
								}
								else if(leakProp.Name == "roomNO")
								{
									leak.roomNo = int.Parse(leakProp.InnerText);
								}
							}
							if(leaks == null)
							{
								leaks = new List<HullLeak>();
							}
							leaks.Add(leak);
						}
					}
					else if(propNode.Name == "fires")
					{
						foreach(XmlNode leakNodeChild in propNode)
						{
							ShipFire fire = new ShipFire();
							foreach(XmlNode leakProp in leakNodeChild)
							{
								if(leakProp.Name == "x")
								{
									fire.x = float.Parse(leakProp.InnerText);
								}
								else if(leakProp.Name == "y")
								{
									fire.y = float.Parse(leakProp.InnerText);
								}
							}
							if(fires == null)
							{
								fires = new List<ShipFire>();
							}
							fires.Add(fire);
						}
					}
					else if(propNode.Name == "shipType")
					{
						
						shipToreturn = ShipGenerator.generateShipByString(propNode.InnerText);
					}
					else if(propNode.Name == "name")
					{
						shipToreturn.shipName = propNode.InnerText;
					}
					else if(propNode.Name == "id")
					{
						if(propNode.InnerText == null || propNode.InnerText == string.Empty)
						{
							// A missing id becomes "unk" plus a random integer from 0 to 99999,
							// since the int overload of Random.Range excludes its maximum.
							shipToreturn.id = "unk" + UnityEngine.Random.Range(0, 100000);
						}
						else
						{
							shipToreturn.id = propNode.InnerText;
						}
						
					}
					else if(propNode.Name == "shields")
					{
						shipToreturn.shields = float.Parse(propNode.InnerText);
					}
					else if(propNode.Name == "armor")
					{
						shipToreturn.armor = float.Parse(propNode.InnerText);
					}
					else if(propNode.Name == "usedEN")
					{
						shipToreturn.currentEnergy = int.Parse(propNode.InnerText);
					}
					else if(propNode.Name == "engEN")
					{
						shipToreturn.engineEnergy = int.Parse(propNode.InnerText);
					}
					else if(propNode.Name == "eqEN")
					{

						shipToreturn.weaponEnergy = int.Parse(propNode.InnerText);
					}
					else if(propNode.Name == "sysEN")
					{
						shipToreturn.systemEnergy = int.Parse(propNode.InnerText);
					}
					else if(propNode.Name == "currentGuns")
					{
						// A gun is added only when its SaveString is not the literal null and a
						// slot followed it. The 99 marker means no slot was read, so such a gun is
						// dropped. For example, slots saved as [A, null, B] restore A in slot 0
						// and B in slot 2.
						foreach(XmlNode currentGunNode in propNode)
						{
							ShipGun gunToAdd = null;
							int slot = 99;
							foreach(XmlNode gunNode in currentGunNode)
							{
								if(gunNode.Name == "SaveString" && gunNode.InnerText != "null")
								{
										gunToAdd = MasterItemGenerator.generateShipGunByString(gunNode.InnerText);
								}
								else if(gunNode.Name == "slot" && gunToAdd != null)
								{
									slot = int.Parse(gunNode.InnerText);
								}
							}
							if(gunToAdd != null && slot != 99)
							{
								shipToreturn.addGunToShip(gunToAdd, slot);
							}
						}
					}
					
					else if(propNode.Name == "station")
					{
						Stations stationToAdd = null;
						string id = string.Empty;
						// savenamestring must come before damaged, power, x and y, since those
						// call into stationToAdd. SaveStationData writes id first, which is why
						// the id is held in a local until the loop ends.
						foreach(XmlNode stationNode in propNode)
						{
							if(stationNode.Name == "savenamestring")
							{
								stationToAdd = MasterItemGenerator.GenerateStationByString(stationNode.InnerText);
							}
							else if(stationNode.Name == "id")
							{
								id = stationNode.InnerText;
							}
							else if(stationNode.Name == "damaged")
							{
								if(stationNode.InnerText == "true")
								{
									stationToAdd.damageStation();
								}
							}
							else if(stationNode.Name == "power")
							{
								if(stationNode.InnerText == "true")
								{
									stationToAdd.powerUp();
								}
								else
								{
									stationToAdd.powerDown();
								}
							}
							else if(stationNode.Name == "x")
							{
								stationToAdd.x = float.Parse(stationNode.InnerText);
							}
							else if(stationNode.Name == "y")
							{
								stationToAdd.y = float.Parse(stationNode.InnerText);
							}
						}
						if(stationToAdd != null)
						{
							if(id != string.Empty)
							{
								stationToAdd.id = id;
							}
							else
							{
								// Without a saved id, the station gets its name plus two random
								// numbers from 0 to 99, joined by "a", for example name + "42a7".
								stationToAdd.id = stationToAdd.name + UnityEngine.Random.Range(0,100) + "a" + UnityEngine.Random.Range(0,100);
							}
							shipToreturn.addStationToList(stationToAdd);
						}
					}
				}
				
				if(shipToreturn != null)
				{
					if(leaks != null)
					{
						shipToreturn.leaks = leaks;
					}
					if(fires != null)
					{
						shipToreturn.fires = fires;
					}
					ships.Add(shipToreturn);
				}
			}
		}
		// The TutorialShip fallback applies only when no slot is selected; an empty selected slot
		// returns an empty list.
		if(ships.Count <= 0 && currentFileNo == 9999)
		{
			ships.Add(new TutorialShip());
		}
		return ships;
	}
	/// <summary>
	/// Collects the station children of every saved ship into one list through
	/// generateSpecificStationData, with no record of which ship each came from.
	/// </summary>
	public static List<Stations> loadStationsData()
	{
		List<Stations> stations = new List<Stations>();
		XmlNodeList stationNodeList = currentSelectedSaveFile().GetElementsByTagName("ships");
		foreach(XmlNode stationsNode in stationNodeList)
		{
			foreach(XmlNode savedata in stationsNode.ChildNodes)
			{
				if(savedata.Name == "ship")
				{
					foreach(XmlNode shipProps in savedata.ChildNodes)
					{
						if(shipProps.Name == "station")
						{
							Stations selectedStation = generateSpecificStationData(shipProps);
							stations.Add(selectedStation);
						}
					}
				}
			}
		}
		return stations;
	}
	/// <summary>
	/// Starts from a plain Stations object, which the savenamestring element replaces with the
	/// generated station. Each later element applies to whichever object is current at that point.
	/// power changes the station only for the exact texts true and false.
	/// </summary>
	static Stations generateSpecificStationData(XmlNode node)
	{
		Stations stationToAdd = new Stations();
		foreach(XmlNode stationNode in node.ChildNodes)
		{
			if(stationNode.Name == "savenamestring")
			{
				stationToAdd = MasterItemGenerator.GenerateStationByString(stationNode.InnerText);
			}
			else if(stationNode.Name == "id")
			{
				stationToAdd.id = stationNode.InnerText;
			}
			else if(stationNode.Name == "damage")
			{
				if(stationNode.InnerText == "true")
				{
					stationToAdd.damageStation();
				}
			}
			else if(stationNode.Name == "power")
			{
				if(stationNode.InnerText == "true")
				{
					stationToAdd.powerUp();
				}
				else if(stationNode.InnerText == "false")
				{
					stationToAdd.powerDown();
				}
			}
			else if(stationNode.Name == "x")
			{
				stationToAdd.x = float.Parse(stationNode.InnerText);
			}
			else if(stationNode.Name == "y")
			{
				stationToAdd.y = float.Parse(stationNode.InnerText);
			}
		}
		return stationToAdd;
	}
	/// <summary>
	/// Accepts two item layouts. A child whose own text is non-empty and whose name is not items is
	/// treated as a bare item string. An items element, as saveInventoryItemsToNode writes, is read
	/// through its name and stack children. stack must come after name, because it sets the count
	/// on the item name created. A child that matches neither layout adds null to the list.
	/// </summary>
	public static List<CRInventoryItem> loadAndGetCaptainsItems()
	{
		List<CRInventoryItem> itemNameList = new List<CRInventoryItem>();
		XmlNodeList inventoryItems = currentSelectedSaveFile().GetElementsByTagName("captainItems");
		foreach(XmlNode items in inventoryItems)
		{
			foreach(XmlNode item in items.ChildNodes)
			{
				CRInventoryItem itemToAdd = null;
				if(item.InnerText.Length > 0 && item.Name != "items")
				{
					itemToAdd = MasterItemGenerator.GenerateInventoryItemByString(item.InnerText);
				}
				else
				{
					foreach(XmlNode properties in item.ChildNodes)
					{
						if(properties.Name == "name")
						{
							itemToAdd = MasterItemGenerator.GenerateInventoryItemByString(properties.InnerText);
						}
						if(properties.Name == "stack")
						{
							itemToAdd.numberInStack = int.Parse(properties.InnerText);
							// updateStacks(0) runs after the count is set, so the stack's derived
							// state follows the restored numberInStack.
							itemToAdd.updateStacks(0);
						}
					}
				}
				itemNameList.Add(itemToAdd);
			}
		}
		return itemNameList;
	}
	/// <summary>
	/// Same two layouts as loadAndGetCaptainsItems, read from every inventoryItems element.
	/// </summary>
	public static List<CRInventoryItem> loadAndGetInventoryItems()
	{
		List<CRInventoryItem> itemNameList = new List<CRInventoryItem>();
		XmlNodeList inventoryItems = currentSelectedSaveFile().GetElementsByTagName("inventoryItems");
		foreach(XmlNode items in inventoryItems)
		{
			foreach(XmlNode item in items.ChildNodes)
			{
				CRInventoryItem itemToAdd = null;
				if(item.InnerText.Length > 0 && item.Name != "items")
				{
					itemToAdd = MasterItemGenerator.GenerateInventoryItemByString(item.InnerText);
				}
				else
				{
					foreach(XmlNode properties in item.ChildNodes)
					{
						if(properties.Name == "name")
						{
							itemToAdd = MasterItemGenerator.GenerateInventoryItemByString(properties.InnerText);
						}
						if(properties.Name == "stack")
						{
							itemToAdd.numberInStack = int.Parse(properties.InnerText);
							itemToAdd.updateStacks(0);
						}
					}
				}
				itemNameList.Add(itemToAdd);
			}
		}
		return itemNameList;
	}

	/// <summary>
	/// Same two layouts as loadAndGetCaptainsItems, read from every inventoryClothes element.
	/// </summary>
	public static List<CRInventoryItem> loadAndGetInventoryClothes()
	{
		List<CRInventoryItem> itemNameList = new List<CRInventoryItem>();
		XmlNodeList inventoryItems = currentSelectedSaveFile().GetElementsByTagName("inventoryClothes");
		foreach(XmlNode items in inventoryItems)
		{
			foreach(XmlNode item in items.ChildNodes)
			{
				CRInventoryItem itemToAdd = null;
				if(item.InnerText.Length > 0 && item.Name != "items")
				{
					itemToAdd = MasterItemGenerator.GenerateInventoryItemByString(item.InnerText);
				}
				else
				{
					foreach(XmlNode properties in item.ChildNodes)
					{
						if(properties.Name == "name")
						{
							itemToAdd = MasterItemGenerator.GenerateInventoryItemByString(properties.InnerText);
						}
						if(properties.Name == "stack")
						{
							itemToAdd.numberInStack = int.Parse(properties.InnerText);
							itemToAdd.updateStacks(0);
						}
					}
				}
				itemNameList.Add(itemToAdd);
			}
		}
		return itemNameList;
	}

	/// <summary>
	/// Returns the live crewman nodes of the current document, so any edit to them changes the
	/// cached save.
	/// </summary>
	public static List<XmlNode> getRawCrewmanXMLData()
	{
		List<XmlNode> crewmen = new List<XmlNode>();
		XmlNodeList crewNodeList = currentSelectedSaveFile().GetElementsByTagName("crewman");
		foreach(XmlNode crewnode in crewNodeList)
		{
			if(crewnode.Name == "crewman")
			{
				crewmen.Add(crewnode);
			}
		}
		return crewmen;
	}

	/// <summary>
	/// Builds every saved crewman for the selected slot. A crewman with health at or below 0 is
	/// still returned, only hidden. The crewman whose first name matches the fixed tutorial-captain
	/// string is dropped once the tutorial is finished or its level is past 8. GetTutorialLevel
	/// returns 999 when the level element is missing, so such a save also drops that crewman.
	/// </summary>
	public static List<Crewmen> loadandGenerateCrewmenData()
	{
		List<Crewmen> crewmen = new List<Crewmen>();
		XmlNodeList crewNodeList = currentSelectedSaveFile().GetElementsByTagName("crewman");
		foreach(XmlNode crewnode in crewNodeList)
		{
			if(crewnode.Name == "crewman")
			{
				Crewmen crewm = createCrewmenDataFromNode(crewnode);
				if(crewm.getHealth() <= 0)
				{
					crewm.isVisible = false;
				}
				if(crewm.firstName == "CPT. Edward" && (getFinishedTutorial() || GetTutorialLevel() > 8))
				{
					continue;
				}
				crewm.pingHealth();
				crewmen.Add(crewm);
				crewm.setNewHoverText(crewm.firstName + " " + crewm.lastName);
				crewm.sortZ = 5f;
			}
		}
		return crewmen;
	}
	/// <summary>
	/// Reads the crewman's child elements into locals in one pass, then applies them in a fixed
	/// order: body, health, armor, gun, stats, items, traits, needs and experience. A race element
	/// replaces crewmAdd with a new race object, so anything set on the old object before it is
	/// lost; SaveCrewmanData writes race before names and appearance. The four special ids return
	/// early with a regenerated NPC.
	/// </summary>
	private static Crewmen createCrewmenDataFromNode(XmlNode node)
	{
		Crewmen crewmAdd = new Crewmen();
		crewmAdd.race = string.Empty;
		int pantsArmorInt = 0;
		int torsoArmorInt = 0;
		int helmetArmorInt = 0;
		string firstName = string.Empty;
		string lastName = string.Empty;
		int genereicLevel = 0;
		int NaviLevel = 0;
		int ScanningLevel = 0;
		int EngineeringLevel = 0;
		int healthLayersInt = 0;
		float TactEXP= 0;
		float repEXP= 0;
		float engEXP= 0;
		float navEXP= 0;
		float scanEXP= 0;
		string torsoArmor = string.Empty;
		string helmet = string.Empty;
		string pants = string.Empty;
		string id = string.Empty;
		string gun = string.Empty;
		Vector2 position = Vector2.zero;
		float ammo = 9999999;
		float hp = 0;
		float healthOG = 0;
		float sickCounter = 0;
		string item = string.Empty;
		bool hungerSleepBored = false;
		bool brainslug = false;
		int personalityInt = 99;
		float hungerCount = 0;
		float boredCount = 0;
		float sleepCount = 0;
		bool offShip = false;
		bool cutsceneshipDude = false;
		string itemToUse = string.Empty;
		bool isRandomRaceType = false;
		// Read once per crewman from the selected slot; a non-empty planet name later allows the
		// saved armor values to be applied.
		string planet = GetPlanetString(currentFileNo);
		foreach(XmlNode nodeProp in node.ChildNodes)
		{
			if(nodeProp.Name == "id")
			{
				id = nodeProp.InnerText;	
			}
			else if(nodeProp.Name == "personality")
			{
				personalityInt = int.Parse(nodeProp.InnerText);
			}
			else if(nodeProp.Name == "race")
			{
				// An empty or single-space race defers the choice to the skin element. When the
				// skin string produces an object with a non-empty race, that object replaces
				// crewmAdd. SaveCrewmanData writes skinColor into race for single-sprite crewmen
				// with no race.
				if(nodeProp.InnerText == string.Empty || nodeProp.InnerText == " ")
				{
					isRandomRaceType = true;
				}
				else
				{
					crewmAdd = CrewGenerator.generateRaceObjectFromString(nodeProp.InnerText);
				}
			}
			else if(nodeProp.Name == "itemToUse")
			{
				itemToUse = nodeProp.InnerText;
			}
			else if(nodeProp.Name == "FirstName")
			{
				crewmAdd.firstName = nodeProp.InnerText;
				firstName = nodeProp.InnerText;
			}
			else if(nodeProp.Name == "brainslug")
			{
				if(nodeProp.InnerText == "true")
				{
					brainslug = true;
				}
			}
			else if(nodeProp.Name == "LastName")
			{
				crewmAdd.lastName  = nodeProp.InnerText;
				lastName = nodeProp.InnerText;
			}
			else if(nodeProp.Name == "health")
			{
				hp = float.Parse(nodeProp.InnerText);
			}
			else if(nodeProp.Name == "healthOG")
			{
				healthOG = int.Parse(nodeProp.InnerText);
			}
			else if(nodeProp.Name == "skin")
			{
				if(isRandomRaceType && CrewGenerator.generateRaceObjectFromString(nodeProp.InnerText).race != string.Empty)
				{
					crewmAdd = CrewGenerator.generateRaceObjectFromString(nodeProp.InnerText);
				}
				crewmAdd.skinColor = nodeProp.InnerText;
			}
			else if(nodeProp.Name == "gender")
			{
				// Only the exact texts male and female set a flag, so an empty gender leaves both
				// flags at their default values.
				if(nodeProp.InnerText == "male")
				{
					crewmAdd.isMale = true;
				}
				else if(nodeProp.InnerText == "female")
				{
					crewmAdd.isFemale = true;
				}
			}
			else if(nodeProp.Name == "hair")
			{
				crewmAdd.hairColor = nodeProp.InnerText;
			}
			else if(nodeProp.Name == "sick")
			{
				sickCounter = float.Parse(nodeProp.InnerText);
			}
			else if(nodeProp.Name == "health")
			{
				hp = float.Parse(nodeProp.InnerText);
			}
			else if(nodeProp.Name == "healthOG")
			{
				healthOG = float.Parse(nodeProp.InnerText);
			}
			else if(nodeProp.Name == "x")
			{
				// x and y set both the position and desiredPosition, so the crewman's target is
				// the spot it was loaded at, and the local position feeds the special-NPC
				// placement below.
				crewmAdd.x = float.Parse(nodeProp.InnerText);
				crewmAdd.desiredPosition.x = float.Parse(nodeProp.InnerText);
				position.x = crewmAdd.x;
			}
			else if(nodeProp.Name == "y")
			{
				crewmAdd.y = float.Parse(nodeProp.InnerText);
				crewmAdd.desiredPosition.y = float.Parse(nodeProp.InnerText);
				position.y = crewmAdd.y;
			}
			else if(nodeProp.Name == "fleetIndex")
			{
				// Passes the fleetIndex value to loadSavedFleetIndex; SaveCrewmanData writes the
				// current ship index here.
				crewmAdd.loadSavedFleetIndex(int.Parse(nodeProp.InnerText));
			}
			else if(nodeProp.Name == "pants")
			{
				if(nodeProp.InnerText != string.Empty)
				{
					pants = nodeProp.InnerText;
				}
			}
			else if((nodeProp.Name == "pantsArmor") && (nodeProp.InnerText != string.Empty))
			{
				pantsArmorInt = int.Parse(nodeProp.InnerText);
			}
			else if(nodeProp.Name == "helmet")
			{
				helmet = nodeProp.InnerText;
			}
			else if((nodeProp.Name == "helmetArmor") && (nodeProp.InnerText != string.Empty))
			{
				helmetArmorInt = int.Parse(nodeProp.InnerText);
			}
			else if(nodeProp.Name == "torso")
			{
				if(nodeProp.InnerText != string.Empty)
				{
					torsoArmor = nodeProp.InnerText;
				}
			}
			else if((nodeProp.Name == "torsoArmor") && (nodeProp.InnerText != string.Empty))
			{
				torsoArmorInt = int.Parse(nodeProp.InnerText);
			}
			else if(nodeProp.Name == "trait")
			{
				// Each trait or upgrades element adds one entry, so repeated elements rebuild the
				// full lists that SaveCrewmanData writes one per entry.
				crewmAdd.addTrait(CrewGenerator.generateTraitFromString(nodeProp.InnerText));
			}
			else if(nodeProp.Name == "upgrades")
			{
				crewmAdd.addUpgrade(MasterItemGenerator.GenerateUpgradeByString(nodeProp.InnerText));
			}
			else if(nodeProp.Name == "tactical")
			{
				genereicLevel = int.Parse(nodeProp.InnerText);
			}
			else if(nodeProp.Name == "tacticalEXP")
			{
				TactEXP = float.Parse(nodeProp.InnerText);
			}
			else if(nodeProp.Name == "engineering")
			{
				EngineeringLevel = int.Parse(nodeProp.InnerText);
			}
			else if(nodeProp.Name == "engineeringEXP")
			{
				engEXP = float.Parse(nodeProp.InnerText);
			}
			else if(nodeProp.Name == "scanning")
			{
				ScanningLevel = int.Parse(nodeProp.InnerText);
			}
			else if(nodeProp.Name == "scanningEXP")
			{
				scanEXP = float.Parse(nodeProp.InnerText);
			}
			else if(nodeProp.Name == "navigation")
			{
				NaviLevel = int.Parse(nodeProp.InnerText);
			}
			else if(nodeProp.Name == "navigationEXP")
			{
				navEXP = float.Parse(nodeProp.InnerText);
			}
			else if(nodeProp.Name == "repair")
			{
				healthLayersInt = int.Parse(nodeProp.InnerText);
			}
			else if(nodeProp.Name == "repairEXP")
			{
				repEXP = float.Parse(nodeProp.InnerText);
			}
			else if(nodeProp.Name == "bored" && nodeProp.InnerText != null && nodeProp.InnerText != string.Empty)
			{
				hungerSleepBored = true;
				boredCount = (float.Parse(nodeProp.InnerText));
			}
			else if(nodeProp.Name == "sleepy" && nodeProp.InnerText != null && nodeProp.InnerText != string.Empty)
			{

				hungerSleepBored = true;
				sleepCount = (float.Parse(nodeProp.InnerText));
			}
			else if(nodeProp.Name == "hungry" && nodeProp.InnerText != null && nodeProp.InnerText != string.Empty)
			{

				hungerSleepBored = true;
				hungerCount = (float.Parse(nodeProp.InnerText));
			}
			else if(nodeProp.Name == "gun" && nodeProp.InnerText != null && nodeProp.InnerText != string.Empty)
			{
				gun = nodeProp.InnerText;
			}
			else if(nodeProp.Name == "ammo" && nodeProp.InnerText != null && nodeProp.InnerText != string.Empty)
			{
				// 9999999 is the value for no saved ammo. SaveCrewmanData writes ammo only on a
				// planet when the gun is not full, so otherwise the gun keeps its generated ammo.
				ammo = float.Parse(nodeProp.InnerText);
			}
			else if(nodeProp.Name == "item" && nodeProp.InnerText != null && nodeProp.InnerText != string.Empty)
			{
				item = nodeProp.InnerText;
			}
			else if(nodeProp.Name == "offship")
			{
				offShip = true;
			}
		}
		// The special ids are regenerated from CrewGenerator. Only position, itemToUse and health
		// are restored, plus first and last names for the last three ids when they are neither
		// empty nor a single space. Traits, armor, stats and experience from the save are not
		// applied.
		if(id == "internetjanitor")
		{
			Crewmen john = CrewGenerator.generateSpecialNPC("internetjanitor");
			john.setTotallyAtPosition(position);
			john.giveSelectorText(string.Empty);
			if(itemToUse != string.Empty)
			{
				john.itemToUse = itemToUse;
			}
			john.setHealth(hp);
			return john;
		}
		else if(id == "iraelas")
		{
			Crewmen nate = CrewGenerator.generateSpecialNPC("iraelas");
			nate.giveSelectorText(string.Empty);
			nate.setTotallyAtPosition(position);
			if(itemToUse != string.Empty)
			{
				nate.itemToUse = itemToUse;
			}
			if(firstName != string.Empty && firstName != " ")
			{
				nate.firstName = firstName;
			}
			if(lastName != string.Empty && lastName != " ")
			{
				nate.lastName = lastName;
			}
			nate.setHealth(hp);
			return nate;
		}
		else if(id == "blackdog")
		{
			Crewmen dog = CrewGenerator.generateSpecialNPC("blackdog");
			dog.giveSelectorText(string.Empty);
			dog.setTotallyAtPosition(position);
			if(itemToUse != string.Empty)
			{
				dog.itemToUse = itemToUse;
			}
			dog.setHealth(hp);
			if(firstName != string.Empty && firstName != " ")
			{
				dog.firstName = firstName;
			}
			if(lastName != string.Empty && lastName != " ")
			{
				dog.lastName = lastName;
			}
			return dog;
		}
		else if(id == "yellowdog")
		{
			Crewmen dog = CrewGenerator.generateSpecialNPC("yellowdog");
			dog.setTotallyAtPosition(position);
			dog.giveSelectorText(string.Empty);
			if(itemToUse != string.Empty)
			{
				dog.itemToUse = itemToUse;
			}
			dog.setHealth(hp);
			if(firstName != string.Empty && firstName != " ")
			{
				dog.firstName = firstName;
			}
			if(lastName != string.Empty && lastName != " ")
			{
				dog.lastName = lastName;
			}
			return dog;
		}
		// The id is set before createBody, and the original health is set before current health. A
		// zero original falls back to 30, the same value SaveCrewmanData writes when there is no
		// positive original.
		crewmAdd.id = id;
		CrewGenerator.createBody(crewmAdd);
		crewmAdd.sickCounter = sickCounter;
		crewmAdd.setOriginalHealth(healthOG);
		crewmAdd.setHealth(hp);
		if(crewmAdd.GetHpOriginal() == 0)
		{
			crewmAdd.SetHpOriginal(30);
		}

		//Next up - Load up the armor :)
		if(torsoArmor != string.Empty )
		{
			CrewArmor chuckAdd = MasterItemGenerator.generateArmorByString(torsoArmor, 0);
			crewmAdd.swapChestpeice(chuckAdd);
			if(planet != string.Empty)
			{
				chuckAdd.armorValue = torsoArmorInt;
			}
		}
		if(pants != string.Empty)
		{
			CrewArmor pantsAdd = MasterItemGenerator.generateArmorByString(pants, 0);
			crewmAdd.swapLeggings(pantsAdd);
			if(planet != string.Empty )
			{
				pantsAdd.armorValue = pantsArmorInt;
			}
		}
		if(helmet != string.Empty)
		{
			CrewArmor headAdd = MasterItemGenerator.generateArmorByString(helmet, 0);
			crewmAdd.swapHelmet(headAdd);
			if(planet != string.Empty)
			{
				headAdd.armorValue = helmetArmorInt;
			}
		}
		if(gun != string.Empty)
		{
			// The gun text is passed to generatePlayerGunByInt as it is. Ammo is restored only
			// when a gun came back and the ammo value was not left at its marker.
			crewmAdd.swapGun(MasterItemGenerator.generatePlayerGunByInt(gun));
			if(crewmAdd.getGun() != null && ammo != 9999999)
			{
				crewmAdd.getGun().currentAmmo = ammo;
			}
		}
		// setStats takes the levels in the order navigation, engineering, scanning, tactical.
		crewmAdd.setStats(NaviLevel, EngineeringLevel, ScanningLevel, genereicLevel);

		if(itemToUse != string.Empty)
		{
			crewmAdd.itemToUse = itemToUse;
		}
		if(item != string.Empty)
		{
			crewmAdd.addItemToInventory(MasterItemGenerator.GenerateInventoryItemByString(item));
		}
		// A missing personality element leaves the default of 99.
		crewmAdd.personalityType = personalityInt;
		if(brainslug)
		{
			crewmAdd.addBrainSlug();
		}
		foreach(Trait trait in crewmAdd.getAllTraits())
		{
			if(trait.blueMyself)
			{
				crewmAdd.BlueMyself();
			}
		}
		if(hungerSleepBored)
		{
			crewmAdd.SetHunger(hungerCount);
			crewmAdd.SetSleep(sleepCount);
			crewmAdd.SetBored(boredCount);
		}
		// offShipPosition takes the position that the x and y elements set.
		if(offShip)
		{
			crewmAdd.offShipPosition = crewmAdd.GetPosition();
		}
		crewmAdd.repEXP = repEXP;
		crewmAdd.navEXP = navEXP;
		crewmAdd.scanEXP = scanEXP;
		crewmAdd.engEXP = engEXP;
		crewmAdd.tactEXP = TactEXP;
		// The repair element holds getRepairLevel's value and is restored through SetRepLevel.
		crewmAdd.SetRepLevel(healthLayersInt);
		return crewmAdd;
	}
	/// <summary>
	/// Builds a complete savedata tree from current state and writes it to fileNO without changing
	/// currentFileNo. The tree holds tutorial state, money, reputation, time, living crew, planet,
	/// starmap, ships with guns, three item lists and the combat encounter. The saved-game alert is
	/// shown first. For numbers other than 1 to 3, the tree is built but neither written nor
	/// cached.
	/// </summary>
	public static void saveGameDataToNewFile(int fileNO, UIManager uimanager)
	{

		// On a planet the alert goes to the HUD detail line; otherwise a single-string alert is
		// used.
		if(!CrewmenManager.onPlanet)
		{
			TextAlertManager.newSingleStringAlert("saved game");
		}
		else
		{
			TextAlertManager.newHUDdetailstring("saved game");
		}
		XmlDocument thisSave = new XmlDocument();
		XmlNode saveDataNode = thisSave.CreateElement("savedata");
		thisSave.AppendChild(saveDataNode);

		XmlNode tutNode = thisSave.CreateElement("tutorialComplete");
		saveDataNode.AppendChild(tutNode);
		if(StatsAndModiferManager.tutorialComplete)
		{
			tutNode.InnerText = "true";
		}
		else
		{
			tutNode.InnerText = "false";
		}
		
		XmlNode tutNodeLevel = thisSave.CreateElement("tutorialLevel");
		saveDataNode.AppendChild(tutNodeLevel);
		// Appending string.Empty turns the tutorial level into text; GetTutorialLevel parses it
		// back.
		tutNodeLevel.InnerText = TutorialManager.TutorialLevel() + string.Empty;

		XmlNode dyNode = thisSave.CreateElement("money");
		saveDataNode.AppendChild(dyNode);
		dyNode.InnerText = StatsAndModiferManager.getDY().ToString();

		XmlNode repnode = thisSave.CreateElement("reputation");
		saveDataNode.AppendChild(repnode);

		saveReputationsToNode(repnode, thisSave);

		XmlNode datetimeNode = thisSave.CreateElement("datetime");
		datetimeNode.InnerText = DateTime.Now.ToString();
		saveDataNode.AppendChild(datetimeNode);

		XmlNode crewNode = thisSave.CreateElement("crew");
		saveDataNode.AppendChild(crewNode);
		Crewmen[] allCrewmen = CrewmenManager.getAllCrewmen().ToArray();
		// Only crewmen with health above 0 who are not dead are written, so the dead are gone from
		// the save. SaveCrewmanData also skips race n/a.
		foreach(Crewmen crewm in allCrewmen)
		{
			if(crewm.getHealth() > 0 && !crewm.isDead())
			{
				SaveCrewmanData(crewm, crewNode, thisSave);
			}
		}
		XmlNode planetNode = thisSave.CreateElement("atPlanet");
		planetNode.InnerText = "false";
		saveDataNode.AppendChild(planetNode);
		// The onplanet element is added only on a planet. appendNodeWithPlanetData leaves it empty
		// when the area's saveString is empty, and LoadPlanetPhase then returns false.
		if(CrewmenManager.onPlanet)
		{
			XmlNode onplanetNode  = thisSave.CreateElement("onplanet");
			saveDataNode.AppendChild(onplanetNode);
			appendNodeWithPlanetData(PlanetManager.getLevel().area.saveString,PlanetManager.getship().GetPosition(),onplanetNode, thisSave);
		}
		XmlNode starmapNode = thisSave.CreateElement("starmap");
		saveDataNode.AppendChild(starmapNode);
		XmlNode resotcksNode = thisSave.CreateElement("restocks");
		starmapNode.AppendChild(resotcksNode);
		// Systems with pending restock items are written as flat id, timestamp, item triples that
		// checkIfPlanetNeedsRestockData reads back.
		appendNodedWithItemsToRestock(uimanager.getAllStars(),resotcksNode, thisSave);

		XmlNode eventsNode = thisSave.CreateElement("events");
		starmapNode.AppendChild(eventsNode);
		eventsNode.InnerText = StatsAndModiferManager.getEventsCompleted();

		XmlNode uniqueIds = thisSave.CreateElement("uniqueIDSused");
		uniqueIds.InnerText = StatsAndModiferManager.getUniqueIDs();
		starmapNode.AppendChild(uniqueIds);

		XmlNode planetCompleteIds = thisSave.CreateElement("planetsComplete");
		planetCompleteIds.InnerText = StatsAndModiferManager.getCompletedPlanets();
		starmapNode.AppendChild(planetCompleteIds);

		XmlNode planetZoneIds = thisSave.CreateElement("planetZones");
		planetZoneIds.InnerText = StatsAndModiferManager.getplanetZoneData();
		starmapNode.AppendChild(planetZoneIds);

		XmlNode keyring = thisSave.CreateElement("keyring");
		keyring.InnerText = StatsAndModiferManager.getkeyringData();
		starmapNode.AppendChild(keyring);

		XmlNode logsIds = thisSave.CreateElement("logs");
		string logSerialized = string.Empty;
		// Quest flags are joined as digits with no separator; for example [1,0,1] becomes "101",
		// which GetQuestItems splits one character per entry.
		foreach(int item in StatsAndModiferManager.GetQuestItems())
		{
			logSerialized += item;
		}
		logsIds.InnerText = logSerialized;
		starmapNode.AppendChild(logsIds);

		XmlNode mapLV = thisSave.CreateElement("maplevel");
		mapLV.InnerText = StatsAndModiferManager.getMapLevel() + string.Empty;
		starmapNode.AppendChild(mapLV);
		XmlNode currentSolar = thisSave.CreateElement("CurrentSystem");
		if(uimanager.getCurrentPlanet() != null)
		{
			currentSolar.InnerText = uimanager.getCurrentPlanet();
		}
		
		starmapNode.AppendChild(currentSolar);
		XmlNode starmapXNode = thisSave.CreateElement("starmapX");
		XmlNode starmapYNode = thisSave.CreateElement("starmapY");
		starmapNode.AppendChild(starmapXNode);
		starmapNode.AppendChild(starmapYNode);
		starmapXNode.InnerText = uimanager.getStarmapPos().x.ToString();
		starmapYNode.InnerText = uimanager.getStarmapPos().y.ToString();
		
		XmlNode shipsNode = thisSave.CreateElement("ships");
		saveDataNode.AppendChild(shipsNode);

		// Ships with armor at or below 0 are left out. For each kept ship the gun list goes into a
		// currentGuns element after saveShipData has written the ship's fields.
		foreach(Ship ship in ShipManager.getAllShips())
		{
			if(ship.armor > 0)
			{
				XmlNode currentShipNode = thisSave.CreateElement("ship");
				shipsNode.AppendChild(currentShipNode);
			
				saveShipData(currentShipNode, thisSave, ship, ship.getAllStations());
				XmlNode currentGunsNode = thisSave.CreateElement("currentGuns");
				currentShipNode.AppendChild(currentGunsNode);
				saveGunDataNode(currentGunsNode, thisSave, ship.getGuns());
			}
			

		}

		XmlNode inventoryItems = thisSave.CreateElement("inventoryItems");
		saveDataNode.AppendChild(inventoryItems);
		saveInventoryItemsToNode(inventoryItems, thisSave, uimanager.getallInveotryItems());

		XmlNode clothes = thisSave.CreateElement("inventoryClothes");
		saveDataNode.AppendChild(clothes);
		saveInventoryItemsToNode(clothes, thisSave, CUIequip.getAllItems());

		XmlNode captainItems = thisSave.CreateElement("captainItems");
		saveDataNode.AppendChild(captainItems);
		List<CRInventoryItem> capitems =  uimanager.getCaptainsItems();
		// On a planet the captain's items come from the planet cargo UI instead of the UIManager
		// list.
		if(CrewmenManager.onPlanet)
		{
			capitems = PUIcargo.getAllItems();
		}
		saveInventoryItemsToNode(captainItems, thisSave, capitems);

		XmlNode enemType = thisSave.CreateElement("enemyShips");
		saveEncounter(enemType, thisSave);
		saveDataNode.AppendChild(enemType);
		// clearSaveData writes a blank file and resets the cache first; the full tree then
		// overwrites that file and becomes the cached slot.
		if(fileNO == 1)
		{
			clearSaveData(1);
			thisSave.Save("Assets/Resources/SaveData/save1.xml");
			
			saveFile1 = thisSave;
			save1HasData = true;
		}
		else if(fileNO == 2)
		{
			clearSaveData(2);
			thisSave.Save("Assets/Resources/SaveData/save2.xml");
			
			saveFile2 = thisSave;
			save2HasData = true;
		}
		else if(fileNO == 3)
		{
			clearSaveData(3);
			thisSave.Save("Assets/Resources/SaveData/save3.xml");
			saveFile3 = thisSave;
			save3HasData = true;
		}
	}
	/// <summary>
	/// Builds the same savedata layout as saveGameDataToNewFile in memory, stores it as tempSave
	/// and selects slot 4. It writes nothing to disk and shows no alert. It refuses when no ship
	/// has armor above 0 or no crewman has health above 0; an empty ship or crew list counts as all
	/// dead.
	/// </summary>
	public static void tempSaveGame(UIManager uimanager)
	{
		bool shipsAllDead = true;
		bool crewAllDead = true;
		foreach(Ship ship in ShipManager.getAllShips())
		{
			if(ship.armor > 0)
			{
				shipsAllDead = false;
				break;
			}
		}
		foreach(Crewmen crew in CrewmenManager.getAllCrewmen())
		{
			if(crew.getHealth() > 0)
			{
				crewAllDead = false;
				break;
			}
		}
		if(shipsAllDead || crewAllDead)
		{
			Debug.Log("can't temp save");
			return;
		}
		hasTempSave = true;
		// The old temp document is emptied in place before being replaced, so references taken
		// from it earlier also turn empty.
		if(tempSave == null)
		{
			tempSave = new XmlDocument();
		}
		else
		{
			tempSave.RemoveAll();
		}
		XmlDocument thisSave = new XmlDocument();
		XmlNode saveDataNode = thisSave.CreateElement("savedata");
		thisSave.AppendChild(saveDataNode);
		
		XmlNode tutNode = thisSave.CreateElement("tutorialComplete");
		saveDataNode.AppendChild(tutNode);
		if(StatsAndModiferManager.tutorialComplete)
		{
			tutNode.InnerText = "true";
		}
		else
		{
			tutNode.InnerText = "false";
		}

		XmlNode tutNodeLevel = thisSave.CreateElement("tutorialLevel");
		saveDataNode.AppendChild(tutNodeLevel);
		tutNodeLevel.InnerText = TutorialManager.TutorialLevel() + string.Empty;

		XmlNode dyNode = thisSave.CreateElement("money");
		saveDataNode.AppendChild(dyNode);

		XmlNode repnode = thisSave.CreateElement("reputation");
		saveDataNode.AppendChild(repnode);
		saveReputationsToNode(repnode, thisSave);

		// The money text is filled after reputation, but the element was appended earlier, so
		// money still comes before reputation in the tree.
		dyNode.InnerText = StatsAndModiferManager.getDY().ToString();
		
		XmlNode datetimeNode = thisSave.CreateElement("datetime");
		datetimeNode.InnerText = DateTime.Now.ToString();
		saveDataNode.AppendChild(datetimeNode);
		
		XmlNode crewNode = thisSave.CreateElement("crew");
		saveDataNode.AppendChild(crewNode);
		Crewmen[] allCrewmen = CrewmenManager.getAllCrewmen().ToArray();
		foreach(Crewmen crewm in allCrewmen)
		{
			if(crewm.getHealth() > 0 && !crewm.isDead())
			{
				SaveCrewmanData(crewm, crewNode, thisSave);
			}
		}
		XmlNode planetNode = thisSave.CreateElement("atPlanet");
		planetNode.InnerText = "false";
		saveDataNode.AppendChild(planetNode);
		if(CrewmenManager.onPlanet)
		{
			XmlNode onplanetNode  = thisSave.CreateElement("onplanet");
			saveDataNode.AppendChild(onplanetNode);
			appendNodeWithPlanetData(PlanetManager.getLevel().area.saveString,PlanetManager.getship().GetPosition(),onplanetNode, thisSave);
		}
		
		XmlNode starmapNode = thisSave.CreateElement("starmap");
		saveDataNode.AppendChild(starmapNode);
		XmlNode resotcksNode = thisSave.CreateElement("restocks");
		starmapNode.AppendChild(resotcksNode);
		appendNodedWithItemsToRestock(uimanager.getAllStars(),resotcksNode, thisSave);
		
		XmlNode eventsNode = thisSave.CreateElement("events");
		starmapNode.AppendChild(eventsNode);
		eventsNode.InnerText = StatsAndModiferManager.getEventsCompleted();

		XmlNode uniqueIds = thisSave.CreateElement("uniqueIDSused");
		uniqueIds.InnerText = StatsAndModiferManager.getUniqueIDs();
		starmapNode.AppendChild(uniqueIds);
		
		XmlNode planetCompleteIds = thisSave.CreateElement("planetsComplete");
		planetCompleteIds.InnerText = StatsAndModiferManager.getCompletedPlanets();
		starmapNode.AppendChild(planetCompleteIds);

		XmlNode planetZoneIds = thisSave.CreateElement("planetZones");
		planetZoneIds.InnerText = StatsAndModiferManager.getplanetZoneData();
		starmapNode.AppendChild(planetZoneIds);

		XmlNode keyring = thisSave.CreateElement("keyring");
		keyring.InnerText = StatsAndModiferManager.getkeyringData();
		starmapNode.AppendChild(keyring);

		XmlNode logsIds = thisSave.CreateElement("logs");
		string logSerialized = string.Empty;
		foreach(int item in StatsAndModiferManager.GetQuestItems())
		{
			logSerialized += item;
		}
		logsIds.InnerText = logSerialized;
		starmapNode.AppendChild(logsIds);

		XmlNode mapLV = thisSave.CreateElement("maplevel");
		mapLV.InnerText = StatsAndModiferManager.getMapLevel() + string.Empty;
		starmapNode.AppendChild(mapLV);

		XmlNode currentSolar = thisSave.CreateElement("CurrentSystem");
		if(uimanager.getCurrentPlanet() != null)
		{
			currentSolar.InnerText = uimanager.getCurrentPlanet();
		}
		
		starmapNode.AppendChild(currentSolar);
		XmlNode starmapXNode = thisSave.CreateElement("starmapX");
		XmlNode starmapYNode = thisSave.CreateElement("starmapY");
		starmapNode.AppendChild(starmapXNode);
		starmapNode.AppendChild(starmapYNode);
		starmapXNode.InnerText = uimanager.getStarmapPos().x.ToString();
		starmapYNode.InnerText = uimanager.getStarmapPos().y.ToString();
		
		XmlNode shipsNode = thisSave.CreateElement("ships");
		saveDataNode.AppendChild(shipsNode);
		
		foreach(Ship ship in ShipManager.getAllShips())
		{
			if(ship.armor > 0)
			{
				XmlNode currentShipNode = thisSave.CreateElement("ship");
				shipsNode.AppendChild(currentShipNode);
				
				saveShipData(currentShipNode, thisSave, ship, ship.getAllStations());
				XmlNode currentGunsNode = thisSave.CreateElement("currentGuns");
				currentShipNode.AppendChild(currentGunsNode);
				saveGunDataNode(currentGunsNode, thisSave, ship.getGuns());
			}
		}
		
		XmlNode inventoryItems = thisSave.CreateElement("inventoryItems");
		saveDataNode.AppendChild(inventoryItems);
		saveInventoryItemsToNode(inventoryItems, thisSave, uimanager.getallInveotryItems());
		
		XmlNode clothes = thisSave.CreateElement("inventoryClothes");
		saveDataNode.AppendChild(clothes);
		saveInventoryItemsToNode(clothes, thisSave, CUIequip.getAllItems());
		
		XmlNode captainItems = thisSave.CreateElement("captainItems");
		saveDataNode.AppendChild(captainItems);
		List<CRInventoryItem> capitems =  uimanager.getCaptainsItems();
		if(CrewmenManager.onPlanet)
		{
			capitems = PUIcargo.getAllItems();
		}
		saveInventoryItemsToNode(captainItems, thisSave, capitems);
		
		XmlNode enemType = thisSave.CreateElement("enemyShips");
		saveEncounter(enemType, thisSave);
		saveDataNode.AppendChild(enemType);

		// Setting currentFileNo to 4 makes every later reader and append method work on this temp
		// document.
		tempSave = thisSave;
		currentFileNo = 4;
	}

	/// <summary>
	/// Rebuilds the full save tree and writes it over the selected slot. The element order differs
	/// a little from the other builders, but readers find elements by tag name, so that order does
	/// not matter. When currentFileNo is 4 or any number outside 1 to 3, clearSaveData and the
	/// write branches do nothing, and the built tree is discarded after the alert.
	/// </summary>
	public static void saveGameData(UIManager uimanager)
	{
		if(!CrewmenManager.onPlanet)
		{
			TextAlertManager.newSingleStringAlert("saved game");
		}
		else
		{
			TextAlertManager.newHUDdetailstring("saved game");
		}
		XmlDocument thisSave = new XmlDocument();
		XmlNode saveDataNode = thisSave.CreateElement("savedata");
		thisSave.AppendChild(saveDataNode);

		XmlNode tutNode = thisSave.CreateElement("tutorialComplete");
		saveDataNode.AppendChild(tutNode);
		if(StatsAndModiferManager.tutorialComplete)
		{
			tutNode.InnerText = "true";
		}
		else
		{
			tutNode.InnerText = "false";
		}
		
		XmlNode tutNodeLevel = thisSave.CreateElement("tutorialLevel");
		saveDataNode.AppendChild(tutNodeLevel);
		tutNodeLevel.InnerText = TutorialManager.TutorialLevel() + string.Empty;

		XmlNode datetimeNode = thisSave.CreateElement("datetime");
		datetimeNode.InnerText = DateTime.Now.ToString();
		saveDataNode.AppendChild(datetimeNode);

		XmlNode dyNode = thisSave.CreateElement("money");
		saveDataNode.AppendChild(dyNode);
		dyNode.InnerText = StatsAndModiferManager.getDY().ToString();

		XmlNode repnode = thisSave.CreateElement("reputation");
		saveDataNode.AppendChild(repnode);

		saveReputationsToNode(repnode, thisSave);

		XmlNode crewNode = thisSave.CreateElement("crew");
		saveDataNode.AppendChild(crewNode);
		Crewmen[] allCrewmen = CrewmenManager.getAllCrewmen().ToArray();
		foreach(Crewmen crewm in allCrewmen)
		{
			if(crewm.getHealth() > 0 && !crewm.isDead())
			{
				SaveCrewmanData(crewm, crewNode, thisSave);
			}
		}
		XmlNode planetNode = thisSave.CreateElement("atPlanet");
		planetNode.InnerText = "false";
		saveDataNode.AppendChild(planetNode);
		if(CrewmenManager.onPlanet)
		{
			XmlNode onplanetNode  = thisSave.CreateElement("onplanet");
			saveDataNode.AppendChild(onplanetNode);
			appendNodeWithPlanetData(PlanetManager.getLevel().area.saveString,PlanetManager.getship().GetPosition(),onplanetNode, thisSave);
		}
		XmlNode starmapNode = thisSave.CreateElement("starmap");
		saveDataNode.AppendChild(starmapNode);
		XmlNode resotcksNode = thisSave.CreateElement("restocks");
		starmapNode.AppendChild(resotcksNode);
		appendNodedWithItemsToRestock(uimanager.getAllStars(),resotcksNode, thisSave);
		
		XmlNode eventsNode = thisSave.CreateElement("events");
		starmapNode.AppendChild(eventsNode);
		eventsNode.InnerText = StatsAndModiferManager.getEventsCompleted();

		XmlNode mapLV = thisSave.CreateElement("maplevel");
		mapLV.InnerText = StatsAndModiferManager.getMapLevel() + string.Empty;
		starmapNode.AppendChild(mapLV);

		XmlNode uniqueIds = thisSave.CreateElement("uniqueIDSused");
		uniqueIds.InnerText = StatsAndModiferManager.getUniqueIDs();
		starmapNode.AppendChild(uniqueIds);

		XmlNode planetCompleteIds = thisSave.CreateElement("planetsComplete");
		planetCompleteIds.InnerText = StatsAndModiferManager.getCompletedPlanets();
		starmapNode.AppendChild(planetCompleteIds);

		XmlNode planetZoneIds = thisSave.CreateElement("planetZones");
		planetZoneIds.InnerText = StatsAndModiferManager.getplanetZoneData();
		starmapNode.AppendChild(planetZoneIds);

		XmlNode keyring = thisSave.CreateElement("keyring");
		keyring.InnerText = StatsAndModiferManager.getkeyringData();
		starmapNode.AppendChild(keyring);

		XmlNode logsIds = thisSave.CreateElement("logs");
		string logSerialized = string.Empty;
		foreach(int item in StatsAndModiferManager.GetQuestItems())
		{
			logSerialized += item;
		}
		logsIds.InnerText = logSerialized;
		starmapNode.AppendChild(logsIds);
		XmlNode currentSolar = thisSave.CreateElement("CurrentSystem");
		if(uimanager.getCurrentPlanet() != null)
		{
			currentSolar.InnerText = uimanager.getCurrentPlanet();
		}
		
		starmapNode.AppendChild(currentSolar);
		XmlNode starmapXNode = thisSave.CreateElement("starmapX");
		XmlNode starmapYNode = thisSave.CreateElement("starmapY");
		starmapNode.AppendChild(starmapXNode);
		starmapNode.AppendChild(starmapYNode);
		starmapXNode.InnerText = uimanager.getStarmapPos().x.ToString();
		starmapYNode.InnerText = uimanager.getStarmapPos().y.ToString();
		
		XmlNode shipsNode = thisSave.CreateElement("ships");
		saveDataNode.AppendChild(shipsNode);
		
		foreach(Ship ship in ShipManager.getAllShips())
		{
			if(ship.armor > 0)
			{
				XmlNode currentShipNode = thisSave.CreateElement("ship");
				shipsNode.AppendChild(currentShipNode);
				
				saveShipData(currentShipNode, thisSave, ship, ship.getAllStations());
				XmlNode currentGunsNode = thisSave.CreateElement("currentGuns");
				currentShipNode.AppendChild(currentGunsNode);
				saveGunDataNode(currentGunsNode, thisSave, ship.getGuns());
			}
			
			
		}
		
		XmlNode inventoryItems = thisSave.CreateElement("inventoryItems");
		saveDataNode.AppendChild(inventoryItems);
		saveInventoryItemsToNode(inventoryItems, thisSave, uimanager.getallInveotryItems());
		
		XmlNode clothes = thisSave.CreateElement("inventoryClothes");
		saveDataNode.AppendChild(clothes);
		saveInventoryItemsToNode(clothes, thisSave, CUIequip.getAllItems());
		
		XmlNode captainItems = thisSave.CreateElement("captainItems");
		saveDataNode.AppendChild(captainItems);
		List<CRInventoryItem> capitems =  uimanager.getCaptainsItems();
		if(CrewmenManager.onPlanet)
		{
			capitems = PUIcargo.getAllItems();
		}
		saveInventoryItemsToNode(captainItems, thisSave, capitems);
		
		XmlNode enemType = thisSave.CreateElement("enemyShips");
		saveEncounter(enemType, thisSave);
		saveDataNode.AppendChild(enemType);
		// The current slot is cleared only once the new document is built, and then overwritten.
		clearSaveData(currentFileNo);
		// The blank file clearSaveData has just written is overwritten here, and the new tree
		// becomes the cached slot with its has-data flag set.
		if(currentFileNo == 1)
		{
			thisSave.Save("Assets/Resources/SaveData/save1.xml");
			
			saveFile1 = thisSave;
			save1HasData = true;
		}
		else if(currentFileNo == 2)
		{
			thisSave.Save("Assets/Resources/SaveData/save2.xml");
			
			saveFile2 = thisSave;
			save2HasData = true;
		}
		else if(currentFileNo == 3)
		{

			thisSave.Save("Assets/Resources/SaveData/save3.xml");
			saveFile3 = thisSave;
			save3HasData = true;
		}
	}

	/// <summary>
	/// Writes a gun element with SaveString and slot for each index below both 6 and guns.Length,
	/// so at most six slots are saved and any guns past index 5 are dropped. Empty slots get the
	/// literal text null, which getSavedShips skips while keeping the indices of the others. A null
	/// array writes nothing.
	/// </summary>
	private static void saveGunDataNode(XmlNode node, XmlDocument og, ShipGun[] guns)
	{
		if(guns == null)
		{
			return;
		}
		for(int i = 0; i < 6; i ++)
		{
			if(i < guns.Length)
			{
				XmlNode storageGun = og.CreateElement("gun");
				node.AppendChild(storageGun);
				XmlNode gunStringNode = og.CreateElement("SaveString");
				storageGun.AppendChild(gunStringNode);
				XmlNode gunSlotNode = og.CreateElement("slot");
				storageGun.AppendChild(gunSlotNode);
				if(guns[i] != null)
				{
					gunStringNode.InnerText = guns[i].gunString;
				}
				else
				{
					gunStringNode.InnerText = "null";
				}
				gunSlotNode.InnerText = i + string.Empty;
			}
			
		}
	}
	/// <summary>
	/// Writes each item as an items element with name and stack children, the layout the loaders
	/// read in their second branch. The list and its entries must be non-null, since both are
	/// dereferenced.
	/// </summary>
	static void saveInventoryItemsToNode(XmlNode node, XmlDocument og, List<CRInventoryItem> items)
	{
		foreach(CRInventoryItem item in items)
		{
			XmlNode itemNode = og.CreateElement("items");
			XmlNode itemNameNode = og.CreateElement("name");
			itemNode.AppendChild(itemNameNode);
			itemNameNode.InnerText = item.saveName;
			
			XmlNode itemStackNode = og.CreateElement("stack");
			itemNode.AppendChild(itemStackNode);
			itemStackNode.InnerText = item.numberInStack.ToString();
			
			node.AppendChild(itemNode);
		}
	}
	/// <summary>
	/// Restores a saved encounter from the enemyShips element: hostility, enemy ships with their
	/// start spots, player ship spots, asteroids and bullets. Combat is resumed only when at least
	/// one eship has a savename and at least one player spot was read. Bullets are laid out after
	/// LoadedCombat, so they join the combat it just built.
	/// </summary>
	public static void LoadAndGenerateEnemyShips()
	{
		List<Ship> ships = null;
		List<Vector2> startLocation = null; 
		List<Vector2> players = new List<Vector2>();
		List<TactCollidable> asteroids = new List<TactCollidable>();
		XmlNodeList nodeList = currentSelectedSaveFile().GetElementsByTagName("enemyShips");
		bool hostile = false;
		XmlNode bulletNode = null;
		foreach(XmlNode node in nodeList)
		{
			foreach(XmlNode enemyType in node)
			{
				if(enemyType.Name == "hostile")
				{
					if(enemyType.InnerText == "true")
					{
						hostile = true;
					}
				}
				else if(enemyType.Name == "eship")
				{
					string savename = string.Empty;
					float shield = 0;
					float armor = 0;
					float x = 0;
					float y = 0;
					bool scanned = false;
					foreach(XmlNode proped in enemyType)
					{
						if(proped.Name == "savename")
						{
							savename = proped.InnerText;
						}
						else if(proped.Name == "shield")
						{
							shield = float.Parse(proped.InnerText);
						}
						else if(proped.Name == "armor")
						{
							armor = float.Parse(proped.InnerText);
						}
						else if(proped.Name == "x")
						{
							x = float.Parse(proped.InnerText);
						}
						else if(proped.Name == "y")
						{
							y = float.Parse(proped.InnerText);
						}
						else if(proped.Name == "scanned")
						{
							if(proped.InnerText == "true")
							{
								scanned = true;
							}
						}

					}
					
					if(savename != string.Empty)
					{
						if(ships == null)
						{
							ships = new List<Ship>();
							startLocation = new List<Vector2>();
						}
						List<string> savenamestr = new List<string>();
						savenamestr.Add(savename);
						// The generator takes a list, so a one-item list is passed and its first
						// result used. Scan state, armor and shields are then overwritten with the
						// saved values.
						Ship savednship = ShipGenerator.generateEnemiesShipbyString(savenamestr)[0];
						savednship.isScanned = scanned;
						savednship.armor = armor;
						savednship.shields = shield;
						ships.Add(savednship);
						startLocation.Add(new Vector2(x,y));
					}
					
				}
				else if(enemyType.Name == "player")
				{
					foreach(XmlNode playerShips in enemyType)
					{
						Vector2 xy = Vector2.zero;
						foreach(XmlNode pshipProps in playerShips)
						{
							if(pshipProps.Name == "x")
							{
								xy.x = float.Parse(pshipProps.InnerText);
							}
							else if(pshipProps.Name == "y")
							{
								xy.y = float.Parse(pshipProps.InnerText);
							}
						}
						players.Add(xy);
					}
				}
				else if(enemyType.Name == "asteroids")
				{
					foreach(XmlNode asteroidsProps in enemyType)
					{
						TactCollidable asteroidToLoad = null;
						Vector2 xy = Vector2.zero;
						int sprite = 0;
						foreach(XmlNode asteroidProps in asteroidsProps)
						{
							if(asteroidProps.Name == "sprite")
							{								
								// Only the last character of the sprite string is parsed, as a
								// single digit; for example, text ending in 3 gives sprite 3. The
								// parse throws when that character is not a digit.
								sprite = int.Parse(asteroidProps.InnerText[asteroidProps.InnerText.Length - 1] + string.Empty);
							}
							else if(asteroidProps.Name == "x")
							{
								xy.x = float.Parse(asteroidProps.InnerText);
							}
							else if(asteroidProps.Name == "y")
							{
								xy.y = float.Parse(asteroidProps.InnerText);
							}							
						}
						asteroidToLoad = new TactCollidable(sprite);
						asteroidToLoad.SetPosition(xy);
						asteroids.Add(asteroidToLoad);
					}
				}
				else if(enemyType.Name == "bullets")
				{
					bulletNode = enemyType;
				}
			}
		}
		if(ships != null && ships.Count > 0 && players.Count > 0)
		{
			CombatManager.LoadedCombat(ships, hostile, startLocation, players, asteroids);
			if(bulletNode != null)
			{
				List<TactBullet> bulletsToLay = new List<TactBullet>();
				foreach(XmlNode bulletsProps in bulletNode)
				{
					string gunstr = string.Empty;
					float x = 0;
					float y = 0;
					float gx = 0;
					float gy = 0;
					float sx = 0;
					float sy = 0;
					int index = 0;
					bool isHostile = false;
					foreach(XmlNode bulletProps in bulletsProps)
					{
						if(bulletProps.Name == "hostile")
						{
							if(bulletProps.InnerText == "true")
							{
								isHostile = true;
							}
						}
						else if(bulletProps.Name == "index")
						{
							index = int.Parse(bulletProps.InnerText);
						}
						else if(bulletProps.Name == "gun")
						{
							gunstr = bulletProps.InnerText;
						}
						else if(bulletProps.Name == "x")
						{
							x = float.Parse(bulletProps.InnerText);
						}
						else if(bulletProps.Name == "y")
						{
							y = float.Parse(bulletProps.InnerText);
						}
						else if(bulletProps.Name == "gx")
						{
							gx = float.Parse(bulletProps.InnerText);
						}
						else if(bulletProps.Name == "gy")
						{
							gy = float.Parse(bulletProps.InnerText);
						}
						else if(bulletProps.Name == "sx")
						{
							sx = float.Parse(bulletProps.InnerText);
						}
						else if(bulletProps.Name == "sy")
						{
							sy = float.Parse(bulletProps.InnerText);
						}
					}
					if( gunstr != string.Empty)
					{
						// The saved gun text is first turned into an inventory item, and that
						// item's stringForItem builds the ship gun that fires the bullet. The
						// bullet starts at the saved start with the saved goal, side and ship
						// index, and is then moved to the saved x and y.
						CRInventoryItem ONETHING = MasterItemGenerator.GenerateInventoryItemByString(gunstr);
						ShipGun newgun = MasterItemGenerator.generateShipGunByString(ONETHING.stringForItem());
						TactBullet bullet = newgun.GenerateABullet(new Vector2(sx,sy), new Vector2(gx,gy), isHostile, index);
						bullet.x = x;
						bullet.y = y;
						bulletsToLay.Add(bullet);
					}
				}
				CombatManager.LayoutBullets(bulletsToLay);
			}
		}
	}
	/// <summary>
	/// Always writes a hostile element. Player spots, enemy ships, asteroids and bullets are
	/// written only while EnemyShipManager is active with no victory; otherwise hostile is false
	/// and the loader finds no ships, so combat is not resumed.
	/// </summary>
	public static void saveEncounter(XmlNode node , XmlDocument cm)
	{
		XmlNode enemyOrShips = cm.CreateElement("hostile");
		node.AppendChild(enemyOrShips );
		if(EnemyShipManager.active() && !EnemyShipManager.HasVictory())
		{
			XmlNode playerShipCombatPosition = cm.CreateElement("player");

			// The loop assumes the i-th ship in ShipManager and CombatManager.GetPlayerByIndex(i)
			// are the same ship. Only the combat coordinates are saved for each.
			for(int i = 0 ; i < ShipManager.getAllShips().Count; i ++)
			{
				Ship plushp = ShipManager.getShipByIndex(i);
				
				XmlNode pship = cm.CreateElement("pship");
				playerShipCombatPosition.AppendChild(pship);

				XmlNode picon = cm.CreateElement("x");
				XmlNode pidon = cm.CreateElement("y");
				picon.InnerText = CombatManager.GetPlayerByIndex(i).x.ToString();
				pidon.InnerText = CombatManager.GetPlayerByIndex(i).y.ToString();
				pship.AppendChild(picon);
				pship.AppendChild(pidon);
			}
			node.AppendChild(playerShipCombatPosition);

			if(EnemyShipManager.isHostile)
			{
				enemyOrShips.InnerText = "true";
			}
			else
			{
				enemyOrShips.InnerText = "false";
			}

			// Enemy i's name, shields, armor and scan state come from EnemyShipManager, and its x
			// and y from CombatManager.GetEnemyByIndex(i). The two index spaces are assumed to
			// line up.
			for(int i = 0 ; i < EnemyShipManager.getAllShips().Count; i ++)
			{

				Ship nship = EnemyShipManager.getEnemyByIndex(i);
				XmlNode enemyShip = cm.CreateElement("eship");

				XmlNode name = cm.CreateElement("savename");
				XmlNode x = cm.CreateElement("x");
				XmlNode y = cm.CreateElement("y");
				XmlNode shield = cm.CreateElement("shield");
				XmlNode amror = cm.CreateElement("armor");
				XmlNode scanned = cm.CreateElement("scanned");
				
				name.InnerText = nship.shipSaveName;
				x.InnerText = CombatManager.GetEnemyByIndex(i).x.ToString();
				y.InnerText = CombatManager.GetEnemyByIndex(i).y.ToString();
				shield.InnerText = nship.shields.ToString();
				amror.InnerText = nship.armor.ToString();
				if(nship.isScanned)
				{
					scanned.InnerText = "true";
				}
				else
				{
					scanned.InnerText = "false";
				}

				enemyShip.AppendChild(name);
				enemyShip.AppendChild(x);
				enemyShip.AppendChild(y);
				enemyShip.AppendChild(shield);
				enemyShip.AppendChild(amror);
				enemyShip.AppendChild(scanned);
				node.AppendChild(enemyShip);
			}
			XmlNode asteroidsNode = cm.CreateElement("asteroids");
			node.AppendChild(asteroidsNode);
			foreach(CRobject obj in CombatManager.GetAsteroids())
			{
				XmlNode asteroidNode = cm.CreateElement("asteroid");
				asteroidsNode.AppendChild(asteroidNode);

				XmlNode spriteNode= cm.CreateElement("sprite");
				spriteNode.InnerText = obj.getSpriteString();
				XmlNode xNode = cm.CreateElement("x");
				XmlNode yNode = cm.CreateElement("y");
				xNode.InnerText = obj.x+string.Empty;
				yNode.InnerText = obj.y+string.Empty;

				asteroidNode.AppendChild(spriteNode);
				asteroidNode.AppendChild(xNode);
				asteroidNode.AppendChild(yNode);
			}

			XmlNode enemyShipBullets = cm.CreateElement("bullets");
			node.AppendChild(enemyShipBullets);
			foreach(TactBullet bullet in CombatManager.GetActiveBullets())
			{
				XmlNode bulletNode = cm.CreateElement("bullet");
				enemyShipBullets.AppendChild(bulletNode);

				XmlNode ishostileNode = cm.CreateElement("hostile");
				if(bullet.hostile)
				{
					ishostileNode.InnerText = "true";
				}
				else
				{
					ishostileNode.InnerText = "false";
				}
				bulletNode.AppendChild(ishostileNode);

				XmlNode bindexNode = cm.CreateElement("index");
				// shipIndex is saved as index and passed back to GenerateABullet on load.
				bindexNode.InnerText = bullet.shipIndex + string.Empty;

				XmlNode gunNode = cm.CreateElement("gun");
				gunNode.InnerText = bullet.gun.inventoryString;
				XmlNode xNode = cm.CreateElement("x");
				XmlNode yNode = cm.CreateElement("y");
				xNode.InnerText = bullet.x + string.Empty;
				yNode.InnerText = bullet.y + string.Empty;

				XmlNode gxNode = cm.CreateElement("gx");
				XmlNode gyNode = cm.CreateElement("gy");
				gxNode.InnerText = bullet.goal.x + string.Empty;
				gyNode.InnerText = bullet.goal.y + string.Empty;

				XmlNode sxNode = cm.CreateElement("sx");
				XmlNode syNode = cm.CreateElement("sy");
				sxNode.InnerText = bullet.start.x + string.Empty;
				syNode.InnerText = bullet.start.y + string.Empty;

				bulletNode.AppendChild(bindexNode);
				bulletNode.AppendChild(gunNode);
				bulletNode.AppendChild(xNode);
				bulletNode.AppendChild(yNode);
				bulletNode.AppendChild(gxNode);
				bulletNode.AppendChild(gyNode);
				bulletNode.AppendChild(sxNode);
				bulletNode.AppendChild(syNode);
			}
		}
		else
		{
			enemyOrShips.InnerText = "false";
		}
	}
	/// <summary>
	/// Writes one crewman element with a fixed child order. race comes before names and appearance
	/// because createCrewmenDataFromNode replaces its object when it reads race. Crewmen whose race
	/// is n/a are not saved.
	/// </summary>
	static void SaveCrewmanData(Crewmen crewm, XmlNode node, XmlDocument cm)
	{
		if(crewm.race == "n/a")
		{
			return;
		}
		XmlNode crewmanNode = cm.CreateElement("crewman");
		XmlNode idNode = cm.CreateElement("id");
		XmlNode itemToUseNode = cm.CreateElement("itemToUse");
		XmlNode personalityNode = cm.CreateElement("personality");
		XmlNode raceNode = cm.CreateElement("race");
		XmlNode firstNameNode = cm.CreateElement("FirstName");
		XmlNode lastNameNode = cm.CreateElement("LastName");
		XmlNode skinNode = cm.CreateElement("skin");
		XmlNode genderNode = cm.CreateElement("gender");
		XmlNode sickNode = cm.CreateElement("sick");
		XmlNode hpNode = cm.CreateElement("health");
		XmlNode hpogNode = cm.CreateElement("healthOG");
		XmlNode hairNode = cm.CreateElement("hair");
		XmlNode armorNode = cm.CreateElement("torso");
		XmlNode armorValueNode = cm.CreateElement("torsoArmor");
		XmlNode pants = cm.CreateElement("pants");
		XmlNode pantsValue = cm.CreateElement("pantsArmor");
		XmlNode helmet = cm.CreateElement("helmet");
		XmlNode helmetValue = cm.CreateElement("helmetArmor");
		XmlNode xNode = cm.CreateElement("x");
		XmlNode yNode = cm.CreateElement("y");
		XmlNode indexNode = cm.CreateElement("fleetIndex");

		XmlNode gunNode = cm.CreateElement("gun");
		XmlNode ammoNode = cm.CreateElement("ammo");

		XmlNode tacticalNode = cm.CreateElement("tactical");
		XmlNode scanningNode = cm.CreateElement("scanning");
		XmlNode engineeringNode = cm.CreateElement("engineering");
		XmlNode navigationNode = cm.CreateElement("navigation");
		XmlNode repairNode = cm.CreateElement("repair");

		XmlNode tactEXP = cm.CreateElement("tacticalEXP");
		XmlNode scanEXP = cm.CreateElement("scanningEXP");
		XmlNode engEXP = cm.CreateElement("engineeringEXP");
		XmlNode navEXP = cm.CreateElement("navigationEXP");
		XmlNode repEXP= cm.CreateElement("repairEXP");

		XmlNode hungryNode = cm.CreateElement("hungry");
		XmlNode sleepyNode = cm.CreateElement("sleepy");
		XmlNode boredNode = cm.CreateElement("bored");
		XmlNode itemNode = cm.CreateElement("item");
		XmlNode brainNode  = cm.CreateElement("brainslug");
		
		node.AppendChild(crewmanNode);
		personalityNode.InnerText = crewm.personalityType + string.Empty;
		raceNode.InnerText = crewm.race;
		// A single-sprite crewman with no race stores its skin color as the race, which the loader
		// then uses to regenerate the race object.
		if(crewm.isSingleSprite && raceNode.InnerText == string.Empty)
		{
			raceNode.InnerText = crewm.skinColor;
		}
		firstNameNode.InnerText = crewm.firstName;
		lastNameNode.InnerText = crewm.lastName;
		skinNode.InnerText = crewm.skinColor;
		hairNode.InnerText = crewm.hairColor;
		idNode.InnerText = crewm.id;
		itemToUseNode.InnerText = crewm.itemToUse;
		xNode.InnerText = crewm.x + string.Empty;
		yNode.InnerText = crewm.y + string.Empty;

		// Both flags are checked separately, so female wins when both are set, and the text stays
		// empty when neither is.
		if(crewm.isMale)
		{
			genderNode.InnerText = "male";
		}
		if(crewm.isFemale)
		{
			genderNode.InnerText = "female";
		}
		hpNode.InnerText = crewm.getHealth() + string.Empty;
		// Any extra HP is taken off the original so that it is not baked in on reload; for
		// example, 40 original with 10 extra saves 30. An original at or below 0 saves 30.
		if(crewm.GetHpOriginal() > 0)
		{
			hpogNode.InnerText = (crewm.GetHpOriginal() - crewm.GetExtraHP()) + string.Empty; 
		}
		else
		{
			hpogNode.InnerText = "30";
		}
		sickNode.InnerText = crewm.sickCounter + string.Empty;
		// An unequipped or flagged-off piece writes an empty name and leaves its value element
		// empty, which the loader skips.
		if(crewm.headpeice != null && crewm.hasheadpeice)
		{
			helmet.InnerText = crewm.headpeice.getArmorName();
			
			helmetValue.InnerText = crewm.headpeice.armorValue + string.Empty;
		}
		else
		{
			helmet.InnerText = string.Empty;
		}
		if(crewm.chestpeice != null && crewm.hasChestpeice)
		{
			armorNode.InnerText = crewm.chestpeice.getArmorName();
			armorValueNode.InnerText = crewm.chestpeice.armorValue + string.Empty;
		}
		else
		{
			armorNode.InnerText = string.Empty;
		}
		if(crewm.leggings != null && crewm.hasLeggings)
		{
			pants.InnerText = crewm.leggings.getArmorName();
			pantsValue.InnerText = crewm.leggings.armorValue + string.Empty;
		}
		else
		{
			pants.InnerText = string.Empty;
		}
		indexNode.InnerText = crewm.getCurrentShipIndex() + string.Empty;

		engineeringNode.InnerText = crewm.getEngineeringLevel() + string.Empty;
		engEXP.InnerText = crewm.engEXP + string.Empty;

		tacticalNode.InnerText = crewm.getTacticalLevel() + string.Empty;
		tactEXP.InnerText = crewm.tactEXP  + string.Empty;

		scanningNode.InnerText = crewm.getScannerLevel() + string.Empty;
		scanEXP.InnerText = crewm.scanEXP + string.Empty;

		navigationNode.InnerText = crewm.getNavigationLevel() + string.Empty;
		navEXP.InnerText = crewm.navEXP + string.Empty;

		repairNode.InnerText = crewm.getRepairLevel() + string.Empty;
		repEXP.InnerText = crewm.repEXP + string.Empty;

		hungryNode.InnerText = crewm.GetCurrentHungerLevel() + string.Empty;
		sleepyNode.InnerText = crewm.GetCurrentSleepLevel() + string.Empty;
		boredNode.InnerText = crewm.GetCurrentBoredLevel() + string.Empty;

		if(crewm.getGun() != null)
		{
			gunNode.InnerText = crewm.getGun().saveString;

			// Ammo is written only on a planet and only when the gun is not full. An empty ammo
			// element makes the loader keep the gun's generated ammo.
			if(CrewmenManager.onPlanet && crewm.getGun().currentAmmo != crewm.getGun().maxAmmo)
			{
				ammoNode.InnerText = crewm.getGun().currentAmmo + string.Empty;
			}
		}

		
		itemNode.InnerText = string.Empty; 
		if(crewm.items.Count > 0 )
		{
			itemNode.InnerText = crewm.items[0].saveName;
		}
		
		crewmanNode.AppendChild(idNode);
		crewmanNode.AppendChild(personalityNode);
		crewmanNode.AppendChild(raceNode);
		crewmanNode.AppendChild(itemToUseNode);
		crewmanNode.AppendChild(firstNameNode);
		crewmanNode.AppendChild(lastNameNode);
		crewmanNode.AppendChild(skinNode);
		crewmanNode.AppendChild(genderNode);
		crewmanNode.AppendChild(hairNode);

		crewmanNode.AppendChild(sickNode);
		
		crewmanNode.AppendChild(hpNode);
		crewmanNode.AppendChild(hpogNode);

		crewmanNode.AppendChild(armorNode);
		crewmanNode.AppendChild(armorValueNode);
		
		crewmanNode.AppendChild(pants);
		crewmanNode.AppendChild(pantsValue);

		crewmanNode.AppendChild(helmet);
		crewmanNode.AppendChild(helmetValue);
		
		crewmanNode.AppendChild(xNode);
		crewmanNode.AppendChild(yNode);
		
		crewmanNode.AppendChild(indexNode);
		
		if(crewm.getAllTraits().Count > 0)
		{
			for(int i =0 ; i < crewm.getAllTraits().Count; i ++)
			{
				XmlNode temp = cm.CreateElement("trait");
				temp.InnerText = crewm.getAllTraits()[i].saveString;
				crewmanNode.AppendChild(temp);
			}
		}
		if(crewm.GetAllUpgrades().Count > 0)
		{
			for(int i =0 ; i < crewm.GetAllUpgrades().Count; i ++)
			{
				XmlNode temp = cm.CreateElement("upgrades");
				temp.InnerText = crewm.GetAllUpgrades()[i].saveString;
				crewmanNode.AppendChild(temp);
			}
		}
		// Only the text true restores a brain slug on load; a single space is written when there
		// is none.
		if(crewm.brainSlug != null)
		{
			brainNode.InnerText = "true";
		}
		else
		{
			brainNode.InnerText = " ";
		}
		crewmanNode.AppendChild(engineeringNode);
		crewmanNode.AppendChild(engEXP);
		crewmanNode.AppendChild(tacticalNode);
		crewmanNode.AppendChild(tactEXP);
		crewmanNode.AppendChild(scanningNode);
		crewmanNode.AppendChild(scanEXP);
		crewmanNode.AppendChild(navigationNode);
		crewmanNode.AppendChild(navEXP);
		crewmanNode.AppendChild(repairNode);
		crewmanNode.AppendChild(repEXP);
		
		crewmanNode.AppendChild(hungryNode);
		crewmanNode.AppendChild(sleepyNode);
		crewmanNode.AppendChild(boredNode);

		crewmanNode.AppendChild(gunNode);
		crewmanNode.AppendChild(ammoNode);

		crewmanNode.AppendChild(itemNode);
		crewmanNode.AppendChild(brainNode);

		// The offship marker is added when the crewman's container is the current planet map.
		if(CrewmenManager.onPlanet && PlanetManager.getLevel().area.map == crewm.container)
		{
			XmlNode offshipNode = cm.CreateElement("offship");
			offshipNode.InnerText = "true";
			crewmanNode.AppendChild(offshipNode);
		}
	}

	/// <summary>
	/// Writes the ship's type, name, id, shields, armor and energy split, with shipType first
	/// because getSavedShips builds the ship from it before reading the rest. Stations, fires and
	/// leaks follow. A ship with id nosave gets no fields here, but the caller has already appended
	/// its ship element and still adds currentGuns to it.
	/// </summary>
	static void saveShipData(XmlNode node, XmlDocument og, Ship ship, List<Stations> stations)
	{
		if(ship.id == "nosave")
		{
			return;
		}
		XmlNode shipTypeNode = og.CreateElement("shipType");
		shipTypeNode.InnerText = ship.shipSaveName;
		XmlNode shipNameNode = og.CreateElement("name");
		shipNameNode.InnerText = ship.shipName;
		XmlNode shipID = og.CreateElement("id");
		shipID.InnerText = ship.id;
		XmlNode shipShields = og.CreateElement("shields");
		shipShields.InnerText = ship.shields + string.Empty; 
		
		XmlNode shipArmor = og.CreateElement("armor");
		shipArmor.InnerText = ship.armor + string.Empty; 
		XmlNode shipSysEn = og.CreateElement("sysEN");
		XmlNode shipEnEN = og.CreateElement("engEN");
		XmlNode shipGunEN = og.CreateElement("eqEN");
		XmlNode shipUsedEN = og.CreateElement("usedEN");

		shipUsedEN.InnerText = ship.currentEnergy + string.Empty;
		shipEnEN.InnerText = ship.engineEnergy + string.Empty;
		shipGunEN.InnerText = ship.weaponEnergy + string.Empty;
		shipSysEn.InnerText = ship.systemEnergy + string.Empty;
		node.AppendChild(shipTypeNode);
		node.AppendChild(shipNameNode);
		node.AppendChild(shipID);
		node.AppendChild(shipShields);
		node.AppendChild(shipArmor);

		node.AppendChild(shipUsedEN);
		node.AppendChild(shipEnEN);
		node.AppendChild(shipGunEN);
		node.AppendChild(shipSysEn);

		foreach(Stations station in stations)
		{
			SaveStationData(station, node, og);
		}
		appendNodeWithFires(ship.getFires(), node, og);
		appendNodeWithLeaks(ship.getLeaks(), node, og);
	}
	/// <summary>
	/// damaged and power are written as the texts true or false, and the readers test against these
	/// exact strings.
	/// </summary>
	static void SaveStationData(Stations station, XmlNode node, XmlDocument cm)
	{
		
		XmlNode stationNode = cm.CreateElement("station");
		XmlNode idNode = cm.CreateElement("id");
		XmlNode stationNameStringNode = cm.CreateElement("savenamestring");
		XmlNode stationDamagedNode = cm.CreateElement("damaged");
		XmlNode stationPowerNode = cm.CreateElement("power");
		XmlNode xNode = cm.CreateElement("x");
		XmlNode yNode = cm.CreateElement("y");
		node.AppendChild(stationNode);
		stationNameStringNode.InnerText = station.saveString;

		if(station.isDamaged())
		{
			stationDamagedNode.InnerText = "true"; 
		}
		if(!station.isDamaged())
		{
			stationDamagedNode.InnerText = "false"; 
		}
		if(station.isPowered())
		{
			stationPowerNode.InnerText = "true";
		}
		if(!station.isPowered())
		{
			stationPowerNode.InnerText = "false";
		}
		idNode.InnerText = station.id;
		xNode.InnerText = station.x+string.Empty;
		yNode.InnerText = station.y+string.Empty;
		stationNode.AppendChild(idNode);
		stationNode.AppendChild(stationNameStringNode);
		stationNode.AppendChild(stationDamagedNode);
		stationNode.AppendChild(stationPowerNode);
		stationNode.AppendChild(xNode);
		stationNode.AppendChild(yNode);
	}

	/// <summary>
	/// Writes the cached document of slot 1, 2 or 3 back to its file, which persists any changes
	/// made by the append methods. Slot 4 and unmatched numbers write nothing, and a slot that was
	/// never loaded throws on its null field.
	/// </summary>
	public static void saveGameAsIs()
	{
		if(currentFileNo == 1)
		{
			saveFile1.Save("Assets/Resources/SaveData/save1.xml");
		}
		if(currentFileNo == 2)
		{
			saveFile2.Save("Assets/Resources/SaveData/save2.xml");
		}
		if(currentFileNo == 3)
		{
			saveFile3.Save("Assets/Resources/SaveData/save3.xml");
		}
	}

	/// <summary>
	/// Parses the last maplevel element as an int, or returns 0 when there is none.
	/// </summary>
	public static int getMapLevel()
	{
		XmlNodeList mapLevelNodeList = currentSelectedSaveFile().GetElementsByTagName("maplevel");
		int level = 0 ;
		foreach(XmlNode ONEmapLevelNodeList in mapLevelNodeList)
		{
			level = int.Parse(ONEmapLevelNodeList.InnerText);
		}
		return level;
	}
	/// <summary>
	/// Reads starmapX and starmapY under the starmap elements; either coordinate that is missing
	/// stays 0.
	/// </summary>
	public static Vector2 getCurrentShipStarmapPosition()
	{
		Vector2 saveVec = new Vector2(0,0);
		XmlNodeList starmapNodeList = currentSelectedSaveFile().GetElementsByTagName("starmap");
		foreach(XmlNode starmapNodeListNode in starmapNodeList)
		{
			foreach(XmlNode starmapNodeMembers in starmapNodeListNode.ChildNodes)
			{
				if(starmapNodeMembers.Name == "starmapX")
				{
					saveVec.x = float.Parse(starmapNodeMembers.InnerText);
				}
				if(starmapNodeMembers.Name == "starmapY")
				{
					saveVec.y = float.Parse(starmapNodeMembers.InnerText);
				}
			}
		}
		return saveVec;
	}
	/// <summary>
	/// The restocks element holds flat id, timestamp, item triples in order. Each id child sets
	/// correctid, and the timestamp and item children that follow apply to the system only while
	/// correctid holds. For example, with children id 3, timestamp, item, id 7, timestamp, item and
	/// a system.sid of 7, only the last two apply. The comparison is against system.sid.
	/// </summary>
	public static void checkIfPlanetNeedsRestockData(CRStarSystem system)
	{
		XmlNodeList starmapNodeList = currentSelectedSaveFile().GetElementsByTagName("restocks");
		foreach(XmlNode starmapNodeListNode in starmapNodeList)
		{
		 	bool unload = false;
			bool correctid = false;
			foreach(XmlNode starmapNodeMembers in starmapNodeListNode.ChildNodes)
			{
				if(starmapNodeMembers.Name == "id")
				{
					int id = int.Parse(starmapNodeMembers.InnerText); 
					if(id == system.sid)
					{
						correctid = true; 
					}
					else
					{
						correctid = false;
					}
				}
				if(correctid)
				{
					if(starmapNodeMembers.Name == "timestamp")
					{
						system.setRestockTimeStamp(starmapNodeMembers.InnerText);
					}
					if(starmapNodeMembers.Name == "item")
					{
						system.addItemToRestock(starmapNodeMembers.InnerText);
					}
				}
				
			}
			if(unload)
			{
				return;
			}
		}
	}
	/// <summary>
	/// Overwrites every events element in the cached current document with StatsAndModiferManager's
	/// current events string. It always returns an empty string.
	/// </summary>
	public static string AppendEventsComplete()
	{
		string str = string.Empty;
		XmlNodeList starmapNodeList = currentSelectedSaveFile().GetElementsByTagName("events");
		foreach(XmlNode starmapNodeListNode in starmapNodeList)
		{
			if(starmapNodeListNode.Name == "events")
			{
				starmapNodeListNode.InnerText = StatsAndModiferManager.getEventsCompleted();
			}
		}
		return str;
	}
	
	/// <summary>
	/// Returns the text of the last events element, or an empty string.
	/// </summary>
	public static string getEventsComplete()
	{
		string str = string.Empty;
		XmlNodeList starmapNodeList = currentSelectedSaveFile().GetElementsByTagName("events");
		foreach(XmlNode starmapNodeListNode in starmapNodeList)
		{
			if(starmapNodeListNode.Name == "events")
			{
				str = starmapNodeListNode.InnerText;
			}
		}
		return str;
	}

	/// <summary>
	/// Returns the first uniqueIDSused text, or an empty string when there is none.
	/// </summary>
	public static string getAllUniqueIDs()
	{
		string str = string.Empty;
		XmlNodeList starmapNodeList = currentSelectedSaveFile().GetElementsByTagName("uniqueIDSused");
		foreach(XmlNode starmapNodeListNode in starmapNodeList)
		{
			if(starmapNodeListNode.Name == "uniqueIDSused")
			{
				return starmapNodeListNode.InnerText;
			}
		}
		return str;
	}

	/// <summary>
	/// Returns the first keyring text, or an empty string when there is none.
	/// </summary>
	public static string getAllKeyring()
	{
		string str = string.Empty;
		XmlNodeList starmapNodeList = currentSelectedSaveFile().GetElementsByTagName("keyring");
		foreach(XmlNode starmapNodeListNode in starmapNodeList)
		{
			if(starmapNodeListNode.Name == "keyring")
			{
				return starmapNodeListNode.InnerText;
			}
		}
		return str;
	}
	/// <summary>
	/// Returns the first planetZones text, or an empty string when there is none.
	/// </summary>
	public static string getPlanetZones()
	{
		string str = string.Empty;
		XmlNodeList starmapNodeList = currentSelectedSaveFile().GetElementsByTagName("planetZones");
		foreach(XmlNode starmapNodeListNode in starmapNodeList)
		{
			if(starmapNodeListNode.Name == "planetZones")
			{
				return starmapNodeListNode.InnerText;
			}
		}
		return str;
	}

	/// <summary>
	/// Looks only at direct children of starmap elements, where the builders put planetsComplete,
	/// and returns the last one found.
	/// </summary>
	public static string getPlanetsComplete()
	{
		string str = string.Empty;
		XmlNodeList starmapNodeList = currentSelectedSaveFile().GetElementsByTagName("starmap");
		foreach(XmlNode starmapNodeListNode in starmapNodeList)
		{
			foreach(XmlNode starmapNodeMembers in starmapNodeListNode.ChildNodes)
			{
				if(starmapNodeMembers.Name == "planetsComplete")
				{
					str = starmapNodeMembers.InnerText;
				}
			}
		}
		return str;
	}

	/// <summary>
	/// Sets every maplevel element in the cached current document; nothing is written to disk until
	/// saveGameAsIs.
	/// </summary>
	public static void changeMapLevel(int level)
	{
		XmlNodeList starmapNodeList = currentSelectedSaveFile().GetElementsByTagName("maplevel");
		foreach(XmlNode node in starmapNodeList)
		{
			node.InnerText = "" + level;
		}
		
	}
	/// <summary>
	/// Collects the text of each stamp child under pusedr elements in the selected document, in
	/// document order.
	/// </summary>
	public static List<string> getResourcesUsed()
	{
		List<string> toReturn = new List<string>();
		XmlNodeList pusedList = currentSelectedSaveFile().GetElementsByTagName("pusedr");
		foreach(XmlNode puseds in pusedList)
		{
			foreach(XmlNode pusedProps in puseds.ChildNodes)
			{
				if(pusedProps.Name == "stamp")
				{
					toReturn.Add(pusedProps.InnerText);
				}
			}
		}
		return toReturn;
	}

	/// <summary>
	/// These append methods replace text in the cached current document only; saveGameAsIs must run
	/// for the change to reach disk.
	/// </summary>
	public static void appendUniqueIds(string str)
	{
		XmlNodeList starmapNodeList = currentSelectedSaveFile().GetElementsByTagName("uniqueIDSused");
		foreach(XmlNode starmapNodeListNode in starmapNodeList)
		{
			if(starmapNodeListNode.Name == "uniqueIDSused")
			{
				starmapNodeListNode.InnerText = str;
			}
		}
	}

	public static void appendKeyring(string str)
	{
		XmlNodeList starmapNodeList = currentSelectedSaveFile().GetElementsByTagName("keyring");
		foreach(XmlNode starmapNodeListNode in starmapNodeList)
		{
			if(starmapNodeListNode.Name == "keyring")
			{
				starmapNodeListNode.InnerText = str;
			}
		}
	}
	/// <summary>
	/// Copies StatsAndModiferManager's current map level into every maplevel element.
	/// </summary>
	public static void appendMapLevel()
	{
		XmlNodeList starmapNodeList = currentSelectedSaveFile().GetElementsByTagName("maplevel");
		foreach(XmlNode starmapNodeListNode in starmapNodeList)
		{
			if(starmapNodeListNode.Name == "maplevel")
			{
				starmapNodeListNode.InnerText = StatsAndModiferManager.getMapLevel() + string.Empty;
			}
		}
	}
	public static void appendPlanetZones(string str)
	{
		XmlNodeList starmapNodeList = currentSelectedSaveFile().GetElementsByTagName("planetZones");
		foreach(XmlNode starmapNodeListNode in starmapNodeList)
		{
			if(starmapNodeListNode.Name == "planetZones")
			{
				starmapNodeListNode.InnerText = str;
			}
		}
	}

	/// <summary>
	/// Appends to the existing text rather than replacing it, with a space before each addition.
	/// For example, "a" plus "b" becomes "a b", and an empty start plus "a" becomes " a".
	/// </summary>
	public static void appendPlanetsComplete(string str)
	{
		XmlNodeList starmapNodeList = currentSelectedSaveFile().GetElementsByTagName("starmap");
		foreach(XmlNode starmapNodeListNode in starmapNodeList)
		{
			foreach(XmlNode starmapNodeMembers in starmapNodeListNode.ChildNodes)
			{
				if(starmapNodeMembers.Name == "planetsComplete")
				{
					string current = starmapNodeMembers.InnerText;
					current += " " + str;
					starmapNodeMembers.InnerText = current;
					Debug.Log("node: " + starmapNodeMembers.InnerText);
				}
			}
		}
	}

	public void appendCrewmenWithNewCrewman()
	{
	}
	/// <summary>
	/// Parses the last money element of the selected slot, or returns 0 when there is none.
	/// </summary>
	public static int getCurrentDy()
	{
		int dy = 0;
		XmlNodeList currencyNodeList = currentSelectedSaveFile().GetElementsByTagName("money");
		foreach(XmlNode curreny in currencyNodeList)
		{
			if(curreny.Name == "money")
			{
				dy = int.Parse(curreny.InnerText);
			}
		}
		return dy;
	}
	/// <summary>
	/// Parses the first datetime element, which the builders wrote with DateTime.Now.ToString(), so
	/// both depend on the current culture's format. A slot without one returns the default
	/// DateTime.
	/// </summary>
	public static DateTime GetSavedTime(int fileno)
	{
		XmlNodeList dyNodeList = getSaveFileByNumber(fileno).GetElementsByTagName("datetime");
		foreach(XmlNode curreny in dyNodeList)
		{
			if(curreny.Name == "datetime")
			{
				DateTime theDate = DateTime.Parse(curreny.InnerText);
				return theDate;
			}
		}
		return new DateTime();
	}

	/// <summary>
	/// Returns the first non-empty tutorialLevel as an int. 999 means no level was saved, and
	/// loadandGenerateCrewmenData treats it as past level 8.
	/// </summary>
	public static int GetTutorialLevel()
	{
		XmlNodeList score = currentSelectedSaveFile().GetElementsByTagName("tutorialLevel");
		foreach(XmlNode one in score)
		{
			if(one.InnerText != string.Empty)
			{
				return int.Parse(one.InnerText);
			}
		}
		return 999;
	}
	/// <summary>
	/// True only when some tutorialComplete element holds exactly true.
	/// </summary>
	public static bool getFinishedTutorial()
	{
		XmlNodeList score = currentSelectedSaveFile().GetElementsByTagName("tutorialComplete");
		foreach(XmlNode one in score)
		{
			if(one.InnerText == "true")
			{
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// True only when some atPlanet element holds exactly true.
	/// </summary>
	public static bool getAtPlanet()
	{
		bool atPlanet = false;
		XmlNodeList score = currentSelectedSaveFile().GetElementsByTagName("atPlanet");
		foreach(XmlNode one in score)
		{
			if(one.Name == "atPlanet" && one.InnerText == "true")
			{
				atPlanet = true;
			}
		}
		return atPlanet;
	}
	/// <summary>
	/// Changes only the first money element, then returns.
	/// </summary>
	public static void appendDY(int dy)
	{
		XmlNodeList currencyNodeList = currentSelectedSaveFile().GetElementsByTagName("money");
		foreach(XmlNode curreny in currencyNodeList)
		{
			if(curreny.Name == "money")
			{
				curreny.InnerText = dy + string.Empty;
				return;
			}
		}
	}
	/// <summary>
	/// Writes true or false into the first tutorialComplete element only.
	/// </summary>
	public static void AppendTutorialComplete(bool complete)
	{
		XmlNodeList tutNodeList = currentSelectedSaveFile().GetElementsByTagName("tutorialComplete");
		foreach(XmlNode tutorial in tutNodeList)
		{
			if(tutorial.Name == "tutorialComplete")
			{
				if(complete)
				{
					tutorial.InnerText = "true";
				}
				else
				{
					tutorial.InnerText = "false";
				}
				return;
			}
		}
	}
	/// <summary>
	/// Writes the id, timestamp and item elements directly under the restocks node with no wrapper
	/// per system. Systems with no restock items or a null id are skipped.
	/// </summary>
	static void appendNodedWithItemsToRestock( List<CRStarSystem> systems,XmlNode node, XmlDocument og)
	{
		foreach(CRStarSystem system in systems)
		{
			if(system.getRestockItems() != string.Empty && system.id != null)
			{
				XmlNode idNode = og.CreateElement("id");
				XmlNode timestampNode = og.CreateElement("timestamp");
				XmlNode itemNode = og.CreateElement("item");
				node.AppendChild(idNode);
				node.AppendChild(timestampNode);
				node.AppendChild(itemNode);
				idNode.InnerText = system.id + string.Empty;
				itemNode.InnerText = system.getRestockItems();
				timestampNode.InnerText = system.getRestockTimestamp();
			}
			
		}
	}
	/// <summary>
	/// Wraps each stamp in a single pusedr element, the layout getResourcesUsed reads.
	/// </summary>
	static void appendNodeWithResourcesUsed(List<string> stamps , XmlNode node, XmlDocument og)
	{
		XmlNode towrite = og.CreateElement("pusedr");
		node.AppendChild(towrite);
		foreach(string stamp in stamps)
		{
			XmlNode stampTowrite = og.CreateElement("stamp");
			stampTowrite.InnerText = stamp;
			towrite.AppendChild(stampTowrite);
		}
	}

	/// <summary>
	/// Writes nothing when planetLevel is null or empty. Otherwise it writes the planet name, the
	/// map's local mouse position as mapx and mapy, the ship spot, an objects list and, for fogged
	/// areas, the fog string. LoadPlanetPhase reads all of these back.
	/// </summary>
	static void appendNodeWithPlanetData(string planetLevel,Vector2 shipPos,XmlNode node, XmlDocument og)
	{
		if(planetLevel != null && planetLevel != string.Empty)
		{
			XmlNode planetNameNode = og.CreateElement("name");
			XmlNode mapPosX = og.CreateElement("mapx");
			XmlNode mapPosY = og.CreateElement("mapy");
			XmlNode shipLocationx = og.CreateElement("shipx");
			XmlNode shipLocationy = og.CreateElement("shipy");
			planetNameNode.InnerText = planetLevel;
			shipLocationx.InnerText = shipPos.x + string.Empty;
			shipLocationy.InnerText = shipPos.y + string.Empty;
			mapPosX.InnerText = PlanetManager.getLevel().area.map.GetLocalMousePosition().x + string.Empty;
			mapPosY.InnerText = PlanetManager.getLevel().area.map.GetLocalMousePosition().y + string.Empty;

			node.AppendChild(planetNameNode);
			node.AppendChild(mapPosX);
			node.AppendChild(mapPosY);
			node.AppendChild(shipLocationx);
			node.AppendChild(shipLocationy);

			XmlNode objects = og.CreateElement("objects");
			foreach(Enemy enemy in PlanetEnemyManager.GetAllEnemies())
			{
				// Entities without a tmxobject cannot be rebuilt from map data on load, so they
				// are skipped here and in the lists below.
				if(enemy.tmxobject == null)
				{
					continue;
				}
				XmlNode enemyNode = og.CreateElement("object");
				objects.AppendChild(enemyNode);

				XmlNode typeNode = og.CreateElement("type");
				XmlNode nameNode = og.CreateElement("name");
				XmlNode prop1Node = og.CreateElement("p1");
				XmlNode prop2Node = og.CreateElement("p2");
				XmlNode xNode = og.CreateElement("x");
				XmlNode yNode = og.CreateElement("y");

				typeNode.InnerText = enemy.tmxobject.type;
				nameNode.InnerText = enemy.tmxobject.name;
				prop1Node.InnerText = enemy.tmxobject.property1;
				prop2Node.InnerText = enemy.tmxobject.property2;
				// A damaged enemy carries its current health in p2 as the suffix "*hp=" plus the
				// value. Enemies at full health keep p2 unchanged.
				if(enemy.getHealth() != enemy.GetHpOriginal())
				{
					prop2Node.InnerText += "*hp=" + enemy.getHealth();
				}
				xNode.InnerText = enemy.x + string.Empty;
				yNode.InnerText = enemy.y + string.Empty;

				enemyNode.AppendChild(typeNode);
				enemyNode.AppendChild(nameNode);
				enemyNode.AppendChild(prop1Node);
				enemyNode.AppendChild(prop2Node);
				enemyNode.AppendChild(xNode);
				enemyNode.AppendChild(yNode);
			}
			foreach(ShipDoor door in PlanetManager.getLevel().area.doors)
			{
				// A door that can lock but is currently unlocked is not saved. Every other door is
				// written, and its tmxobject is used without a null check.
				if(door.locks && !door.locked)
				{
					continue;
				}
				XmlNode enemyNode = og.CreateElement("object");
				objects.AppendChild(enemyNode);
				
				XmlNode typeNode = og.CreateElement("type");
				XmlNode nameNode = og.CreateElement("name");
				XmlNode prop1Node = og.CreateElement("p1");
				XmlNode prop2Node = og.CreateElement("p2");
				XmlNode xNode = og.CreateElement("x");
				XmlNode yNode = og.CreateElement("y");
				
				typeNode.InnerText = door.tmxobject.type;
				nameNode.InnerText = door.tmxobject.name;
				prop1Node.InnerText = door.tmxobject.property1;
				prop2Node.InnerText = door.tmxobject.property2;
				xNode.InnerText = door.x + string.Empty;
				yNode.InnerText = door.y + string.Empty;
				
				enemyNode.AppendChild(typeNode);
				enemyNode.AppendChild(nameNode);
				enemyNode.AppendChild(prop1Node);
				enemyNode.AppendChild(prop2Node);
				enemyNode.AppendChild(xNode);
				enemyNode.AppendChild(yNode);

			}
			foreach(ResourceNode resource in PlanetManager.getLevel().getAllResources())
			{
				if(resource.tmxobject == null)
				{
					continue;
				}
				XmlNode enemyNode = og.CreateElement("object");
				objects.AppendChild(enemyNode);
				
				XmlNode typeNode = og.CreateElement("type");
				XmlNode nameNode = og.CreateElement("name");
				XmlNode prop1Node = og.CreateElement("p1");
				XmlNode prop2Node = og.CreateElement("p2");
				XmlNode xNode = og.CreateElement("x");
				XmlNode yNode = og.CreateElement("y");
				
				typeNode.InnerText = resource.tmxobject.type;
				nameNode.InnerText = resource.tmxobject.name;
				prop1Node.InnerText = resource.tmxobject.property1;
				prop2Node.InnerText = resource.tmxobject.property2;
				xNode.InnerText = resource.x + string.Empty;
				yNode.InnerText = resource.y + string.Empty;
				
				enemyNode.AppendChild(typeNode);
				enemyNode.AppendChild(nameNode);
				enemyNode.AppendChild(prop1Node);
				enemyNode.AppendChild(prop2Node);
				enemyNode.AppendChild(xNode);
				enemyNode.AppendChild(yNode);
			}
			foreach(NPC npc in PlanetManager.getLevel().area.npcs)
			{
				if(npc.tmxobject == null)
				{
					continue;
				}
				XmlNode enemyNode = og.CreateElement("object");
				objects.AppendChild(enemyNode);
				
				XmlNode typeNode = og.CreateElement("type");
				XmlNode nameNode = og.CreateElement("name");
				XmlNode prop1Node = og.CreateElement("p1");
				XmlNode prop2Node = og.CreateElement("p2");
				XmlNode xNode = og.CreateElement("x");
				XmlNode yNode = og.CreateElement("y");
				
				typeNode.InnerText = npc.tmxobject.type;
				nameNode.InnerText = npc.tmxobject.name;
				prop1Node.InnerText = npc.tmxobject.property1;
				prop2Node.InnerText = npc.tmxobject.property2;
				xNode.InnerText = npc.x + string.Empty;
				yNode.InnerText = npc.y + string.Empty;

				
				enemyNode.AppendChild(typeNode);
				enemyNode.AppendChild(nameNode);
				enemyNode.AppendChild(prop1Node);
				enemyNode.AppendChild(prop2Node);
				enemyNode.AppendChild(xNode);
				enemyNode.AppendChild(yNode);
			}
			foreach(specialTile tile in PlanetManager.getLevel().area.getSpecialTiles())
			{
				if(tile.tmxobject == null)
				{
					continue;
				}
				XmlNode enemyNode = og.CreateElement("object");
				objects.AppendChild(enemyNode);
				XmlNode typeNode = og.CreateElement("type");
				XmlNode nameNode = og.CreateElement("name");
				XmlNode prop1Node = og.CreateElement("p1");
				XmlNode prop2Node = og.CreateElement("p2");
				XmlNode xNode = og.CreateElement("x");
				XmlNode yNode = og.CreateElement("y");
				// Only special tiles save width and height, and LoadPlanetPhase applies them only
				// when both are non-zero.
				XmlNode width = og.CreateElement("width");
				XmlNode height = og.CreateElement("height");
				
				typeNode.InnerText = tile.tmxobject.type;
				nameNode.InnerText = tile.tmxobject.name;
				prop1Node.InnerText = tile.tmxobject.property1;
				prop2Node.InnerText = tile.tmxobject.property2;
				xNode.InnerText = tile.x + string.Empty;
				yNode.InnerText = tile.y + string.Empty;
				width.InnerText = tile.width + string.Empty;
				height.InnerText = tile.height + string.Empty;

				enemyNode.AppendChild(typeNode);
				enemyNode.AppendChild(nameNode);
				enemyNode.AppendChild(prop1Node);
				enemyNode.AppendChild(prop2Node);
				enemyNode.AppendChild(xNode);
				enemyNode.AppendChild(yNode);
				enemyNode.AppendChild(width);
				enemyNode.AppendChild(height);
			}
			foreach(DroppableItem item in PlanetManager.getLevel().area.dropItems)
			{
				if(item.tmxobject == null)
				{
					continue;
				}
				XmlNode enemyNode = og.CreateElement("object");
				objects.AppendChild(enemyNode);
				
				XmlNode typeNode = og.CreateElement("type");
				XmlNode nameNode = og.CreateElement("name");
				XmlNode prop1Node = og.CreateElement("p1");
				XmlNode prop2Node = og.CreateElement("p2");
				XmlNode xNode = og.CreateElement("x");
				XmlNode yNode = og.CreateElement("y");
				
				typeNode.InnerText = item.tmxobject.type;
				nameNode.InnerText = item.tmxobject.name;
				prop1Node.InnerText = item.tmxobject.property1;
				prop2Node.InnerText = item.tmxobject.property2;
				xNode.InnerText = item.x + string.Empty;
				yNode.InnerText = item.y + string.Empty;
				
				enemyNode.AppendChild(typeNode);
				enemyNode.AppendChild(nameNode);
				enemyNode.AppendChild(prop1Node);
				enemyNode.AppendChild(prop2Node);
				enemyNode.AppendChild(xNode);
				enemyNode.AppendChild(yNode);
					
			}
			foreach(Coin item in PlanetManager.getLevel().area.coins)
			{
				if(item.tmxobject == null)
				{
					continue;
				}
				XmlNode enemyNode = og.CreateElement("object");
				objects.AppendChild(enemyNode);
				
				XmlNode typeNode = og.CreateElement("type");
				XmlNode nameNode = og.CreateElement("name");
				XmlNode prop1Node = og.CreateElement("p1");
				XmlNode prop2Node = og.CreateElement("p2");
				XmlNode xNode = og.CreateElement("x");
				XmlNode yNode = og.CreateElement("y");
				
				typeNode.InnerText = item.tmxobject.type;
				nameNode.InnerText = item.tmxobject.name;
				prop1Node.InnerText = item.tmxobject.property1;
				prop2Node.InnerText = item.tmxobject.property2;
				xNode.InnerText = item.x + string.Empty;
				yNode.InnerText = item.y + string.Empty;
				
				enemyNode.AppendChild(typeNode);
				enemyNode.AppendChild(nameNode);
				enemyNode.AppendChild(prop1Node);
				enemyNode.AppendChild(prop2Node);
				enemyNode.AppendChild(xNode);
				enemyNode.AppendChild(yNode);
				
			}
			node.AppendChild(objects);
			if(PlanetManager.getLevel().area.usesFoW)
			{
				XmlNode fowNode = og.CreateElement("fow");
				// One character per cell, with rows of the first index in order and the second
				// index walked from high to low. A cell that is not null writes '1' and a null
				// cell writes '0'; for example, a 2x3 grid gives cells
				// (0,2),(0,1),(0,0),(1,2),(1,1),(1,0).
				for(int i = 0 ;i < PlanetManager.getLevel().area.fogOfWar.GetLength(0); i ++)
				{
					for(int j = PlanetManager.getLevel().area.fogOfWar.GetLength(1) -1 ; j >= 0; j --)
					{
						if(i >= 0 && j >= 0 && i < PlanetManager.getLevel().area.fogOfWar.GetLength(0) && j < PlanetManager.getLevel().area.fogOfWar.GetLength(1) && PlanetManager.getLevel().area.fogOfWar[i,j] != null)
						{
							fowNode.InnerText += '1';
						}
						else
						{
							fowNode.InnerText += '0';
						}
					}
				}
				node.AppendChild(fowNode);
			}

		}
	}
	/// <summary>
	/// Always appends a fires element, even an empty one, so every saved ship has one. A null list
	/// leaves it empty.
	/// </summary>
	static void appendNodeWithFires(List<ShipFire> fires, XmlNode node, XmlDocument og )
	{
		XmlNode fireNode = og.CreateElement("fires");
		node.AppendChild(fireNode);
		if(fires != null)
		{
			foreach(ShipFire fire in fires)
			{
				XmlNode indiFireNode = og.CreateElement("fire");
				fireNode.AppendChild(indiFireNode);

				XmlNode firexnode = og.CreateElement("x");
				firexnode.InnerText = fire.x + string.Empty;
				indiFireNode.AppendChild(firexnode);

				XmlNode fireynode = og.CreateElement("y");
				fireynode.InnerText = fire.y + string.Empty;
				indiFireNode.AppendChild(fireynode);
			}
		}
	}
	/// <summary>
	/// Writes all seven faction values as text, using the element names loadRep matches on.
	/// </summary>
	static void saveReputationsToNode(XmlNode node,XmlDocument og)
	{
		XmlNode humannode = og.CreateElement("human");
		XmlNode kurshanode = og.CreateElement("kursha");
		XmlNode kaidunnode = og.CreateElement("kaidun");
		XmlNode anoanode = og.CreateElement("anoa");
		XmlNode piratenode = og.CreateElement("pirate");
		XmlNode bashiennode = og.CreateElement("bashien");
		XmlNode sunanode = og.CreateElement("suna");

		humannode.InnerText = StatsAndModiferManager.getHumanRep() + string.Empty;
		kurshanode.InnerText = StatsAndModiferManager.getKurshaRep() + string.Empty;
		kaidunnode.InnerText = StatsAndModiferManager.getKaidunRep() + string.Empty;
		anoanode.InnerText = StatsAndModiferManager.getAnoaRep() + string.Empty;
		piratenode.InnerText = StatsAndModiferManager.getPirateRep() + string.Empty;
		bashiennode.InnerText = StatsAndModiferManager.getBashienRep() + string.Empty;
		sunanode.InnerText = StatsAndModiferManager.getSunaRep() + string.Empty;

		node.AppendChild(humannode);
		node.AppendChild(kurshanode);
		node.AppendChild(kaidunnode);
		node.AppendChild(anoanode);
		node.AppendChild(piratenode);
		node.AppendChild(bashiennode);
		node.AppendChild(sunanode);
	}
	/// <summary>
	/// Always appends a leaks element, empty when the list is null. Each leak holds x, y and
	/// roomNO, which getHullLeaks and getSavedShips read back.
	/// </summary>
	static void appendNodeWithLeaks(List<HullLeak> leaks , XmlNode node, XmlDocument og)
	{
		XmlNode leakNode = og.CreateElement("leaks");
		node.AppendChild(leakNode);
		if(leaks != null)
		{
			foreach(HullLeak leak in leaks)
			{
				XmlNode indiLeakNode = og.CreateElement("leak");
				leakNode.AppendChild(indiLeakNode);

				XmlNode leakx = og.CreateElement("x");
				leakx.InnerText = leak.x + string.Empty;
				indiLeakNode.AppendChild(leakx);

				XmlNode leaky = og.CreateElement("y");
				leaky.InnerText = leak.y + string.Empty;
				indiLeakNode.AppendChild(leaky);

				XmlNode roomNo = og.CreateElement("roomNO");
				roomNo.InnerText = leak.roomNo + string.Empty;
				indiLeakNode.AppendChild(roomNo);
			}
		}
	}
}
