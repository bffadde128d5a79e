/*
 * Runs a single shared trade window. In it the player buys goods, ships or crew from one trader
 * and sells cargo or ships back, and every listing is a scrollable row of BuySellobject children.
 * A display overload tears down any earlier window, builds a fresh one, fills the station list for
 * its kind of stock, and shows the trader's dialogue from an XML file. hide writes the unsold
 * listings back into the trader's stock. Each frame tradeUpdates must run, and it drives hover
 * colours, arrow states, the yes/no prompt and click routing into the buy and sell handlers. The
 * selected row lives in itemToWorkWith, where 999 means nothing is selected, and static flags let
 * other screens ask for the sell list to be rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Linq;
using UnityEngine;
using GA;

public class PUtrade : CRobject
{
	
	private CRTextBox	textBox;
	/// <summary>
	/// When true, the next click handled by checkForClick is swallowed instead of clearing the
	/// selection, so a row stays selected after a purchase or a partial stack sale.
	/// </summary>
	public bool 		dontDeclick;
	/// <summary>
	/// Chooses which list is shown and acted on: station listings when true, the player's own cargo
	/// or fleet when false. A freshly built window starts on the buy view.
	/// </summary>
	private bool		isShowingBuy = true;
	private static PUtrade	instance;
	/// <summary>
	/// Static copies of the background sprite's size, taken in the constructor.
	/// </summary>
	public static float hheight;
	public static float wwidth;
	private float modwidth;
	/// <summary>
	/// Scroll page size. Rows from selectedIndex up to selectedIndex plus this value are made
	/// visible, and the down arrow is disabled once selectedIndex plus this value reaches the list
	/// count.
	/// </summary>
	private int			maxSelect = 10;
	/// <summary>
	/// Save names the current trader pays extra for, filled from the '='-separated wanted string in
	/// the item display overload.
	/// </summary>
	private List<string> itemsWanted;
	/// <summary>
	/// Rows for what the trader offers. While on the buy view, itemToWorkWith indexes into this
	/// list.
	/// </summary>
	private List<BuySellobject> 	stationsItems;
	/// <summary>
	/// Rows for what the player can sell, rebuilt by populateShipSellList from cargo or from the
	/// fleet depending on isItems and isShip.
	/// </summary>
	private List<BuySellobject>		shipsSellObjects;
	/// <summary>
	/// Set after an item purchase so the next update rebuilds the sell list with the new cargo.
	/// </summary>
	private static bool pleasePopulateShipSellList = false;
	
	public static bool pleaseGetShipsItems = false;
	
	public static List<string>	itemsBought;
	/// <summary>
	/// Index of the selected row in the list for the current view. 999 marks no selection, and the
	/// handlers test for it before indexing.
	/// </summary>
	private int					itemToWorkWith = 999;
	private int					prevToWorkWith = 999;
	/// <summary>
	/// Scroll offset, the index of the first visible row. moveItemList clamps it so the last page
	/// stays full.
	/// </summary>
	private int					selectedIndex;
	private UIArrow				upArrow;
	private UIArrow				downArrow;
	private CRobject			buyOrSellBTN;
	private CRobject			selAllbtn;

	private FAtlasElement		buyElement;
	private FAtlasElement		sellElement;

	public static bool 			soldAnItem = false;
	private List<FSprite>		inventoryImages;
	private FLabel				forsale;
	private FLabel				inventory;
	private FLabel				repairs;
	/// <summary>
	/// Set by the sell-all button and cleared by the normal buy/sell button, so HandleSellSignal
	/// knows whether to sell one unit or the whole stack.
	/// </summary>
	private bool				sellAll;
	/// <summary>
	/// Local point where the preview image, the static overlay and crew previews are placed.
	/// </summary>
	private Vector2				imagePoint;
	private FLabel				wantedOrNo;

	public static bool pleaseRefresh = false;
	/// <summary>
	/// Holds the trader being dealt with at index 0. Each display clears it and adds one NPC.
	/// </summary>
	public static List<NPC>	npc;
	
	private FLabel				dylabel;
	/// <summary>
	/// Last money value written to dylabel, so the label text is rebuilt only when the amount
	/// changes.
	/// </summary>
	private int					prevDy;
	
	/// <summary>
	/// Mode flags set by whichever populate method display calls. populateShipSellList reads
	/// isItems and isShip to decide what the player may sell.
	/// </summary>
	public bool					isShip;
	public bool					isItems;
	public bool					isHIres;

	public string				currentRacial = "human";
	
	/// <summary>
	/// Overlay drawn over the preview. Its alpha is reset to 1 when a row is selected and fades out
	/// in update.
	/// </summary>
	private CRobject staticEffect;
	
	public PUtrade ()
	{
		// Replaces the static trader list and registers this object as the singleton before any
		// child layout.
		npc = new List<NPC>();
		instance = this;
		itemsWanted = new List<string>();
		// Planet and station screens use different background sprites, and every later position is
		// computed from the chosen sprite's width and height.
		if(CrewmenManager.onPlanet)
		{
			setSprite("platbuyscreen");
		}
		else
		{
			setSprite("buyscreen");
		}
		
		hheight 	= height;
		wwidth 		= width;
		isVisible 	= false;
		inventoryImages = new List<FSprite>();	
		
		itemsBought = new List<string>();

		upArrow = new UIArrow();
		upArrow.setSprite ("upGS");
		upArrow.y = (upArrow.height/2.0f) + 8;
		upArrow.x = width/2.0f - 20.0f;
		AddChild(upArrow);
		upArrow.sortZ = 2.0f;
		downArrow = new UIArrow();
		downArrow.setSprite ("downGS");
		downArrow.y = upArrow.y - height/2.0f + (upArrow.height*2) + 2.0f; 
		downArrow.x = upArrow.x;
		AddChild(downArrow);
		downArrow.sortZ = 2.0f;
		
		buyOrSellBTN = new CRobject();
		buyOrSellBTN.setSprite ("buyBTN");
		//we want both the buy symbol and the sell symbols to be availabel so we'll grab their elements
		buyElement = Futile.atlasManager.GetElementWithName ("buyBTN");
		sellElement = Futile.atlasManager.GetElementWithName ("sellBTN");
		
		buyOrSellBTN.x = width/2.0f - 47.0f;
		buyOrSellBTN.y = 5;
		AddChild(buyOrSellBTN);
		// The buy/sell button appears only once a row is selected. Its image is swapped between
		// buyElement and sellElement when the view changes.
		buyOrSellBTN.isVisible = false;
		
		selAllbtn = new CRobject();
		selAllbtn.setSprite ("sellallBTN");
		AddChild (selAllbtn);
		// Sell-all sits 3 units below the buy/sell button and is shown only for item stacks larger
		// than one while selling.
		selAllbtn.y = buyOrSellBTN.y - 3 - buyOrSellBTN.height;
		selAllbtn.isVisible = false;
		selAllbtn.x = buyOrSellBTN.x;
		
		// Preview anchor 63.5 units in from the left edge and 46.5 down from the top, shared by
		// item images, crew previews and the static effect.
		imagePoint = new Vector2 (-width/2.0f + 63.5f,height/2.0f - 46.5f);
		
		wantedOrNo = new FLabel("emulogic","");
		wantedOrNo.scale = 0.5f;
		wantedOrNo.y = imagePoint.y - 25;
		wantedOrNo.x = width/2.0f - 48.0f;
		AddChild(wantedOrNo);
		
		textBox = new CRTextBox(1, 6, 30, 0.3f, FLabelAlignment.Left,false);
		textBox.middle = -30.0f;
		textBox.top = height/2.0f - 11.0f;
		AddChild(textBox);
		textBox.x --;
		
		dylabel = new FLabel("emulogic","DY: $0");
		dylabel.scale = 0.5f;
		dylabel.alignment = FLabelAlignment.Left;
		dylabel.x = textBox.middle;
		dylabel.y = wantedOrNo.y - 5.0f;
		AddChild(dylabel);
		
		forsale = new FLabel("emulogic", "For Sale");
		forsale.scale = 0.5f;
		forsale.x = -(width/2.0f) + 55.0f;
		forsale.color = HexToColor (DBdarkgrey());
		forsale.y = -(height/2.0f) + 8.0f;
		AddChild(forsale);
		
		inventory = new FLabel("emulogic", "Inventory");
		inventory.scale = 0.5f;
		inventory.color = HexToColor (DBdarkgrey());
		inventory.y = forsale.y;
		inventory.x = forsale.x + 94;
		AddChild(inventory);
		
		repairs = new FLabel("emulogic", "Repair");
		repairs.scale = 0.5f;
		repairs.color = HexToColor (DBdarkgrey());
		repairs.y = forsale.y;
		repairs.x = inventory.x + 94;
		AddChild(repairs);
		
		BackButton back = new BackButton();
		back.x = width/2.0f + back.width/2.0f;
		back.y = -(height/2.0f) + (back.height/2.0f);
		AddChild(back);
		
		// modwidth stays zero in this class, so display places the window at v.x + mod.
		modwidth = 0.0f;
		
		staticEffect = new CRobject();
		staticEffect.setSprite("trade_static");
		staticEffect.SetPosition(imagePoint);
		AddChild(staticEffect);
	}
	
	public static CRobject getInstance ()
	{
		return instance;
	}
	
	public static void display(FContainer c, Vector2 v, List<CRInventoryItem> items, NPC traders, float mod)
	{
		// The static list may be null if no window was built yet. It is cleared so npc[0] is
		// always this call's trader.
		if(npc == null)
		{
			npc = new List<NPC>();
		}
		npc.Clear();
		
		// Any previous window is stripped and detached before a fresh instance replaces it, so
		// each display starts on the buy view with no selection.
		if(instance == null)
		{
			instance = new PUtrade();
		}
		else
		{
			instance.RemoveAllChildren();
			instance.RemoveFromContainer();
			instance = null;
			instance = new PUtrade();	
		}
		
		
		npc.Add(traders);
		instance.clearBuySellList();
		instance.clearCurrentLabels();
		
		c.AddChild(instance);
		instance.x = v.x + mod - instance.modwidth;
		instance.y = v.y;
		instance.sortZ = 100.0f;
		instance.isVisible = true;
		// populateStationItems must run first because it sets isItems, which populateShipSellList
		// reads to build the sell list from cargo.
		instance.populateStationItems(items);
		instance.populateShipSellList();
		// A single empty line clears the text box.
		List<string> strang = new List<string>() {""};
		instance.newMessage(strang);
		
		// With XmlResolver null the loader does not fetch external resources named in the file.
		// The dialogue node is found by matching the trader's name against the id attribute, and
		// no alert is shown when nothing matches.
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		xmlDoc.Load("Assets/Resources/Levels/npcdialogue.xml");
		XmlElement root = xmlDoc.DocumentElement;
		string direction = "//NPCS/traders/dialogue[@id='" + traders.name + "']";
		XmlNode paragraph = root.SelectSingleNode(direction);
		if(paragraph != null)
		{
			if(paragraph.InnerText != null)
			{
				List<string> datastr = new List<string>();
				datastr.Add(paragraph.InnerText);
				TextAlertManager.newSSDetailsAlert(datastr);
			}
		}
		
		// The wanted string is split on '=', so "=a=b" yields "", "a" and "b". All pieces are
		// stored, but only entries equal to an item's save name affect prices.
		if(traders.wanted != "")
		{
			string[] parts = traders.wanted.Split('=');
			foreach(string s in parts)
			{
				instance.itemsWanted.Add(s);
			}	
		}
		
	}
	public static void display(FContainer c, Vector2 v, List<Crewmen> items, NPC traders, float mod)
	{
		if(npc == null)
		{
			npc = new List<NPC>();
		}
		npc.Clear();
		
		if(instance == null)
		{
			instance = new PUtrade();
		}
		else
		{
			instance.RemoveAllChildren();
			instance.RemoveFromContainer();
			instance = null;
			instance = new PUtrade();	
		}
		
		
		npc.Add(traders);
		instance.clearBuySellList();
		instance.clearCurrentLabels();
		
		c.AddChild(instance);
		instance.x = v.x + mod - instance.modwidth;
		instance.y = v.y;
		instance.sortZ = 100.0f;
		instance.isVisible = true;
		// The sell list is not built here. showItemsToSell builds it on demand when the player
		// opens the other tab. Unlike the item overload, this one does not read a wanted list.
		pleaseGetShipsItems = true;
		instance.populateStationscrew(items);
		List<string> strang = new List<string>() {""};
		instance.newMessage(strang);
		
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		xmlDoc.Load("Assets/Resources/Levels/npcdialogue.xml");
		XmlElement root = xmlDoc.DocumentElement;
		string direction = "//NPCS/traders/dialogue[@id='" + traders.name + "']";
		XmlNode paragraph = root.SelectSingleNode(direction);
		if(paragraph != null)
		{
			List<string> datastr = new List<string>();
			datastr.Add(paragraph.InnerText);
			TextAlertManager.newSSDetailsAlert(datastr);
		}
	}
	
	public static void display(FContainer c, Vector2 v, List<Ship> items, NPC traders, float mod)
	{
		if(npc == null)
		{
			npc = new List<NPC>();
		}
		npc.Clear();
		
		if(instance == null)
		{
			instance = new PUtrade();
		}
		else
		{
			instance.RemoveAllChildren();
			instance.RemoveFromContainer();
			instance = null;
			instance = new PUtrade();	
		}		
		
		npc.Add(traders);
		instance.clearBuySellList();
		instance.clearCurrentLabels();
		
		c.AddChild(instance);
		instance.x = v.x + mod - instance.modwidth;
		instance.y = v.y;
		instance.sortZ = 100.0f;
		instance.isVisible = true;
		pleaseGetShipsItems = true;
		// populateStationsShips sets isShip, so a later populateShipSellList lists the player's
		// fleet.
		instance.populateStationsShips(items);
		List<string> strang = new List<string>() {""};
		instance.newMessage(strang);
		
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		xmlDoc.Load("Assets/Resources/Levels/npcdialogue.xml");
		XmlElement root = xmlDoc.DocumentElement;
		string direction = "//NPCS/traders/dialogue[@id='" + traders.name + "']";
		XmlNode paragraph = root.SelectSingleNode(direction);
		if(paragraph != null)
		{
			List<string> datastr = new List<string>();
			datastr.Add(paragraph.InnerText);
			TextAlertManager.newSSDetailsAlert(datastr);
		}
	}
	
	public List<BuySellobject> getItems()
	{
		return this.stationsItems;
	}
	
	public static void hide()
	{
		if(active ())
		{
			// Remaining listings are joined as "=name" pieces: items a and b give "=a=b", the
			// separator display splits on, and crew contribute their race.
			string items = "";
			foreach(BuySellobject bso in instance.getItems())
			{
				if(bso.getItem() != null)
				{
					items += "=" + bso.getItem().saveName;
					
				}
				else if(bso.getShip() != null)
				{
					items += "=" + bso.getShip().shipSaveName;
				}
				else if(bso.getCrewman() != null)
				{
					items += "=" + bso.getCrewman().race;
				}
			}
			
			npc[0].adjustStock(items);
			
			// The trader's itemToUse is looked up as a crewman id. If one is found, both that
			// crewman and the trader have their using state cleared.
			Crewmen c = CrewmenManager.getCrewmanById (npc[0].itemToUse);
			if(c != null)
			{
				c.clearUsing();
				npc[0].clearUsing();
			}
			
			npc.Clear();
			
			// The instance is detached and hidden but kept, so active() reports false until the
			// next display.
			instance.RemoveFromContainer();
			instance.isVisible = false;
		}
	}
	
	public static bool active ()
	{
		if(instance != null)
		{
			return instance.isVisible;
		}
		return false;
	}
	
	public static void deallocc()
	{
		// Drops the singleton entirely. tradeUpdates dereferences instance, so it must not run
		// again until display builds a new window.
		instance.RemoveAllChildren ();
		instance.RemoveFromContainer();
		instance = null;
	}
	
	//   U P D A T E    F U N C T I O N
	//----------------------------------
	#region Handle Signal Functions
	
	void HandleBuySignalRelease ()
	{
		// Switches to the station list only when the sell view is showing, and hides the button
		// for the now-stale selection.
		if(!isShowingBuy)
		{
			showItemsTobuy();	
			buyOrSellBTN.isVisible = false;
		}
	}
	
	void HandleSellSignalRelease ()
	{
		// The sell list is rebuilt before being shown so it reflects cargo or fleet changes since
		// it was last built.
		if(isShowingBuy)
		{
			populateShipSellList();
			showItemsToSell();
			buyOrSellBTN.isVisible = false;
		}
	}
	
	void handleBuyOrSellClick()
	{
		// Nothing happens while no row is selected.
		if(itemToWorkWith != 999)
		{
			if(isShowingBuy)
			{
				HandleBuySignal();
			}
			else 
			{
				if(shipsSellObjects[itemToWorkWith].getShip() != null)
				{
					//then we're going to scan all our items and find the one with the highest cargopod index
					//if that cargo pod number is the same size as the number of ships we're trying to sell
					//we take if it's more than one away make sure they're aware of what's going to happen to thier item
					//and if not we understand that they're not selling that last pod and eveyrthing is fine
					int cp = 0;
					foreach(CRInventoryItem i in IUI.getallitems())
					{
						if(i.cargoPodIndex > cp)
						{
							cp = i.cargoPodIndex;
						}
					}
					// Prompts when the highest cargo pod index in use is at least 2 and no greater
					// than the fleet size: pod 3 with 4 ships gives 3 - 4 = -1, so confirmation is
					// asked. Pods 0 and 1 never prompt.
					if(cp - ShipManager.getAllShips().Count <= 0 && cp != 0 && cp != 1)
					{
						UnityEngine.Debug.Log(cp + " - " + ShipManager.getAllShips().Count + " = " + (cp - ShipManager.getAllShips().Count));
						YesNoPrompt.show(this);
						YesNoPrompt.newMessages("There are still items active in cargopod number " + (cp + 1) +" and you will lose them. Continue anyways?");
						// dontDeclick keeps the row selected while the prompt is open, and update
						// calls HandleSellSignal if the answer is yes.
						dontDeclick = true;
						return;
					}
				}
				
				HandleSellSignal();
				// After a completed sale the selection and preview are cleared. A partial stack
				// sale leaves dontDeclick set, so the row stays selected.
				if(!dontDeclick)
				{
					itemToWorkWith = 999;
					populateOrHideItemImage();
				}
			}
		}
	}
	
	void HandleSellSignal ()
	{		
		if(!isShowingBuy)
		{
			string sound = "MoneyCollect_0";
			// Range(0,4) yields 0 to 3 and is clamped to 1 to 3, so suffix 1 comes up half the
			// time and 2 or 3 a quarter each.
			int test = UnityEngine.Random.Range(0,4);
			if(test < 1) {test = 1;}
			else if(test > 3) {test = 3;}
			sound += test;

			CRSoundManager.playSoundEffect(sound);
			BuySellobject bso = shipsSellObjects[itemToWorkWith];
			int multsale		= 0;
			// The ship at index 0 is the landed ship and is refused before any state changes,
			// though the sound has already played.
			if(bso.getShip() != null && bso.getShip() == ShipManager.getShipByIndex(0))
			{
				List<string> remind = new List<string>() {"You can't sell the ship you landed in"};
				newMessage(remind);
				return;	
			}
			// The overstock percentage is 5 for each other station listing with the same save
			// name.
			int demandPercent = 0;
			if(bso != null)
			{		
				if(bso.getItem() != null)
				{
					float demand = getPercentDemandDiscount(shipsSellObjects[itemToWorkWith]);
					if(demand > 0)
					{
						demandPercent = (int)demand;
					}
					
					// A last unit removes the item from cargo. Otherwise a single sale takes one
					// from the stack and keeps the row selected.
					if(bso.getItem().numberInStack <= 1)
					{
						PUIcargo.removeItemFromInventorySTATIC(bso.getItem());
						dontDeclick = false;
					}
					else
					{	
						dontDeclick = true;
						
						if(!sellAll)
						{
							bso.getItem().updateStacks(-1);
							bso.updateLabelWithNewStack();
						}
						else
						{
							// Sell-all prices each unit separately, sums the prices into multsale,
							// then removes the item from cargo.
							int numberInStak = bso.getItem().numberInStack;
							for(int i = 0; i < numberInStak; i++)
							{
								multsale += bso.getSellPrice(1,getItemWantedprecent(bso));
								bso.getItem().updateStacks(-1);
							}
							
							bso.getItem().updateStacks(-1);
							bso.updateLabelWithNewStack();
							
							PUIcargo.removeItemFromInventorySTATIC(bso.getItem());
							dontDeclick = false;
						}
					}
				}
				else if(bso.getShip() != null)
				{
					
					// A sold ship leaves the fleet and is kept in boughtShips under the save name
					// "delete", which populateShipSellList skips. The first loop drops any earlier
					// entry for it so it is held once.
					foreach(Ship s in ShipManager.boughtShips)
					{
						if(s == bso.getShip())
						{
							ShipManager.boughtShips.Remove (bso.getShip());
							break;
						}
					}
					ShipManager.removeShip(bso.getShip());
					ShipManager.boughtShips.Add(bso.getShip());
					bso.getShip().shipSaveName = "delete";
					dontDeclick = false;
				}
				soldAnItem = true;
				// The base pay is one unit's sell price with the wanted bonus, replaced by
				// multsale after a sell-all. The overstock penalty is floored: 200 at 10 percent
				// loses 20 and pays 180.
				int extraDo = bso.getSellPrice(1,getItemWantedprecent (bso));
				if(multsale != 0 )
				{
					extraDo = multsale;
				}
				if(demandPercent > 0)
				{
					int penalty = (int)Mathf.Floor(extraDo * (0.01f * demandPercent));
					extraDo -= penalty;
				}
				StatsAndModiferManager.addDy (extraDo);
				TextFX label = new TextFX ("+$" + extraDo, dylabel.GetPosition(), Color.green);
				label.SetPosition(dylabel.GetPosition());
				label.x += 10;
				AddChild(label);
				SpecialFX.runTextEffect(label);
				
				// While this flag is raised, update leaves pleaseRefresh pending.
				pleaseGetShipsItems = true;
				
				// After a full sale the sell list is rebuilt so row indices match the changed
				// cargo or fleet.
				if(!dontDeclick)
				{
					itemToWorkWith = 999;
					populateShipSellList();
				}
			}
		}
	}
	
	void HandleBuySignal ()
	{
		// With fewer than 10 cargo items, an item purchase goes straight to the price check. At 10
		// or more, it is allowed only if a stack with the same save name is below half its
		// maximum.
		BuySellobject bso = stationsItems[itemToWorkWith];
		if(bso.getItem() != null && isShowingBuy && PUIcargo.getAllItems().Count < 10)
		{
		}
		else if(bso.getItem() != null && PUIcargo.getAllItems().Count >= 10)
		{
			bool stackThere = false;
			foreach(CRInventoryItem itemOwned in PUIcargo.getAllItems())
			{
				if(itemOwned.saveName == bso.getItem().saveName)
				{
					if(itemOwned.numberInStack < itemOwned.maxStack/2)
					{
						stackThere = true;
						UnityEngine.Debug.Log ("it's ok");
						break;
					}
				}
			}
			
			if(!stackThere)
			{
				List<string> f = new List<string>() {"Inventory full"};
				newMessage(f);
				return;
			}
		}
		else if(bso.getShip() != null && ShipManager.getAllShips().Count >= 5)
		{
			List<string> f = new List<string>() {"Your fleet is full"};
			newMessage(f);
			return;
		}
		
		// If the cost exceeds the player's money, nothing happens and no message is shown.
		if(bso != null && bso.cost() <= StatsAndModiferManager.getDY())
		{
			CRSoundManager.playSoundEffect ("buy");
			// dontDeclick keeps the row selected so the player can buy again with one more click.
			dontDeclick = true;
			prevToWorkWith = itemToWorkWith;
			if(bso.getItem() != null)
			{
                GA.API.Design.NewEvent("bought item " + bso.getItem().saveName, 1f);
				if(bso.getItem().isEquipment())
				{
					//then we should see if our crew will use this item
					int a = UnityEngine.Random.Range (0,10000);
					// Range(0,10000) gives 10000 values, so about one equipment purchase in 10000
					// adds the trait to a randomly chosen crewman.
					if(a == 550)
					{
						a = UnityEngine.Random.Range(0,CrewmenManager.getAllCrewmen().Count);
						Crewmen c = CrewmenManager.getCrewmanByIndex(a);
						if(c != null)
						{
							c.addTrait(new Trait_gunrunner());
						}
					}
				}
				
				pleasePopulateShipSellList = true;
				PlanetUI.addItemToInventory (bso.getItem());
				SteamConnector.SetAchievements("achievement_09");
				// The listing is refilled with a freshly generated item of the same save name, so
				// item and ship stock never runs out. The alert then names that fresh item.
				bso.resetItem(MasterItemGenerator.GenerateInventoryItemByString(bso.getItem().saveName));
				TextAlertManager.newHUDdetailstring(bso.getItem().itemName + " added to mission cargo");
				
			}
			else if(bso.getShip() != null)
			{
				ShipManager.boughtShips.Add(bso.getShip());
				bso.resetShip(ShipGenerator.generateShipByString(bso.getShip().shipSaveName));
				TextAlertManager.newHUDdetailstring (bso.getShip().shipName + " has been added to our fleet");
				SteamConnector.SetAchievements("achievement_10");
			}
			else if(bso.getCrewman() != null)
			{
                GA.API.Design.NewEvent("hired " + bso.getCrewman().race, 1f);
				// The hired crewman is placed at the trader's position in the trader's container.
				// Its listing is removed, so the selection is cleared and dontDeclick reset
				// because row indices have shifted.
				bso.getCrewman().setTotallyAtPosition(npc[0].GetPosition());
				npc[0].container.AddChild(bso.getCrewman());
				CrewmenManager.addCrewToHire(bso.getCrewman());
				
				string showname = bso.getCrewman().firstName;
				if(bso.getCrewman().lastName != "" && bso.getCrewman().lastName != " ")
				{
					showname += " " + bso.getCrewman().lastName;
				}
				TextAlertManager.newHUDdetailstring("Hired " + showname + ".");
				stationsItems.RemoveAt (this.itemToWorkWith);
				bso.RemoveFromContainer();
				this.itemToWorkWith = 999;
				this.buyOrSellBTN.isVisible = false;
				dontDeclick = false;
			}
			
			// The price is read from bso after the listing was reset or removed.
			int price = bso.cost();
			StatsAndModiferManager.removeDY(price);
			
			TextFX label = new TextFX ("-$" + price, dylabel.GetPosition(), Color.red);
			label.SetPosition(dylabel.GetPosition());
			label.x += 10;
			AddChild(label);
			SpecialFX.runTextEffect(label);
		}
	}
	
	private float getItemWantedprecent(BuySellobject item)
	{
		// Returns the listing's full cost as a bonus when its item's save name is wanted, else 0.
		// Ships and crew always get 0. The value feeds getSellPrice and the "In demand!" label.
		foreach(string s in itemsWanted)
		{
			if(item.getItem() != null && item.getItem().saveName == s)
			{
				int i = item.cost();			
				return i;
			}
		}
		return 0;
	}
	
	private float getPercentDemandDiscount (BuySellobject item)
	{
		// Counts 5 for each other station listing with the same save name, so three identical
		// listings give 10 for any one of them. Non-item rows return 0.
		int demand = 0;
		if(item.getItem() == null){return 0;}
		for(int i = 0; i < stationsItems.Count; i++)
		{
			if(item != stationsItems[i])	
			{
				if(stationsItems[i].getItem().saveName == item.getItem().saveName)
				{
					demand += 5;
				}
			}
		}
		return demand;
	}
	#endregion



	public static void tradeUpdates()
	{
		// Per-frame entry point; instance must exist.
		instance.update ();
	}

	Rect getRectForLabel (FLabel l)
	{
		// Approximates a label's hit box as 5 units per character and 5 high, centred on the
		// label. "Inventory" gives 45 wide starting 22 left of x, and empty text gives a
		// zero-width box containing no point.
		Rect box = new Rect (l.x - (l.text.Length * 5 /2),l.y - 2.5f,l.text.Length * 5,5); 
		return box;
	}
	
	private void HandleHover ()
	{
	//plays the hover sound when a label changes color on mouseover
		if(forsale.isVisible && getRectForLabel(forsale).Contains(base.GetLocalMousePosition()))
		{
			if(forsale.color != HexToColor(DBlime()))	
			{
				CRSoundManager.playSoundEffect("hoveroption");
				forsale.color = HexToColor (DBlime());
			}
		}
		else if(!isShowingBuy)
		{
			// Away from the pointer, the tab for the open view stays lime and the other turns dark
			// grey, so tab colour also shows which list is open.
			if(forsale.color != HexToColor(DBdarkgrey()))
			{
				CRSoundManager.playSoundEffect("hoveroption");
				forsale.color = HexToColor(DBdarkgrey());
			}
		}else if(isShowingBuy)
		{
			if(forsale.color != HexToColor(DBlime()))
			{
				forsale.color = HexToColor(DBlime());
				CRSoundManager.playSoundEffect("hoveroption");
			}
		}
		
		if(inventory.isVisible && getRectForLabel(inventory).Contains(base.GetLocalMousePosition()))
		{
			if(inventory.color != HexToColor(DBlime()))	
			{
				CRSoundManager.playSoundEffect("hoveroption");
				inventory.color = HexToColor(DBlime());
			}
		}
		else if(isShowingBuy)
		{
			if(inventory.color != HexToColor(DBdarkgrey()))
			{
				CRSoundManager.playSoundEffect("hoveroption");
				inventory.color = HexToColor(DBdarkgrey());
			}
		}
		else if(!isShowingBuy)
		{
			if(inventory.color != HexToColor(DBlime()))
			{
				inventory.color = HexToColor(DBlime());
				CRSoundManager.playSoundEffect("hoveroption");
			}
		}
		if(repairs.isVisible && getRectForLabel(repairs).Contains(base.GetLocalMousePosition()))
		{
			if(repairs.color != HexToColor(DBlime()))	
			{
				CRSoundManager.playSoundEffect("hoveroption");
				repairs.color = HexToColor(DBlime());
			}
		}
		else if(repairs.color != HexToColor(DBdarkgrey()))
		{
				// The repair tab is lime only under the pointer and has no active state.
				CRSoundManager.playSoundEffect("hoveroption");
				repairs.color = HexToColor(DBdarkgrey());
		}
		
		if(isShowingBuy)
		{
			// Only rows of the list on view check their own hover.
			foreach(BuySellobject bso in stationsItems)
			{
				bso.CheckHover();
			}
		}
		else
		{
			foreach(BuySellobject bso in shipsSellObjects)
			{
				bso.CheckHover();
			}
		}
		
		if(buyOrSellBTN.isVisible)
		{
			// The hover sound plays only on the change to lime. Moving off resets the button to
			// white silently.
			if(buyOrSellBTN.boundingBox().Contains(GetLocalMousePosition()) && buyOrSellBTN.currentColor() != HexToColor(DBlime()) )
			{
				buyOrSellBTN.setColor(HexToColor(DBlime()));
				CRSoundManager.playSoundEffect("hoveroption");
			}
			else if(buyOrSellBTN.isVisible && buyOrSellBTN.currentColor() != Color.white)
			{
				if(!buyOrSellBTN.boundingBox().Contains(GetLocalMousePosition()))
				{
					buyOrSellBTN.setColor(Color.white);
				}
			}
		}
		
		if(selAllbtn.isVisible)
		{
			if(selAllbtn.boundingBox().Contains(GetLocalMousePosition()) && selAllbtn.currentColor() != HexToColor(DBlime()) )
			{
				selAllbtn.setColor(HexToColor(DBlime()));
				CRSoundManager.playSoundEffect("hoveroption");
			}
			else if(selAllbtn.isVisible && selAllbtn.currentColor() != Color.white)
			{
				if(!selAllbtn.boundingBox().Contains(GetLocalMousePosition()))
				{
					selAllbtn.setColor(Color.white);
				}
			}
		}
		
		
	}
	
	public void update()
	{
		if(staticEffect.alpha > 0)
		{
			// The overlay fades at 0.1 per second times modspeed, so at modspeed 1 it is gone 10
			// seconds after a selection.
			staticEffect.alpha -= (0.1f * SettingsManager.modspeed * Time.deltaTime);
		}
		
		textBox.update();
		HandleHover();
		
		
		// The back button closes the trade window only when the ship menu is not open. Otherwise
		// the ship-menu branch below handles it.
		if(!ShipMenu.active() && BackButton.goToMain)
		{
			BackButton.goToMain = false;
			hide();	
		}
		
		//make sure we handle the arrows showing/not showing before we handle
		//any of their clicking buisness
		if(this.selectedIndex == 0 && !upArrow.Unclickable())
		{
			this.upArrow.SwitchToNoClick();
		}
		else if(this.selectedIndex > 0 && upArrow.Unclickable())
		{
			this.upArrow.SwitchToOkToClick();	
		}
		
		// The sell list's count is the default, replaced by the station count on the buy view.
		// With 15 rows and a page of 10, the down arrow is clickable up to selectedIndex 4.
		int count = 0;
		if(shipsSellObjects != null)
		{
			count = shipsSellObjects.Count;
			
		}
		if(isShowingBuy && stationsItems != null)
		{
			count = stationsItems.Count;
		}
		
		if(this.selectedIndex + maxSelect >= count && !downArrow.Unclickable())
		{
			this.downArrow.SwitchToNoClick ();	
		}
		else if(this.selectedIndex + maxSelect < count && downArrow.Unclickable())
		{
			this.downArrow.SwitchToOkToClick();	
		}
		
		// While the prompt is open with a valid selection, only the prompt is handled and the rest
		// of update is skipped. A selection of 999 fails the count test.
		if(YesNoPrompt.active() && shipsSellObjects != null && shipsSellObjects.Count > itemToWorkWith)
		{
			if(YesNoPrompt.isYes)
			{
				this.HandleSellSignal();
				YesNoPrompt.hide();
				
			}
			else if(YesNoPrompt.isNo)
			{
				YesNoPrompt.hide();
				
			}
			
			//this is pretty stupid but I want it to update last, and don'tw ant to have two
			//updates
			YesNoPrompt.update();
			return;
		}
		
		//if the shp scren isn't active then window shopping is
		//if is then are buying fro the ship screen
		if(!ShipMenu.active() && !YesNoPrompt.active())
		{
			//this function is where I do some stuf to distiguish how 
			//to populate shipsellobjects. I'll have to fix it at some
			//point,this is pretty ugly at best
			if(pleasePopulateShipSellList)
			{
				populateShipSellList();	
			}
			
			if(prevDy != StatsAndModiferManager.getDY())
			{
				this.prevDy = StatsAndModiferManager.getDY();
				dylabel.text = "DY: $" + prevDy;
			}
			
			// Click order matters: sell-all is tested before the buy/sell button, and either one
			// stops arrow and row hit-testing, so a button click does not also deselect the row.
			if(Input.GetMouseButtonUp(0))
			{
				bool buttonUsed = false;
				if(selAllbtn.isVisible)
				{
					if(selAllbtn.boundingBox().Contains(GetLocalMousePosition()))
					{
						sellAll = true;
						handleBuyOrSellClick();
						MouseManager.registerLeftUsed();
						buttonUsed = true;
					}
				}
				if(!buttonUsed && buyOrSellBTN.isVisible)
				{
					if(buyOrSellBTN.boundingBox().Contains(GetLocalMousePosition()))
					{
						sellAll = false;
						handleBuyOrSellClick();
						
						MouseManager.registerLeftUsed();
						buttonUsed = true;
					}	
				}
			
				if(!buttonUsed)
				{
					this.checkForArrowClicks();
					this.checkForClick();
				}
				
				// Tab labels are tested after row handling. The repair tab acts only when its text
				// is "repairs", which only the ship trader sets, and update returns at once after
				// opening the ship menu in repair mode.
				if(getRectForLabel(forsale).Contains(GetLocalMousePosition()))
				{
					this.HandleBuySignalRelease();	
				}
				else if(getRectForLabel(inventory).Contains(GetLocalMousePosition()))
				{
					this.HandleSellSignalRelease();
				}
				else if(getRectForLabel(repairs).Contains(GetLocalMousePosition()) && repairs.text == "repairs")
				{
					ShipMenu.display();
					FContainer cont = ShipMenu.getShipMenu();
					container.container.AddChild(cont);
					cont.sortZ = 1000.0f;
					cont.MoveToFront();
					ShipMenu.repairScreen();
					TextAlertManager.newShipScreenString("Select a vessel to repair");
					UnityEngine.Debug.Log("lets go");
					return;
				}
			}
		
			// A pending refresh redraws the sell view only while pleaseGetShipsItems is false, and
			// otherwise stays pending.
			if(pleaseRefresh)
			{	
				if(!pleaseGetShipsItems)
				{
				showItemsToSell();
				pleaseRefresh = false;
				}
			}
			
			// Detail strings queued elsewhere are moved into this window's text box.
			if(TextAlertManager.haveSSDetailStrings())
			{
				List<string> strang = TextAlertManager.takeSSDetailStringList();
				newMessage(strang);	
			}
		}
		else
		{
			// While the ship menu is open it receives the updates, and the back button closes only
			// that menu.
			ShipMenu.update();	
			UnityEngine.Debug.Log("updating ship menu");
			if(BackButton.goToMain)
			{
				ShipMenu.hide ();
				BackButton.goToMain = false;
				UnityEngine.Debug.Log ("found it");
				return;	
			}
			//make sure that if we have sold a ship we're not trying to sell all?
			//this is sort of stupid
			if(sellAll)
			{
				sellAll = false;
			}
		}
	}
	
	//   H E L P E R   F U N C T I O N S
	//-------------------------------------
	#region Helper Functions
	private void checkForArrowClicks()
	{
		Vector2 p = GetLocalMousePosition();
		// Up stops at 0. Down needs only selectedIndex below the count, and moveItemList then
		// pulls it back, so 15 rows clamp it to 5.
		if(upArrow.boundingBox().Contains(p) && selectedIndex > 0)
		{
			MouseManager.registerLeftUsed();
			selectedIndex --;						
			moveItemList();
		}
		int newCount = 0;
		if(isShowingBuy)
		{
			newCount = stationsItems.Count;
		}
		else
		{	
			newCount = shipsSellObjects.Count;
		}
		if(downArrow.boundingBox().Contains(p) && selectedIndex < newCount)
		{
			MouseManager.registerLeftUsed();
			selectedIndex++;
			moveItemList();
		}
	}
	
	private void checkForClick ()
	{
		// A flag left by a buy or partial sale absorbs one click, keeping that row selected.
		if(dontDeclick)
		{
			dontDeclick = false;
			return;
		}
		else
		{	
			// Otherwise the selection is cleared first, so a click on empty space deselects. Every
			// row's highlight is cleared, and the first visible row under the pointer becomes
			// selected.
			this.itemToWorkWith = 999;
			this.populateOrHideItemImage();
			
			this.buyOrSellBTN.isVisible = false;
			Vector2 p = GetLocalMousePosition();
			bool found = false;
			if(isShowingBuy)
			{
				for(int i = 0; i < stationsItems.Count; i++)
				{
					stationsItems[i].clear();
					if(stationsItems[i].boundingBox().Contains(p) && stationsItems[i].isVisible && !found)
					{
						itemToWorkWith = i;
						stationsItems[i].clicked();
						found = true;
						this.buyOrSellBTN.isVisible = true;
						TextAlertManager.newSSDetailsAlert(stationsItems[i].Buydetails());
						populateOrHideItemImage();
						//display the buy button
					}
				}
			}
			else if(!isShowingBuy)
			{
				for(int i = 0; i < shipsSellObjects.Count; i++)
				{
					shipsSellObjects[i].clear();
					if(shipsSellObjects[i].boundingBox().Contains(p) && shipsSellObjects[i].isVisible && !found)
					{
						shipsSellObjects[i].clicked();
						itemToWorkWith = i;
						
						this.buyOrSellBTN.isVisible = true;
						found = true;
						//then this is the object we've found!
						TextAlertManager.newSSDetailsAlert(shipsSellObjects[i].details(getPercentDemandDiscount(shipsSellObjects[i]),getItemWantedprecent (shipsSellObjects[i])));
						populateOrHideItemImage();
					}
				}	
			}
		}
	}

	
	public void populateOrHideItemImage()
	{
		selAllbtn.isVisible = false;
		if(stationsItems != null)
		{
			// Crew previews are parented straight to this window, so every crewman listing is
			// detached before a new preview is shown.
			foreach(BuySellobject b in stationsItems)
			{
				if(b.getCrewman() != null)
				{
					b.getCrewman().RemoveFromContainer();	
				}
			}	
		}

		if(inventoryImages == null)
		{
			inventoryImages = new List<FSprite>();
		}
		
		// Old preview sprites are removed and forgotten, so at most one image shows at a time.
		for(int i = 0; i < inventoryImages.Count; i++)
		{
			inventoryImages[i].RemoveFromContainer();
		}
		
		inventoryImages.Clear();
	
		wantedOrNo.isVisible = false;
		
		if(itemToWorkWith != 999)
		{	
			BuySellobject b = null;
			if(isShowingBuy)
			{
				b = stationsItems[itemToWorkWith];
			}
			else
			{
				b = shipsSellObjects[itemToWorkWith];
			}
			
			if(b != null)
			{
				FSprite image = null;
				{
					bool yes = true;
					
					selAllbtn.isVisible = false;
					// Sell-all is offered only on the sell view, for item stacks larger than one.
					if(!isShowingBuy && b.getItem() != null && b.getItem().numberInStack > 1)
					{						
						selAllbtn.isVisible = true;
					}
					
					if(b.getItem() != null)
					{
						image = new FSprite(b.getItem ().getSpriteString());
					}
					else if(b.getShip() != null)
					{
						image = new FSprite(b.getShip().detailScanString);
					}
					else if(b.getCrewman() != null)
					{
						// A crewman is shown as itself at the preview point rather than as a
						// sprite, so yes is cleared to skip the image step.
						stationsItems[itemToWorkWith].getCrewman().x = this.imagePoint.x;
						stationsItems[itemToWorkWith].getCrewman().y = this.imagePoint.y;
						AddChild (stationsItems[itemToWorkWith].getCrewman());
						yes = false;
					}
					
					if(yes)
					{
						image.x = imagePoint.x;
						image.y = imagePoint.y;
						AddChild(image);
						inventoryImages.Add(	image);	
					}
				}
				
				if(isShowingBuy)
				{
					// On the buy view, any duplicate listing marks a surplus discount.
					if(getPercentDemandDiscount(stationsItems[itemToWorkWith]) > 0)
					{
						wantedOrNo.color = Color.blue;
						wantedOrNo.isVisible = true;
						wantedOrNo.text = "Surplus\nDiscount!";	
					}
				}
				else
				{
					// The in-demand notice is set after the overstock notice, so its text and
					// colour win when both apply.
					float f = getPercentDemandDiscount(shipsSellObjects[itemToWorkWith]);
					if(f > 0)
					{
						wantedOrNo.color = Color.red;
						wantedOrNo.isVisible = true;
						wantedOrNo.text = "Overstock\npenalty -" + (int)f +"%";
					}
					
					float f53 = getItemWantedprecent(shipsSellObjects[itemToWorkWith]);
					if(f53 > 0)
					{
						wantedOrNo.color = Color.blue;
						wantedOrNo.isVisible = true;
						wantedOrNo.text = "In demand!\n + " + (int)f53;
					}
				
				}
			
				// Each new selection restarts the static fade and lifts the overlay above the
				// preview.
				staticEffect.alpha = 1.0f;
				staticEffect.MoveToFront();
			}
		}
	}
	
	//these two near identical functions are used for seeing
	//what we have and what we're going to buy from the station
	private void showItemsToSell ()
	{
		// Coming from the buy view, this resets the scroll, hides station rows and swaps the
		// button image. Called while already selling, it only lays the rows out again.
		if(isShowingBuy)
		{
			this.selectedIndex = 0;
			this.clearCurrentLabels();
			this.buyOrSellBTN.setElement(this.sellElement);
			this.buyOrSellBTN.setColor(Color.white);
		}
		// The sell list is built on demand, as after a ship or crew display, which do not build
		// it.
		if(shipsSellObjects == null)
		{
			populateShipSellList();
			
		}
		//making sure we're in the right place to start displaying it
		float xPos = -(width/2.0f) + 13.0f;
		float yPos	= 9.0f;
		// Rows stack downward from y 9, each step being half the row's box height plus 4, so a
		// 20-high row moves the next one down 14.
		for(int i = 0; i < shipsSellObjects.Count; i++)
		{
			shipsSellObjects[i].clear ();
			shipsSellObjects[i].isVisible = true;
			shipsSellObjects[i].x = xPos;
			shipsSellObjects[i].y = yPos;
			yPos -= ((shipsSellObjects[i].boundingBox().height/2.0f) + 4.0f);
			if(i < selectedIndex)
			{
				shipsSellObjects[i].isVisible = false;	
			}
			else if(i >= selectedIndex && i <= maxSelect + selectedIndex)
			{
				shipsSellObjects[i].isVisible = true;
			}
			else if(i > maxSelect)
			{
				shipsSellObjects[i].isVisible = false;
			}
		}
		
		// The flag must change before moveItemList so that method picks the sell list and applies
		// the clamped offset.
		isShowingBuy = false;
		moveItemList();			
	}
	
	private void moveItemList ()
	{
		float xPos = -(width/2.0f) + 13.0f;
		float yPos	= 9.0f;	
		List<BuySellobject> listToLook = null;
		if(isShowingBuy)
		{
			listToLook = this.stationsItems;	
		}
		else
		{
			listToLook = shipsSellObjects;
		}
		
		// When the page would run past the end, the offset is pulled back to count minus page
		// size, never below 0: 15 rows at offset 8 become 5.
		if(selectedIndex + this.maxSelect > listToLook.Count)
		{
			selectedIndex = listToLook.Count - maxSelect;
			if(selectedIndex < 0){ selectedIndex = 0;}
		}
		
		for(int i = 0; i < listToLook.Count; i++)
		{
			// Only rows from the offset onward are repositioned, so the first visible row always
			// sits at y 9.
			if(i >= selectedIndex)
			{
				listToLook[i].x = xPos;
				listToLook[i].y = yPos;
				yPos -= ((listToLook[i].boundingBox().height/2.0f) + 4.0f);	
			}
			if(i < selectedIndex)
			{
				listToLook[i].isVisible = false;	
			}
			else if(i >= selectedIndex && i <= maxSelect + selectedIndex)
			{
				listToLook[i].isVisible = true;
			}
			else if(i > maxSelect)
			{
				listToLook[i].isVisible = false;
			}	
		}
	}
	
	private void showItemsTobuy ()
	{
		// The scroll is reset and the button image swapped only when coming from the sell view.
		// Unlike showItemsToSell, no moveItemList clamp follows.
		if(!isShowingBuy)
		{
			this.buyOrSellBTN.setElement(this.buyElement);
			selectedIndex = 0;
			this.clearCurrentLabels();
			this.buyOrSellBTN.setColor(Color.white);
		}
		//making sure we're in the right place to start displaying it
		float xPos = -(width/2.0f) + 13.0f;
		float yPos	= 9.0f;
		for(int i = 0; i < stationsItems.Count; i++)
		{
			stationsItems[i].clear();
			stationsItems[i].isVisible = true;
			stationsItems[i].x = xPos;
			stationsItems[i].y = yPos;
			yPos -= ((stationsItems[i].boundingBox().height/2.0f) + 4.0f);
			
			if(i < selectedIndex)
			{
				stationsItems[i].isVisible = false;
			}
			else if(i >= selectedIndex && i <= maxSelect + selectedIndex)
			{
				stationsItems[i].isVisible = true;
			}
			else if(i > maxSelect)
			{
				stationsItems[i].isVisible = false;
			}
		}
		
		isShowingBuy = true;
	}
	
	public static void getShipsItems()
	{
		pleaseGetShipsItems = true;
	}
		
	private void populateShipSellList()
	{
		// The pending request is cleared first, and old rows are detached before a new list is
		// built.
		pleasePopulateShipSellList = false;
		if(shipsSellObjects != null)
		{
			for(int i	 = 0; i < shipsSellObjects.Count; i++)
			{
				shipsSellObjects[i].RemoveFromContainer();
			}
			
			shipsSellObjects.Clear();
		}
		
		shipsSellObjects = new List<BuySellobject>();
		
		//placing thier inventory items
		if(isItems)
		{
			List<CRInventoryItem> a = PUIcargo.getAllItems();
			for(int i = 0; i < a.Count; i++)
			{
				BuySellobject b = new BuySellobject(a[i], true,false);
				shipsSellObjects.Add(b);
				b.isBuy = false;
				AddChild (b);
				b.isVisible = false;
			}
		}
		else if(isShip)
		{
			for(int i = 0; i < ShipManager.getAllShips().Count; i++)
			{
				if( ShipManager.getAllShips()[i].shipSaveName != "delete")
				{
					BuySellobject b = new BuySellobject(ShipManager.getShipByIndex(i), true,false);
					shipsSellObjects.Add(b);
					b.isBuy = false;
					AddChild(b);
					b.isVisible = false;
				}
			}
			for(int i = 0; i < ShipManager.boughtShips.Count; i++)
			{
				if(ShipManager.boughtShips[i].shipSaveName != "delete")
				{
					BuySellobject b = new BuySellobject(ShipManager.boughtShips[i],true,false);
					shipsSellObjects.Add(b);
					b.isBuy = false;
					AddChild(b);
					b.isVisible = false;
				}
			}
		}
		// Rows start hidden and are laid out only if the sell view is showing.
		if(!isShowingBuy)
		{
			showItemsToSell();
		}
	}
	
	
	
	public void populateStationsShips(List<Ship> items)
	{
		isShip = true;
		if(stationsItems == null)
		{
			stationsItems = new List<BuySellobject>();
		}
		//making sure we're in the right place to start displaying it
		float xPos = -(width/2.0f) + 13.0f;
		float yPos	= 4.5f;
		foreach(Ship a in items)
		{
			
			if(a.shipSaveName != null)
			{
				// A ship with this save name is left out until the event flag checked here has
				// been used.
				if(a.shipSaveName == "human_freighter" && !StatsAndModiferManager.eventAlreadyUsed("kss"))
				{
					continue;
				}
				BuySellobject b = new BuySellobject(a, true, true);
				stationsItems.Add(b);
				b.isBuy = true;
				b.x = xPos;
				b.y = yPos;
				xPos -= ((b.boundingBox().height/2.0f) + 4.0f);
				AddChild(b);
			}
		}
		
		// The tab labels are renamed for a shipyard. The repair text "repairs" is what update
		// checks before opening the repair screen.
		this.inventory.text = "Fleet";
		this.forsale.text = "shipyard";
		this.repairs.text = "repairs";
		//make sure the labels within the first items are visivle
		showItemsTobuy();
		
	}
	
	public void populateStationItems (List<CRInventoryItem> items)
	{
		isItems = true;
		if(stationsItems == null)
		{
			stationsItems = new List<BuySellobject>();
		}
		//making sure we're in the right place to start displaying it
		float xPos = -(width/2.0f) + 13.0f;
		float yPos	= 4.5f;
		foreach(CRInventoryItem a in items)
		{
			
			// Items without a save name are skipped. The positions set here are replaced by the
			// layout in showItemsTobuy.
			if(a.saveName != null)
			{
				BuySellobject b = new BuySellobject(a, true, true);
				
				stationsItems.Add(b);
				b.isBuy = true;
				b.x = xPos;
				b.y = yPos;
				xPos -= ((b.boundingBox().height/2.0f) + 4.0f);
				AddChild(b);
			}
		}
		
		//make sure the labels within the first items are visivle
		showItemsTobuy();
		// An empty repair label gives a zero-width hit box, so the repair tab cannot be clicked.
		this.repairs.text = "";
	}

	public void populateStationscrew(List<Crewmen> items)
	{
		isHIres = true;
		if(stationsItems == null)
		{
			stationsItems = new List<BuySellobject>();
		}
		//making sure we're in the right place to start displaying it
		float xPos = -(width/2.0f) + 13.0f;
		float yPos	= 4.5f;
		foreach(Crewmen a in items)
		{
			
			// Crewmen with a null or empty first name are skipped.
			if(a.firstName != null && a.firstName != "")
			{
				BuySellobject b = new BuySellobject(a, true, true);
				stationsItems.Add(b);
				b.isBuy = true;
				b.x = xPos;
				b.y = yPos;
				xPos -= ((b.boundingBox().height/2.0f) + 4.0f);
				AddChild(b);
			}
		}
		
		//make sure the labels within the first items are visivle
		showItemsTobuy();
		// Only the hire tab is labelled. Empty inventory and repair labels leave those tabs with
		// no hit area.
		forsale.text = "Hire";
		inventory.text = "";
		this.repairs.text = "";
	}
	public void clearBuySellList()
	{
		// Resets the scroll offset and the bought list and hides the rows on view before emptying
		// both lists.
		selectedIndex = 0;
		itemsBought.Clear();
		clearCurrentLabels();
		
		if(stationsItems != null)
		{
			stationsItems.Clear();
		}
		if(shipsSellObjects != null)
		{
			shipsSellObjects.Clear();
		}
	}
	
	public void clearCurrentLabels()
	{
		// Hides only the rows of the view currently showing; the other list keeps its visibility.
		if(isShowingBuy && stationsItems != null)
		{
			for(int i = 0; i < stationsItems.Count; i++)
			{
				stationsItems[i].isVisible = false;
			}
		}
		
		if(!isShowingBuy)
		{
			for(int i = 0; i < shipsSellObjects.Count; i++)
			{
				shipsSellObjects[i].isVisible = false;
			}
		}
	}
	
	public void newMessage (List<string> datas)
	{
		textBox.NewMessageList(datas);
	}
	#endregion
}
