/*
 * Loads one dialogue entry from an XML file into a DialogueTree and holds what
 * CommunicationsScreen needs to present it: portrait, display name and music. dialoagueForId finds
 * the dialogue element by id with XPath and turns each response child into a DialogueNode. It
 * turns each choice inside a response into a DialogueChoice, whose flags and values come from its
 * child tags. Subclasses set portrait, document and path in their constructors before calling
 * dialoagueForId, which reads them as arguments.
 */
using System;
using System.Xml;

public class CommData : FNode {
	public CommData() {
	}

	public Portrait portrait;

	public string name = string.Empty;

	public string music = string.Empty;

	public DialogueTree dialoguetree;

	public string document = string.Empty;

	public string path = string.Empty;

	/// <summary>
	/// Stays 999 unless changed; CommunicationsScreen.hide adds a quest item with this log index
	/// only when the value differs from 999.
	/// </summary>
	public int questItem = 999;

	public void dialoagueForId(string id, string doc, string dir)
	{
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.Load(doc);
		XmlElement documentElement = xmlDocument.DocumentElement;
		string xpath = dir + id + "']";
		// SelectSingleNode returns null when no dialogue matches, and the loop below then throws
		// on dialogueElement.ChildNodes.
		XmlNode dialogueElement = documentElement.SelectSingleNode(xpath);
		// A new tree is made on every call, so loading a second id replaces the previous tree
		// instead of merging with it.
		dialoguetree = new DialogueTree();
		for (int i = 0; i < dialogueElement.ChildNodes.Count; i++)
		{
			// Only response elements become nodes, so a node's index counts responses alone; goto
			// values and getANodeByIndex use that index.
			if (dialogueElement.ChildNodes[i].Name == "response")
			{
				DialogueNode dialogueNode = new DialogueNode();
				foreach (object responsePart in dialogueElement.ChildNodes[i].ChildNodes)
				{
					XmlNode responsePartNode = (XmlNode)responsePart;
					if (responsePartNode.Name == "text")
					{
						// If a response has more than one text part, the last one read wins.
						dialogueNode.nodeText = responsePartNode.InnerText;
					}
					else if (responsePartNode.Name == "choice")
					{
						// The choice is attached before its tags are read, so it stays in the node
						// even if it has no ctext or goto.
						DialogueChoice dialogueChoice = new DialogueChoice();
						dialogueNode.addChoice(dialogueChoice);
						foreach (object choicePart in responsePartNode.ChildNodes)
						{
							XmlNode choicePartNode = (XmlNode)choicePart;
							if (choicePartNode.Name == "ctext")
							{
								dialogueChoice.choiceText = choicePartNode.InnerText;
							}
							else if (choicePartNode.Name == "hex" && choicePartNode.InnerText != null && choicePartNode.InnerText != string.Empty)
							{
								dialogueChoice.hexValue = choicePartNode.InnerText;
							}
							else if (choicePartNode.Name == "goto")
							{
								// int.Parse throws FormatException on empty or non-numeric goto
								// text, which aborts the whole load.
								dialogueChoice.indexToGoTo = int.Parse(choicePartNode.InnerText);
							}
							else if (choicePartNode.Name == "req" && choicePartNode.InnerText != string.Empty)
							{
								// A req of exactly "993" only sets alert: with no '=' the split
								// yields one part equal to "993", and none of the code checks
								// below match it.
								if (choicePartNode.InnerText == "993")
								{
									dialogueChoice.alert = true;
								}
								// A req is code=value; for example, "994=3" splits into "994" and
								// "3" and sets requiresMapLevel with maplevel 3. A 989, 997 or 996
								// code without '=' has no reqParts[1] and throws
								// IndexOutOfRangeException.
								string[] reqParts = choicePartNode.InnerText.Split(new char[]
								{
									'='
								});
								// This is checked once, at load time, against current planet
								// progress; the choice's deleate flag does not change while this
								// tree is in use.
								if (reqParts[0] == "989" && !StatsAndModiferManager.isPlanetComplete(reqParts[1]))
								{
									dialogueChoice.deleate = true;
								}
								if (reqParts[0] == "997")
								{
									dialogueChoice.requiresPlanetComplete = true;
									// requirement and amount are shared by several tags (996,
									// itemreq, giveDY and addrep also write amount), so when a
									// choice has more than one of them, the tag later in the XML
									// overwrites the earlier value.
									dialogueChoice.requirement = reqParts[1];
								}
								else if (reqParts[0] == "996")
								{
									dialogueChoice.requiresPlanetLevel = true;
									// For example, "996=P*2" gives requirement "P" and amount 2;
									// showChoices then lists the choice only while zone P is at
									// exactly level 2.
									string[] planetAndLevel = reqParts[1].Split(new char[]
									{
										'*'
									});
									dialogueChoice.requirement = planetAndLevel[0];
									dialogueChoice.amount = int.Parse(planetAndLevel[1]);
								}
								else if (reqParts[0] == "994")
								{
									dialogueChoice.requiresMapLevel = true;
									dialogueChoice.maplevel = int.Parse(reqParts[1]);
								}
							}
							else if (choicePartNode.Name == "addpl" && choicePartNode.InnerText != string.Empty)
							{
								dialogueChoice.givesNewPlanetLevel = true;
								// addpl holds planet*level; "P*4" gives planetToUpgrade "P" and
								// amountToGive 4, and the click handler raises the zone only if it
								// is currently below 4.
								string[] planetAndLevel = choicePartNode.InnerText.Split(new char[]
								{
									'*'
								});
								dialogueChoice.planetToUpgrade = planetAndLevel[0];
								dialogueChoice.amountToGive = int.Parse(planetAndLevel[1]);
							}
							else if (choicePartNode.Name == "itemreq" && choicePartNode.InnerText != string.Empty)
							{
								dialogueChoice.requiresItem = true;
								// itemreq holds saveName*count; the same count both gates the
								// choice in showChoices and is taken from cargo when the choice is
								// clicked.
								string[] itemAndCount = choicePartNode.InnerText.Split(new char[]
								{
									'*'
								});
								dialogueChoice.requirement = itemAndCount[0];
								dialogueChoice.amount = int.Parse(itemAndCount[1]);
							}
							else if (choicePartNode.Name == "giveDY" && choicePartNode.InnerText != string.Empty)
							{
								dialogueChoice.givesMoney = true;
								dialogueChoice.amount = int.Parse(choicePartNode.InnerText);
							}
							else if (choicePartNode.Name == "dropItem" && choicePartNode.InnerText != string.Empty)
							{
								dialogueChoice.dropsItem = true;
								dialogueChoice.itemToDrop = choicePartNode.InnerText;
							}
							else if (choicePartNode.Name == "questitem" && choicePartNode.InnerText != string.Empty)
							{
								dialogueChoice.givesQuestItem = true;
								// questitem writes the same itemToDrop field as dropItem; the
								// click handler parses it as an int log index.
								dialogueChoice.itemToDrop = choicePartNode.InnerText;
							}
							else if (choicePartNode.Name == "addrep" && choicePartNode.InnerText != string.Empty)
							{
								// addrep holds faction*amount; "kaidun*-5" sets adjustskaidunRep
								// and adjustsRep with amount -5. A zero amount or an unlisted
								// faction name sets no flag, so the tag has no effect.
								string[] factionAndAmount = choicePartNode.InnerText.Split(new char[]
								{
									'*'
								});
								int repAmount = int.Parse(factionAndAmount[1]);
								if (repAmount != 0 && factionAndAmount[0] == "human")
								{
									dialogueChoice.adjustsHumanRep = true;
									dialogueChoice.amount = repAmount;
									dialogueChoice.adjustsRep = true;
								}
								else if (repAmount != 0 && factionAndAmount[0] == "anoa")
								{
									dialogueChoice.adjustsAnoaRep = true;
									dialogueChoice.amount = repAmount;
									dialogueChoice.adjustsRep = true;
								}
								else if (repAmount != 0 && factionAndAmount[0] == "kaidun")
								{
									dialogueChoice.adjustskaidunRep = true;
									dialogueChoice.amount = repAmount;
									dialogueChoice.adjustsRep = true;
								}
								else if (repAmount != 0 && factionAndAmount[0] == "kursha")
								{
									dialogueChoice.adjustsKursahRep = true;
									dialogueChoice.amount = repAmount;
									dialogueChoice.adjustsRep = true;
								}
								else if (repAmount != 0 && factionAndAmount[0] == "suna")
								{
									dialogueChoice.adjustsSunaRep = true;
									dialogueChoice.amount = repAmount;
									dialogueChoice.adjustsRep = true;
								}
								else if (repAmount != 0 && factionAndAmount[0] == "pirate")
								{
									dialogueChoice.adjustsPirateRep = true;
									dialogueChoice.amount = repAmount;
									dialogueChoice.adjustsRep = true;
								}
							}
						}
						// A choice hidden by a 989 requirement has its gates and rewards cleared
						// and becomes a planet-complete check against the fixed requirement
						// "1986". showChoices then decides whether it is listed through
						// isPlanetComplete on that value. With amount at 0, clicking it gives no
						// money, quest item, planet level or reputation change.
						if (dialogueChoice.deleate)
						{
							dialogueChoice.requiresMapLevel = false;
							dialogueChoice.requiresPlanetComplete = true;
							dialogueChoice.requiresPlanetLevel = false;
							dialogueChoice.amount = 0;
							dialogueChoice.amountToGive = 0;
							dialogueChoice.planetToUpgrade = string.Empty;
							dialogueChoice.givesNewPlanetLevel = false;
							dialogueChoice.givesMoney = false;
							dialogueChoice.givesQuestItem = false;
							dialogueChoice.requirement = "1986";
						}
					}
				}
				dialoguetree.addAReponse(dialogueNode);
			}
		}
	}
}
