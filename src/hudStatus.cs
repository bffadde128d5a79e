/*
 * Runs the inventory status panel. It shows a character figure with sprites for equipped head,
 * torso and leg armor, health and armor meters, a currency label, a name label and a typewriter
 * text box fed from TextAlertManager. Armor can be dragged off the figure: mouseEvents builds a
 * draggable inventory item from the equipped piece and hides its sprite, and a caller then settles
 * the drag with tookItemFromStatus or returnItemToStatus. Items dropped on the figure are tested
 * with checkEquipGrabbedItem and applied with equipItem, and swapEquipmentWithPlayer writes the
 * panel's slots back to the player. The text box wraps and scrolls the same way as ObjectivePopUp,
 * with longer lines and more of them.
 */
using UnityEngine;
using System.Collections.Generic;

public class HudStatus : CRobject
{
	public FSprite characterOutline;
	/// <summary>
	/// Armor sprites by slot, where 0 is head, 1 is torso and 2 is legs; selectedIndex indexes into
	/// this array.
	/// </summary>
	FSprite [] images;
	CrewArmor helmetEquipped;
	CrewArmor chestpieceEquipped;
	CrewArmor leggingsEquipped;
	public bool hasHelmet;
	public bool hasChestpiece;
	public bool hasLeggings;
	/// <summary>
	/// Set whenever armor is put on or taken off; nothing in this class clears it.
	/// </summary>
	public bool swappedEquip;
	public bool grabbedAnItem = false;
	/// <summary>
	/// Holds at most one item, the piece being dragged off the figure, because the list is cleared
	/// before each add.
	/// </summary>
	List<CRInventoryItem> grabbedItem;
	/// <summary>
	/// 9999 means nothing is being dragged; any other value is the slot index of the dragged piece.
	/// </summary>
	int selectedIndex = 9999;
	FLabel dylabel;
	FLabel NameLabel;



	/// <summary>
	/// Heal value of the last healing item accepted by checkEquipGrabbedItem.
	/// </summary>
	public float healAmount;

	bool finishedAllStrings = true;
	string finalString;
	string inProgressText;
	int lettersToOmit;
	int visibleLetters;
	int currentLine;
	int lineTracker;
	List<int> linecounts = new List<int>(); 
	/// <summary>
	/// The text box keeps eight lines in view and wraps at eighteen characters.
	/// </summary>
	int maxLines = 8;
	int slowthefont = 3;
	int slowthefontorig = 3;
	int maxLetters = 18;
	
	FLabel label;
	
	FSprite healthMeter;
	FSprite armorMeter;

	public HudStatus() : base() {

		grabbedItem = new List<CRInventoryItem>();
		images = new FSprite[3];

		setSprite("inventorystatus");
		
		characterOutline = new FSprite("characterStatus");
		// Places the figure's left edge 5 units inside the panel's left edge.
		characterOutline.x = -(this.width / 2f) + characterOutline.width / 2f + 5f;
		characterOutline.y = 5f;
		AddChild(characterOutline);
		
		dylabel = new FLabel("emulogic", "$0");
		dylabel.scale = (.5f);
		dylabel.x = 59f;
		dylabel.alignment = FLabelAlignment.Right;
		dylabel.y = -this.height / 2f + 8f;
		AddChild(dylabel);
		
		 NameLabel = new FLabel("emulogic", "Name Name");
		NameLabel.scale = (.5f);
		NameLabel.x = -22f;
		NameLabel.y = this.height / 2f - 8f;
		AddChild(NameLabel);
		
		label = new FLabel("emulogic","Test Text");
		label.scale = (.5f);
		label.alignment = FLabelAlignment.Left;
		this.AddChild(label);
		label.x = -25f;
		label.y = 20f;
		label.y -=  label.textRect.height/4f;
		
		FLabel healthLabel = new FLabel("emulogic","health");
		healthLabel.scale = (.5f);
		healthLabel.x = -(this.width / 2f) + 24f;
		healthLabel.y = -this.height / 2f + 19f;
		AddChild(healthLabel);
		
		FLabel armorLabel = new FLabel("emulogic","Armor");
		armorLabel.scale = (.5f);
		armorLabel.x = healthLabel.x + 48f;
		armorLabel.y = healthLabel.y;
		AddChild(armorLabel);
		
		FLabel dynamiteLabel = new FLabel("emulogic","Dynium");
		dynamiteLabel.scale = (.5f);
		dynamiteLabel.x = armorLabel.x + 48f;
		dynamiteLabel.y = healthLabel.y;
		AddChild(dynamiteLabel);
		
		FSprite dynIcon = new FSprite("coinicon");
		dynIcon.x = dynamiteLabel.x - dynIcon.width / 2f - 10f;
		dynIcon.y = dynamiteLabel.y - 11f;
		AddChild(dynIcon);
		
		// Both meters start on their level-10 frames; updateHealthMeter and updateArmorMeter swap
		// frames by name.
		healthMeter = new FSprite("INVplanethealth10");
		healthMeter.x = healthLabel.x;
		healthMeter.y = healthLabel.y - 12f;
		AddChild(healthMeter);
		
		armorMeter = new FSprite("INVplanetarmor10");
		armorMeter.x = armorLabel.x;
		armorMeter.y = armorLabel.y - 12f;
		AddChild(armorMeter);
	
	}
	/// <summary>
	/// Picks the atlas element by appending the number, so 7 selects "INVplanethealth7"; a frame
	/// with that name must exist in the loaded atlases.
	/// </summary>
	public void updateHealthMeter(int h){
		healthMeter.element = Futile.atlasManager.GetElementWithName("INVplanethealth" + h);
	}
	
	public void updateArmorMeter(int a){
		armorMeter.element = Futile.atlasManager.GetElementWithName("INVplanetarmor" + a);
	}
	public void setNameLabel(string str){
		NameLabel.text = str;
	}
	public void updateDYLabel(int dy){
		dylabel.text = "$" +dy;	
	}

	/// <summary>
	/// A planet inventory alert starts before typing and a starmap alert starts after it. When both
	/// arrive in the same frame, the starmap message replaces the other after a single tick.
	/// </summary>
	public void update(){
		if(TextAlertManager.hasPlanetINVstring()){
			newMessage(TextAlertManager.takePLATINVAlertString());	
		}
		if(!finishedAllStrings){
			typeWriterTheText();
		}
		
		if(TextAlertManager.haveStarmapString()){
			string poo = TextAlertManager.takeStarmapAlert();
			newMessage(poo);
		}
		
		mouseEvents();
	}
	//equipment
	public void InitialEquipmentCheck(crewPlayer player)	{
		
		//check all armor slots
		if(player.headpeice != null)
		{
			equipCrewSpriteSegementItem(player.headpeice);	
		}
		if(player.chestpeice != null)
		{
			equipCrewSpriteSegementItem(player.chestpeice);			
		}
		if(player.leggings != null)
		{
			equipCrewSpriteSegementItem(player.leggings);
		}
	}
	/// <summary>
	/// Overlays the piece's status image on the figure and files it under its slot. A piece flagged
	/// as none of head, torso or legs is still drawn, but it is not stored or marked as worn.
	/// </summary>
	private void equipCrewSpriteSegementItem(CrewArmor item)
	{
		CrewArmor loadedArmorPeice = item;
		FSprite loadedArmourSpite = new FSprite(loadedArmorPeice.getStatusImageString());
		loadedArmourSpite.x = characterOutline.x;
		loadedArmourSpite.y = characterOutline.y;
		AddChild(loadedArmourSpite);
		if (loadedArmorPeice.isHead) {
			images [0] = loadedArmourSpite;
			hasHelmet = true;
			
			helmetEquipped = loadedArmorPeice;
		} else if (loadedArmorPeice.isTorso) {
			images [1] = loadedArmourSpite;
			hasChestpiece = true;
			chestpieceEquipped = loadedArmorPeice;
		} else if (loadedArmorPeice.isLegs) {
			images [2] = loadedArmourSpite;
			hasLeggings = true;
			leggingsEquipped = loadedArmorPeice;
		}
	}
	
	/// <summary>
	/// Tests a dropped item against the figure's rectangle, using the mouse position. A healing
	/// item is always accepted, and this check itself records healAmount and plays the heal effect.
	/// Armor is accepted only when its slot is empty. Nothing is equipped here; a true result is
	/// the cue to call equipItem.
	/// </summary>
	public bool checkEquipGrabbedItem(CRInventoryItem item)
	{
		bool returnVal = false;
		Vector2 mouse = GetLocalMousePosition();
		if(StatusScreenRect().Contains(mouse))
		{
			if(item.heals)
			{
				returnVal = true;
				healAmount = item.healAmount;
				FXObject poo = new FXObject();
				poo.callHealEffectINVSTATUS();
				AddChild(poo);
				poo.sortZ = 100f;
				SpecialFX.runSpecialEffect(poo);
			}
			else if(item.getIsArmor())
			{
				if(item.isChestPeice && !hasChestpiece)
				{
					returnVal = true;
				}
				else if(item.isLeggings && !hasLeggings)
				{
					returnVal = true;
				}
				else if(item.isHeadPeice && !hasHelmet)
				{
					returnVal = true;
				}	
			}
		}
		return returnVal;
	}
	/// <summary>
	/// Applies an item accepted by checkEquipGrabbedItem. Armor replaces the slot's sprite
	/// reference and equipped piece and leaves the inventory display. Every item then loses one
	/// from its stack, and a healing item is removed from display once its stack drops below one.
	/// </summary>
	public void equipItem(CRInventoryItem item)
	{
		if(item.getIsArmor())
		{
			swappedEquip = true;
			
			CrewArmor loadedArmorPeice = MasterItemGenerator.generateArmorByString(item.stringForItem(),(int)item.getItemModifier());
			// The modifier is the damage taken, so an original value of 10 with modifier 3 gives
			// an armorValue of 7.
			loadedArmorPeice.armorValue = loadedArmorPeice.armorValueOrig - (int)item.getItemModifier();//loads the damaged 

			
			FSprite loadedArmourSpite = new FSprite(loadedArmorPeice.getStatusImageString());
			loadedArmourSpite.x = characterOutline.x;
			loadedArmourSpite.y = characterOutline.y;
			Debug.Log(loadedArmorPeice.colorName);
			AddChild(loadedArmourSpite);

			
			if(loadedArmorPeice.isHead)
			{
				images[0] = loadedArmourSpite;
				hasHelmet = true;
				
				helmetEquipped = loadedArmorPeice;
				
			}
			else if(loadedArmorPeice.isTorso)
			{
				images[1] = loadedArmourSpite;
				hasChestpiece = true;
				chestpieceEquipped = loadedArmorPeice;
				
			}
			else if(loadedArmorPeice.isLegs)
			{
				images[2] = loadedArmourSpite;
				hasLeggings = true;
	
				leggingsEquipped = loadedArmorPeice;			
			}
			item.RemoveFromContainer();
			item.RemoveAllChildren();
		}
			
		
		item.updateStacks(-1);
		if(item.heals)
		{
			if(item.numberInStack < 1)
			{
				item.RemoveFromContainer();
				item.RemoveAllChildren();
			}
		}
	}
	/// <summary>
	/// Cancels a drag by showing the hidden figure sprite again and discarding the dragged copy. A
	/// drag must be in progress, because selectedIndex and grabbedItem[0] are used without checks.
	/// </summary>
	public void returnItemToStatus()
	{
		images[selectedIndex].isVisible = true;//make it visible again
		
		grabbedItem[0].RemoveFromContainer();
		grabbedItem[0].RemoveAllChildren();
		grabbedItem.Clear();
		selectedIndex = 9999;
		grabbedAnItem = false;
	
	}
	/// <summary>
	/// Completes a drag off the figure: the slot's sprite is removed for good and its has-flag
	/// cleared, while the dragged copy is only dropped from grabbedItem. The stored CrewArmor
	/// reference stays, but the has-flag decides whether the slot counts as filled.
	/// </summary>
	public void tookItemFromStatus()
	{
		images[selectedIndex].RemoveFromContainer();
		grabbedItem.Clear();
		if(selectedIndex == 0)
		{
			hasHelmet = false;
		}
		else if(selectedIndex == 1)
		{
			hasChestpiece = false;
		}
		if(selectedIndex == 2)
		{
			hasLeggings = false;
		}
		
		
		swappedEquip = true;
		selectedIndex = 9999;
		
		grabbedAnItem = false;
	}
	/// <summary>
	/// Throws when nothing is grabbed, because the list is then empty.
	/// </summary>
	public CRInventoryItem getGrabbedItem()
	{
		return grabbedItem[0];
	}
	
	//Equipment
	private void mouseEvents()
	{
		
		Vector2 mouse = GetLocalMousePosition();
	
		// The dragged item is a child of the parent container, so it follows the mouse in that
		// container's coordinates rather than this panel's.
		if(Input.GetMouseButton(0) && selectedIndex != 9999 )
		{
			Vector2 localMouse = container.GetLocalMousePosition();
			grabbedItem[0].x = localMouse.x;
			grabbedItem[0].y = localMouse.y;	
		}
		
		// A new press with nothing dragged checks the helmet, chest and legs rectangles in that
		// order, so where two regions overlap the earlier slot wins.
		if(Input.GetMouseButtonDown(0) && selectedIndex == 9999)
		{
			if(helmetRect().Contains(mouse) && hasHelmet)
			{
				grabbedItem.Clear();
				CRInventoryItem image = MasterItemGenerator.GenerateInventoryItemByString(helmetEquipped.getINventoryItemString());
				
				// The dragged copy carries the piece's damage as its modifier, original minus
				// current armor (10 and 7 give 3), so giveItemDamageSprite and a later equip see
				// the same wear.
				image.alterItemModifier(helmetEquipped.armorValueOrig-helmetEquipped.armorValue);
				image.originalItemStat = helmetEquipped.armorValueOrig;
				
				grabbedItem.Add(image);
				container.AddChild(image);
				image.sortZ = 11;
				selectedIndex = 0;
				
				// The figure sprite is hidden rather than removed, so returnItemToStatus can show
				// it again.
				images[selectedIndex].isVisible = false;
				  
				image.cargoPodIndex = 2;//remove from
				grabbedAnItem = true;
				
				giveItemDamageSprite(image);
				
				
			}
			else if(chestRect().Contains(mouse) && hasChestpiece)
			{
				grabbedItem.Clear();
				CRInventoryItem image = MasterItemGenerator.GenerateInventoryItemByString(chestpieceEquipped.getINventoryItemString());
	
				image.alterItemModifier(chestpieceEquipped.armorValueOrig-chestpieceEquipped.armorValue);
				image.originalItemStat = chestpieceEquipped.armorValueOrig;
				
				grabbedItem.Add(image);
				container.AddChild(image);
				image.sortZ = 11;
				selectedIndex = 1;
				
				images[selectedIndex].isVisible = false;
				 
				image.cargoPodIndex = 2;//remove from 
				grabbedAnItem = true;
				
				giveItemDamageSprite(image);
			}
			else if(legsRect().Contains(mouse) && hasLeggings)
			{
				grabbedItem.Clear();
				CRInventoryItem image = MasterItemGenerator.GenerateInventoryItemByString(leggingsEquipped.getINventoryItemString());
				
				image.alterItemModifier(leggingsEquipped.armorValueOrig-leggingsEquipped.armorValue);
				image.originalItemStat = leggingsEquipped.armorValueOrig;
				
				grabbedItem.Add(image);
				container.AddChild(image);
				image.sortZ = 11;
				selectedIndex = 2;
				
				images[selectedIndex].isVisible = false;
				 
				image.cargoPodIndex = 2;//remove from 
				grabbedAnItem = true;
				
				giveItemDamageSprite(image);
			}
		}
		
	}
	
	/// <summary>
	/// Marks a worn item in its top-right corner, 2 units in. A modifier at or above the original
	/// stat shows "broken" (10 of 10), any smaller positive modifier shows "damaged" (4 of 10), and
	/// zero adds nothing.
	/// </summary>
	private void giveItemDamageSprite(CRInventoryItem item){

		if(item.getItemModifier()>0)
		{
			if(item.getItemModifier() >= item.originalItemStat)
			{
				FSprite broken = new FSprite("broken");
				broken.y+=item.height/2f - broken.height/2f-2f;
				broken.x+=item.width/2f - broken.width/2f-2f;
				item.AddChild(broken);
			}else{	
				//apply damage frame
				FSprite damage = new FSprite("damaged");
				damage.y+=item.height/2f - damage.height/2f-2f;
				damage.x+=item.width/2f - damage.width/2f-2f;
				item.AddChild(damage);
			}
		}
	}
	
	public Rect StatusScreenRect()
	{
		// Unity's Rect takes the lower-left corner, here the outline's centre minus half its size,
		// in the same local space as GetLocalMousePosition.
		Rect statusRect = new Rect(characterOutline.x-characterOutline.width/2, characterOutline.y - characterOutline.height/2,
		                    	   characterOutline.width, characterOutline.height);
		return statusRect;
	}
	public Rect helmetRect()
	{
		// Each slot region spans the full figure width and a quarter of its height. For an outline
		// 80 tall centred at y 5, the helmet covers 25 to 45, the chest 10 to 30 and the legs -15
		// to 5, so the helmet and chest regions overlap.
		Rect helmetspace = new Rect(characterOutline.x-characterOutline.width/2, characterOutline.y + characterOutline.height / 4f,
		                    		characterOutline.width, characterOutline.height / 4f);
		return helmetspace;
	}
	public Rect chestRect()
	{
		Rect helmetspace = new Rect(characterOutline.x-characterOutline.width/2, characterOutline.y - characterOutline.height / 8f + 15f,
		                    		characterOutline.width, characterOutline.height / 4f);
		return helmetspace;
	}
	public Rect legsRect()
	{
		Rect helmetspace = new Rect(characterOutline.x-characterOutline.width/2, characterOutline.y - characterOutline.height / 4f ,
		                    		characterOutline.width, characterOutline.height / 4f);
		return helmetspace;
	}
	
	
	/// <summary>
	/// Handles each slot in helmet, leggings, chestpiece order. A worn piece that differs from the
	/// player's by reference is swapped in, and an empty slot unequips the player's piece. Because
	/// equipItem builds a new CrewArmor, any piece equipped through the panel counts as different.
	/// </summary>
	public void swapEquipmentWithPlayer(crewPlayer player)
	{
		//if player has helmetEquipped and helmetEquipped are no the same
		if(hasHelmet && helmetEquipped != player.headpeice){
		
			player.swapHelmet(helmetEquipped);
			
		}else if(!hasHelmet && player.hasheadpeice)//if the player has the headpeice and hasHelmet is false
		{
			
			player.unequipHeadpeice();

		}
		if(hasLeggings && leggingsEquipped != player.leggings){
			
			player.swapLeggings(leggingsEquipped);
			
		}else if(!hasLeggings && player.hasLeggings)
		{
			
			player.unequipLeggings();
			
		}
		
		if(hasChestpiece && chestpieceEquipped != player.chestpeice){
			
			player.swapChestpeice(chestpieceEquipped);
			
		}else if(!hasChestpiece && player.hasChestpeice)
		{
			
			player.unequipChestpeice();
			
		}
		
		
	}
	
	
	
	//workings for the text wrap 
	public void typeWriterTheText(){
		
		slowthefont--;
		if(!finishedAllStrings){
			if(slowthefont <= 0){
				slowthefont = slowthefontorig;
				visibleLetters++;
				lineTracker++;
				inProgressText = string.Empty; 
				
				
				for(int i = lettersToOmit; i < visibleLetters; i++){
					inProgressText += finalString[i];
					
					if((linecounts.Count >= maxLines) && (currentLine < linecounts.Count) && (lineTracker == linecounts[currentLine])){
						
						lineTracker = 0;
						currentLine++;
					}
					
					if(linecounts.Count == maxLines && currentLine >= maxLines)
					{
						lineTracker = 0;
						currentLine = maxLines;
					}
				}
				//clean up each line value
				if(currentLine >= maxLines)
				{
					lettersToOmit += linecounts[0];
					linecounts.RemoveAt(0);
					currentLine = maxLines -1;
				}
				
				//reset all of the linebreak values and finish the loop
				if((linecounts.Count + 1 <= maxLines) && (visibleLetters == finalString.Length))
				{
					
					finishedAllStrings = true;
					
					finalString = inProgressText;
					visibleLetters = inProgressText.Length;
					lettersToOmit = 0;
					lineTracker = 0;
					currentLine = linecounts.Count;
					
				}
				
				
				
				label.text = inProgressText;
							
							
							
							
				// Matches the constructor's placement, keeping the text anchored near y 20 as it
				// grows.
				float yValue = 20f;
				yValue -= label.textRect.height/4f;
				label.y = yValue;
			
			}
			
		}
	}	
	
	public void newMessage(string str){
		
		// This must run before textWrap, because textWrap appends to linecounts.
		removeOldDatas();
		
		
		
		finishedAllStrings = false;
		string passedStr  = textWrap(str);
		finalString = passedStr;
		
	}
	
	public void removeOldDatas(){
		
		finishedAllStrings = true;
		label.text = string.Empty;
		lettersToOmit = 0;
		linecounts.Clear();
		lineTracker = 0;
		lettersToOmit = 0;
		visibleLetters = 0;
		// currentLine is reset as well, so line scrolling starts over for each message.
		currentLine = 0;
		inProgressText = string.Empty;
		finalString = string.Empty;
		
	}
	
		/// <summary>
		/// Wraps the same way as the objective popup, but at eighteen characters. A word joins the
		/// line while its length plus the line so far is at most maxLetters; otherwise a newline
		/// closes the line, and the line's length, newline included, goes into linecounts.
		/// </summary>
		private string textWrap(string str){
		string wraptext = string.Empty;
		
		string[] chunks = str.Split(' ');
		int addsize = 0;
		foreach(string chunk in chunks){
			bool boundaryPlaced = false;
			
			////basic formatting
			if(!boundaryPlaced && (((chunk.Length + addsize) < (maxLetters +1))))//if the word can fit on a line
			{
				string chunkAddspace = chunk + " ";
				addsize+=chunkAddspace.Length;//with stuff appended
				wraptext+=chunkAddspace;
				boundaryPlaced = true;
			}
			
			
			
			//breaking a word
			if(!boundaryPlaced)
			{
				
				if((chunk.Length + addsize) >= (maxLetters + 1))//if it needs to break early because the word cant fit 
				{
					boundaryPlaced = true;
					wraptext+="\n";
					addsize+=1;
			
					linecounts.Add(addsize);
				
				
					string chunkAddspace = chunk + " ";
					addsize = chunkAddspace.Length;//with stuff appended
				
					wraptext+=chunkAddspace;
					
				}
			}
			
			
			//multiple breaks
			if(!boundaryPlaced){
				
				string beforeBreak = string.Empty;
				string afterBreak = string.Empty;
				int tracking = 0;
				
				if(chunk.Length > maxLetters){
					
					foreach(char letter in chunk){
						
						if(tracking <= (maxLetters - 2)){
							beforeBreak += letter;
						}else{
							afterBreak+=letter;
						}
						
						tracking++;
						
						
					}
					
					
					
					//add spaces and lines next
					beforeBreak+="\n";
					afterBreak += " ";
					
					int beforeSize = addsize + beforeBreak.Length;
					int afterSize = afterBreak.Length;
					
					wraptext += beforeBreak + afterBreak;
					linecounts.Add(beforeSize);//pass the word with the linebreak to the linecount as element 1
					addsize = afterSize;//add the rest of the size without the line break to the next word
					
				}
				
			}
			
			
		}
		return wraptext;
	}
	
}
