/*
 * Builds non-player characters from map objects and advances their per-frame behaviour. setupNPC
 * decodes the object's name and two property strings, picks a body, a role and behaviour flags,
 * then places the icon and overlays. The role setters store a '='-separated stock string that
 * getStock, getShips and getCrewmen expand into goods, ships or hires. useDropPod, walkerAI and
 * UpdateSelector each advance one step per call, keeping their state in fields between calls.
 * Setting user to "delete" is how this class flags an NPC for removal.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class NPC : Crewmen
{
	public bool wanders;

	public float wanderDistance;

	public bool isTrader;

	public bool isShipyard;

	public bool isAgency;

	public bool canInteract;

	public bool canTalk;

	public bool unique;

	/// <summary>
	/// Frames left for the selector sprite: UpdateSelector shows the sprite while this is positive
	/// and counts it down only while the NPC is selected.
	/// </summary>
	public int counter;

	public string name;

	public bool isTalking;

	private DropPod droppod;

	public string doc = "Assets/Resources/Levels/npcdialogue.xml";

	public string path = "//NPCS/talkers/dialogue[@id='";

	/// <summary>
	/// '='-separated entries whose kind depends on the role: item strings for traders, ship strings
	/// for shipyards, crew strings for agencies.
	/// </summary>
	private string stock = string.Empty;

	/// <summary>
	/// Optional third '*' field of the trader data.
	/// </summary>
	public string wanted = string.Empty;

	/// <summary>
	/// Starts at 30, while later resets are walkerOG plus 5..30, so the first wander waits on its
	/// own timer.
	/// </summary>
	private float walkerCooldown = 30f;

	private float walkerOG = 15f;

	public bool isWalker;

	public bool flipsHOstileOnPL;

	/// <summary>
	/// Set from a "hostile*pl=N" behaviour in property2; 99999 while unset.
	/// </summary>
	public int hostileTrigger = 99999;

	public bool pathsOnPL;

	/// <summary>
	/// Set from the "pl=N" part of a "path" behaviour; 99999 while unset.
	/// </summary>
	public int pathTrigger = 99999;

	public string idpath = string.Empty;

	/// <summary>
	/// One step of the drop-pod sequence per call, with alpha as the phase marker: 1 while the pod
	/// falls, 0.95 while it opens, 0.94 down to 0 while the NPC fades, and at or below 0 the pod
	/// closes, launches and flies off.
	/// </summary>
	public void useDropPod()
	{
		// The first call makes the pod one screen height above the NPC, one layer behind it, and
		// forces alpha to 1 to enter the falling phase.
		if (this.droppod == null)
		{
			this.droppod = new DropPod();
			this.droppod.y = this.y + Futile.screen.height;
			this.droppod.x = this.x;
			this.container.AddChild(this.droppod);
			this.droppod.sortZ = this.sortZ - 1f;
			this.alpha = 1f;
		}
		if (this.alpha == 1f)
		{
			this.droppod.drop();
			// Once the pod's box covers the NPC, the pod snaps onto it and the phase becomes
			// opening.
			if (this.droppod.boundingBox().Contains(this.GetPosition()))
			{
				this.alpha = 0.95f;
				this.droppod.y = this.y;
				this.droppod.x = this.x;
			}
		}
		else if (this.alpha == 0.95f)
		{
			this.droppod.open();
			if (this.droppod.opened)
			{
				this.alpha = 0.94f;
			}
		}
		else if (this.alpha <= 0.94f && (double)this.alpha > 0.0)
		{
			// At modspeed 1 this fades 0.05 per second, so going from 0.94 to 0 takes about 19
			// seconds.
			this.alpha -= 0.05f * SettingsManager.modspeed * Time.deltaTime;
		}
		else if ((double)this.alpha <= 0.0)
		{
			if (this.droppod.opened)
			{
				this.droppod.close();
			}
			else if ((double)this.alpha <= 0.0 && !this.droppod.opened && !this.droppod.enginesDeployed)
			{
				this.droppod.Launch();
			}
			else if ((double)this.alpha <= 0.0 && !this.droppod.opened && this.droppod.enginesDeployed)
			{
				this.droppod.droppodfly(this.y + Futile.screen.height);
				// When the pod is a full screen height above the NPC, the NPC is flagged for
				// deletion.
				if ((double)this.droppod.y > (double)this.y + (double)Futile.screen.height)
				{
					this.user = "delete";
				}
			}
		}
	}

	public void UpdateSelector()
	{
		if (this.selectSprite != null)
		{
			if (this.counter > 0 && !this.selectSprite.isVisible)
			{
				this.displaySelectorSprite();
			}
			if (this.counter <= 0 && this.isSelected)
			{
				this.hideSelectorSprite();
			}
			if (this.isSelected)
			{
				this.counter--;
			}
		}
	}

	/// <summary>
	/// Cooldown drops 0.1 per second at modspeed 1 and resets to 15 plus 5..30. The int roll is
	/// 0..99: 99 jumps, 98 plays the use animation, and anything else adds a short path step.
	/// </summary>
	public void walkerAI()
	{
		this.walkerCooldown -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
		if (this.walkerCooldown <= 0.0)
		{
			this.walkerCooldown = this.walkerOG + UnityEngine.Random.Range(5f, 30f);
			int roll = UnityEngine.Random.Range(0, 100);
			if (roll >= 99)
			{
				this.jump();
			}
			else if (roll == 98)
			{
				this.useAnim();
			}
			else if (roll <= 97)
			{
				UnityEngine.Vector2 position = this.GetPosition();
				// The int Range excludes its upper bound, so the step is -64..63 pixels
				// horizontally.
				position.x += (UnityEngine.Random.Range(-64, 64)
					);
				this.addPathPoint(position);
				this.needsPath = true;
			}
		}
	}

	/// <summary>
	/// Detaches the pod and its children; does nothing if no pod was ever made.
	/// </summary>
	public void clearDropPod()
	{
		if (this.droppod != null)
		{
			this.droppod.RemoveAllChildren();
			this.droppod.RemoveFromContainer();
		}
	}

	/// <summary>
	/// Builds a multi-part body for the race, then equips each armor piece whose string is neither
	/// empty nor "x". The helmet and legs draw at sortZ 3 with the chest at 4 above them, and the
	/// id gets a random 0..9999 suffix.
	/// </summary>
	public void generateSegmentedNPC(string racee, bool male, string colorr, string haircolorr, string helmett, string chestpeicee, string leggingss)
	{
		this.isSingleSprite = false;
		this.race = racee;
		if (male)
		{
			this.isMale = true;
		}
		else
		{
			this.isFemale = true;
		}
		this.hairColor = haircolorr;
		this.skinColor = colorr;
		CrewGenerator.createBody(this);
		if (helmett != string.Empty && helmett != "x")
		{
			this.headpeice = MasterItemGenerator.generateArmorByString(helmett, 0);
			CrewGenerator.generateSpecificHelmetToSpriteSegement(this.headpeice, this.race);
			this.AddChild(this.headpeice);
			this.hasheadpeice = true;
			this.headpeice.sortZ = 3f;
		}
		if (chestpeicee != string.Empty && chestpeicee != "x")
		{
			this.chestpeice = MasterItemGenerator.generateArmorByString(chestpeicee, 0);
			CrewGenerator.generateSpecificShirtToSpriteSegement(this.chestpeice, this.race);
			this.AddChild(this.chestpeice);
			this.hasChestpeice = true;
			this.chestpeice.sortZ = 4f;
		}
		if (leggingss != string.Empty && leggingss != "x")
		{
			this.leggings = MasterItemGenerator.generateArmorByString(leggingss, 0);
			CrewGenerator.generateSpecificLegsForSpriteSegment(this.leggings, this.race);
			this.leggings.sortZ = 3f;
			this.AddChild(this.leggings);
			this.hasLeggings = true;
		}
		this.id = this.id + "segmented" + UnityEngine.Random.Range(0, 10000);
	}

	public void setupWalker()
	{
		this.isWalker = true;
		this.runSpeed = 1f;
		this.setGraphics();
	}

	public void setSelectText(string str)
	{
		this.selectSprite.ShowRightClicks();
	}

	/// <summary>
	/// Configures the NPC from a map object. ob.name must contain at least one '*': field 1 picks
	/// the body as '='-separated values, and an optional field 2 of the form "wp=N" gives a gun.
	/// property1 is role*name*team=X or id=X*setting, and property2 holds role data or a behaviour.
	/// </summary>
	public void setupNPC(TMXobject ob, TMXMap map)
	{
		this.rank = 999;
		this.hoverInfo = string.Empty;
		// The int upper bound is exclusive, so the base HP is 15..29; later settings may override
		// it.
		this.SetHpOriginal(UnityEngine.Random.Range(15, 30));
		this.setHealth(this.GetHpOriginal());
		this.pauseNeeds = true;
		string[] nameFields = ob.name.Split(new char[]
		{
			'*'
		});
		string[] kindFields = nameFields[1].Split(new char[]
		{
			'='
		});
		PlayerGun playerGun = null;
		if (nameFields.Length >= 3)
		{
			string[] gunField = nameFields[2].Split(new char[]
			{
				'='
			});
			if (gunField[0] == "wp")
			{
				playerGun = MasterItemGenerator.generatePlayerGunByInt(gunField[1]);
			}
		}
		// Kind 0 keeps the inherited default body. Kind 2 generates a random crewman from template
		// field 1. Kind 3 is a single-sprite creature whose field 1 is the skin.
		if (kindFields[0] == "0")
		{
		}
		else if (kindFields[0] == "1")
		{
			bool male = false;
			// Kind 1 reads kindFields[2] as the sex. Segmented races also need fields 3..7 (skin,
			// hair, helmet, chest, legs).
			if (kindFields[2] == "male")
			{
				male = true;
			}
			// These four races use a single sprite with the race as its skin, so fields 3..7 are
			// not read for them.
			if (kindFields[1] == "suna" || kindFields[1] == "sholdro" || kindFields[1] == "robot" || kindFields[1] == "drone")
			{
				this.skinColor = kindFields[1];
				CrewGenerator.SingleSpriteBody(this);
				this.ClearIcon();
				this.addIcon(true);
				this.id = this.id + "singleSprite" + UnityEngine.Random.Range(0, 10000);
				this.setGraphics();
			}
			else
			{
				this.generateSegmentedNPC(kindFields[1], male, kindFields[3], kindFields[4], kindFields[5], kindFields[6], kindFields[7]);
			}
		}
		else if (kindFields[0] == "2")
		{
			CrewGenerator.genearteRandomCrewmenFromCrewmenObject(this, kindFields[1]);
		}
		else if (kindFields[0] == "3")
		{
			this.skinColor = kindFields[1];
			CrewGenerator.SingleSpriteBody(this);
			if (this.skinColor == "dog" || this.skinColor == "blackdog")
			{
				// Dogs get a fixed 50 HP in place of the random 15..29, and their sprite is
				// lowered by 8 pixels.
				this.SetHpOriginal(50f);
				this.setHealth(50f);
				this.singleSprite.y = this.singleSprite.y - 8f;
			}
			this.ClearIcon();
			this.addIcon(true);
			this.id = this.id + "singleSprite" + UnityEngine.Random.Range(0, 10000);
			this.setGraphics();
		}
		if (map != null)
		{
			this.x = ob.spot.x;
			// Converts the map's top-down y into this scene's bottom-up y; for example, spot.y 100
			// on a 640-high map becomes 540.
			this.y = ob.spot.y * -1f + map.mapHeight;
			this.desiredPosition.x = this.x;
			this.desiredPosition.y = this.y;
		}
		else
		{
			this.setTotallyAtPosition(UnityEngine.Vector2.zero);
		}
		if (ob.property1 != null && ob.property1 != string.Empty)
		{
			string[] roleFields = ob.property1.Split(new char[]
			{
				'*'
			});
			if (roleFields.Length > 1)
			{
				this.name = roleFields[1];
			}
			// Field 2 counts as a team only if it starts with "team" and is longer than four
			// characters. It must also contain '=', because element 1 of its split is read.
			if (roleFields.Length > 2 && roleFields[2].Length > 4 && roleFields[2][0] == 't'
			    && roleFields[2][1] == 'e'
			    && roleFields[2][2] == 'a'
			    && roleFields[2][3] == 'm')
			{
				this.attacksAllies = true;
				this.team = roleFields[2].Split(new char[]
				{
					'='
				})[1];
			}
			// The role setters run after the body is built because they test skinColor against
			// "blank" before showing the quest icon.
			if (roleFields[0] == "trader")
			{
				this.setAsTrader(ob.property2);
			}
			else if (roleFields[0] == "talker")
			{
				this.setAsTalker();
				// An optional fourth field sets either a "First Last" name, which must contain a
				// space, or a starting HP value.
				if (roleFields.Length > 3)
				{
					string[] talkerSetting = roleFields[3].Split(new char[]
					{
						'='
					});
					if (talkerSetting[0] == "name")
					{
						string[] fullName = talkerSetting[1].Split(new char[]
						{
							' '
						});
						this.firstName = fullName[0];
						this.lastName = fullName[1];
						UnityEngine.Debug.Log(this.firstName + " " + this.lastName);
					}
					else if (talkerSetting[0] == "hp")
					{
						this.SetHpOriginal(float.Parse(talkerSetting[1]));
						this.setHealth(this.GetHpOriginal());
					}
				}
			}
			else if (roleFields[0] == "walker")
			{
				this.setupWalker();
			}
			else if (roleFields[0] == "shipyard")
			{
				this.setAsShipyard(ob.property2);
			}
			else if (roleFields[0] == "agency")
			{
				this.setAsAgency(ob.property2);
			}
			// Field 2 is checked again for "id=X". Because this runs after the role setters, the
			// fixed id replaces their random suffixes. If StatsAndModiferManager already has that
			// id, the NPC is hidden and flagged for deletion.
			if (roleFields.Length > 2)
			{
				string[] idField = roleFields[2].Split(new char[]
				{
					'='
				});
				if (idField[0] == "id")
				{
					this.id = idField[1];
					this.unique = true;
					if (StatsAndModiferManager.hasID(this.id))
					{
						this.user = "delete";
						this.isVisible = false;
						UnityEngine.Debug.Log("already had it");
					}
				}
			}
		}
		// property2 also went whole to the trader, shipyard or agency setter above; here only its
		// first field is matched. For example, "path*id=A*pl=3" sets idpath to A and pathTrigger
		// to 3.
		if (ob.property2 != null && ob.property2 != string.Empty)
		{
			string[] behaviourFields = ob.property2.Split(new char[]
			{
				'*'
			});
			if (behaviourFields.Length > 0)
			{
				if (behaviourFields[0] == "hostile")
				{
					string[] hostileSetting = behaviourFields[1].Split(new char[]
					{
						'='
					});
					if (hostileSetting[0] == "pl")
					{
						this.flipsHOstileOnPL = true;
						this.hostileTrigger = int.Parse(hostileSetting[1]);
					}
				}
				else if (behaviourFields[0] == "path")
				{
					string[] pathIdSetting = behaviourFields[1].Split(new char[]
					{
						'='
					});
					string[] pathSetting = behaviourFields[2].Split(new char[]
					{
						'='
					});
					if (pathSetting[0] == "pl")
					{
						this.pathsOnPL = true;
						this.pathTrigger = int.Parse(pathSetting[1]);
					}
					if (pathIdSetting[0] == "id")
					{
						this.idpath = pathIdSetting[1];
					}
				}
				else if (behaviourFields[0] == "bg" && behaviourFields.Length > 1)
				{
					// A "bg" behaviour draws the named sprite behind the body at sortZ 0.
					FSprite fSprite = new FSprite(behaviourFields[1]);
					fSprite.MoveToBack();
					this.AddChild(fSprite);
					fSprite.sortZ = 0f;
				}
			}
		}
		if (playerGun != null)
		{
			this.swapGun(playerGun);
		}
		// The icon sits above the head at the left edge. For a 32x48 NPC with a 16-high icon, y =
		// 24 + 8 - 3 = 29 and x = -16.
		this.GetIcon().y = this.height / 2f + this.GetIcon().height / 2f - 3f;
		this.GetIcon().x = -(this.width / 2f);
		this.GetIcon().sortZ = 8f;
		this.halo = new Halo();
		this.halo.setBaseAlpha(0f);
		this.selectSprite.sortZ = this.GetIcon().sortZ + 1f;
		CRobject cRobject = new CRobject();
		// Agency is checked first and talk last because every role setter also sets isTalk;
		// testing isTalk first would give traders the talker overlay.
		if (this.isAgency)
		{
			cRobject.setSprite("aover");
			this.GetIcon().AddChild(cRobject);
		}
		else if (this.isShipyard)
		{
			cRobject.setSprite("sover");
			this.GetIcon().AddChild(cRobject);
		}
		else if (this.isTrader)
		{
			cRobject.setSprite("bover");
			this.GetIcon().AddChild(cRobject);
		}
		else if (this.isTalk)
		{
			cRobject.setSprite("tover");
			this.GetIcon().AddChild(cRobject);
		}
		if (this.healthbar != null)
		{
			this.healthbar.setBaseAlpha(0f);
		}
		// Replaces the 2.5 that setAsTrader set.
		if (this.isTrader)
		{
			this.sortZ = 2f;
		}
		// A chest piece that obscures the body hides every other part, whether the body is a
		// single sprite or segmented.
		if (this.chestpeice != null && this.chestpeice.obscuresBody)
		{
			if (this.singleSprite != null)
			{
				this.singleSprite.isVisible = false;
			}
			if (this.head != null)
			{
				this.torso.isVisible = false;
				this.legs.isVisible = false;
				this.head.isVisible = false;
			}
			if (this.leggings != null)
			{
				this.leggings.isVisible = false;
			}
			if (this.headpeice != null)
			{
				this.headpeice.isVisible = false;
			}
		}
		if (this.headpeice != null && this.headpeice.obscuresHair && this.hairOrAccessory != null)
		{
			this.hairOrAccessory.isVisible = false;
		}
	}

	/// <summary>
	/// Makes a dialogue NPC. Its id suffix is a random float from 0 to 1000.
	/// </summary>
	public void setAsTalker()
	{
		this.isTalk = true;
		this.giveSelectorText("Click");
		this.canInteract = true;
		this.canTalk = true;
		this.id = this.id + "talker" + UnityEngine.Random.Range(0f, 1000f);
		// A "blank" skin suppresses the quest icon; the same check appears in every role setter.
		if (this.skinColor != "blank")
		{
			this.questIcon();
			this.showIcon();
		}
	}

	/// <summary>
	/// tradeData is '*'-separated: a background sprite or "x", then the stock, then an optional
	/// wanted string. It needs at least two fields because field 1 is read unconditionally.
	/// </summary>
	public void setAsTrader(string tradeData)
	{
		this.isTalk = true;
		this.canInteract = true;
		this.isTrader = true;
		if (this.skinColor != "blank")
		{
			this.questIcon();
			this.showIcon();
		}
		this.giveSelectorText("Click");
		string[] tradeFields = tradeData.Split(new char[]
		{
			'*'
		});
		this.setupOutline();
		this.setOutlineColor(Color.blue);
		this.detailString = "A local trader. It's likely they have valuable goods!";
		this.stock = tradeFields[1];
		this.id = this.id + "trader" + UnityEngine.Random.Range(0f, 10000f);
		if (tradeFields.Length > 2)
		{
			this.wanted = tradeFields[2];
		}
		if (tradeFields[0] != string.Empty && tradeFields[0] != "x")
		{
			FSprite fSprite = new FSprite(tradeFields[0]);
			this.AddChild(fSprite);
			fSprite.sortZ = 0f;
		}
		this.sortZ = 2.5f;
	}

	/// <summary>
	/// Uses the same data layout as setAsTrader without the wanted field.
	/// </summary>
	public void setAsShipyard(string tradeData)
	{
		this.isTalk = true;
		this.canInteract = true;
		this.isShipyard = true;
		this.giveSelectorText("Click");
		string[] tradeFields = tradeData.Split(new char[]
		{
			'*'
		});
		if (tradeFields[0] != string.Empty && tradeFields[0] != "x")
		{
			FSprite fSprite = new FSprite(tradeFields[0]);
			this.AddChild(fSprite);
			fSprite.sortZ = 0f;
		}
		this.setupOutline();
		this.setOutlineColor(Color.blue);
		this.detailString = "Access to buy/sell ships!";
		this.stock = tradeFields[1];
		this.id = this.id + "shipyard" + UnityEngine.Random.Range(0f, 10000f);
		if (this.skinColor != "blank")
		{
			this.questIcon();
			this.showIcon();
		}
	}

	public void setAsAgency(string tradeData)
	{
		this.isTalk = true;
		this.canInteract = true;
		this.isAgency = true;
		this.giveSelectorText("Click");
		string[] tradeFields = tradeData.Split(new char[]
		{
			'*'
		});
		if (tradeFields[0] != string.Empty && tradeFields[0] != "x")
		{
			FSprite fSprite = new FSprite(tradeFields[0]);
			this.AddChild(fSprite);
			fSprite.sortZ = 0f;
		}
		this.setupOutline();
		this.setOutlineColor(Color.blue);
		this.detailString = "Access to buy/sell ships!";
		this.stock = tradeFields[1];
		this.id = this.id + "agency" + UnityEngine.Random.Range(0f, 10000f);
		string[] stockEntries = this.stock.Split(new char[]
		{
			'='
		});
		string keptStock = string.Empty;
		// Each entry is kept when the roll is 51..99, a 49 in 100 chance. Kept entries are
		// rejoined with a trailing '=', so keeping a and c from "a=b=c" gives "a=c=", whose split
		// ends in an empty entry.
		for (int i = 0; i < stockEntries.Length; i++)
		{
			string entry = stockEntries[i];
			int roll = UnityEngine.Random.Range(0, 100);
			if (roll > 50)
			{
				keptStock = keptStock + entry + "=";
			}
		}
		this.stock = keptStock;
		if (this.skinColor != "blank")
		{
			this.questIcon();
			this.showIcon();
		}
	}

	/// <summary>
	/// Replaces the stock wholesale; it must use the same '='-separated form that the getters
	/// split.
	/// </summary>
	public void adjustStock(string str)
	{
		this.stock = str;
	}

	/// <summary>
	/// Builds a new hire for every entry, including a trailing empty one, and drops any entry the
	/// generator returns null for. Each call creates new objects.
	/// </summary>
	public List<Crewmen> getCrewmen()
	{
		string[] stockEntries = this.stock.Split(new char[]
		{
			'='
		});
		List<Crewmen> list = new List<Crewmen>();
		for (int i = 0; i < stockEntries.Length; i++)
		{
			string str = stockEntries[i];
			Crewmen item = CrewGenerator.createRandomHireableCrewmen(str);
			if (item != null)
			{
				list.Add(item);
			}
		}
		UnityEngine.Debug.Log(list.Count);
		return list;
	}

	/// <summary>
	/// Builds a new ship per stock entry on every call and skips entries the generator returns null
	/// for.
	/// </summary>
	public List<Ship> getShips()
	{
		string[] stockEntries = this.stock.Split(new char[]
		{
			'='
		});
		List<Ship> list = new List<Ship>();
		for (int i = 0; i < stockEntries.Length; i++)
		{
			string str = stockEntries[i];
			Ship item = ShipGenerator.generateShipByString(str);
			if (item != null)
			{
				list.Add(item);
			}
		}
		return list;
	}

	/// <summary>
	/// Skips empty or single-space entries, and any generated item whose saveName is missing or
	/// blank.
	/// </summary>
	public List<CRInventoryItem> getStock()
	{
		string[] stockEntries = this.stock.Split(new char[]
		{
			'='
		});
		List<CRInventoryItem> list = new List<CRInventoryItem>();
		for (int i = 0; i < stockEntries.Length; i++)
		{
			string str = stockEntries[i];
			if (str != null && str != string.Empty && str != " ")
			{
				CRInventoryItem cRInventoryItem = MasterItemGenerator.GenerateInventoryItemByString(str);
				if (cRInventoryItem != null && cRInventoryItem.saveName != null
				    && cRInventoryItem.saveName != string.Empty && cRInventoryItem.saveName != " ")
				{
					list.Add(cRInventoryItem);
				}
			}
		}
		return list;
	}
}
