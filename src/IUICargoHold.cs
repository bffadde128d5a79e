/*
 * Manages up to six cargo pods of four item slots each, laid out two per row in three rows, with
 * faint labelled placeholders drawn behind them. Each item's cargoPodIndex indexes the pods list,
 * and the methods add, stack, move, find and remove items by asking the pods in index order. Free
 * space is four slots per pod minus the items they hold.
 */
using UnityEngine;
using System.Collections.Generic;

public class IUICargoHold : INVUIelement {
	List<IUICargoPod> pods;
	/// <summary>
	/// Placeholder sprites shown in every grid position, whether or not a pod is there.
	/// </summary>
	List<CRobject> tempPods;
	/// <summary>
	/// Counts the pods added by addACargoPod and picks the grid position of the next one.
	/// </summary>
	int cargoPods;
	
	/// <summary>
	/// The placeholders are built first, and each pod added later sits at the matching
	/// placeholder's position.
	/// </summary>
	public IUICargoHold():base(){
		pods = new List<IUICargoPod>();
		tempPods = new List<CRobject>();
		UpdateTempPods();
		
	}
	
	public int getPodCount(){
		return pods.Count;
	}
	
	/// <summary>
	/// Indices at or above the pod count are ignored.
	/// </summary>
	public void removePod(int i){
		if(i < pods.Count){
			pods[i].RemoveAllChildren();
			pods[i].RemoveFromContainer();
			pods.RemoveAt(i);			
		}
	}
	
	/// <summary>
	/// Example: three pods holding 4, 2 and 0 items give 12 - 6 = 6 free slots.
	/// </summary>
	public int inventorySpace(){
		int space = pods.Count*4;

		for(int i = 0; i < pods.Count; i++){
			space -= pods[i].items.Count;		
		}
		return space;
	}
	
	/// <summary>
	/// Builds a new list on each call, ordered by pod.
	/// </summary>
	public List<CRInventoryItem> getAllItems(){
		List<CRInventoryItem> items = new List<CRInventoryItem>();

		foreach(IUICargoPod pod in pods){
			items.AddRange(pod.items);
		}
		return items;
	}
	
	public void updateCargoPod(int a){
		pods[a].checkAllItemSlots();
	}
	
	/// <summary>
	/// Only an item currently in a pod is moved: it is re-parented to the pod at its cargoPodIndex
	/// and placed in its slot there.
	/// </summary>
	public void snapBackItem(CRInventoryItem item){
		bool foundIt = false;
		foreach(CRInventoryItem i in getAllItems()){
			if(item == i){
				foundIt = true;
				break;
			}
		}
		if(foundIt){
			item.RemoveFromContainer();
			pods[item.cargoPodIndex].AddChild(item);
			pods[item.cargoPodIndex].itemSnapBack(item);
		}
	}
	
	public bool ShouldSwap(){
		foreach(CRInventoryItem i in getAllItems()){
			if(i.boundingBox().Contains(i.GetLocalMousePosition())){
				
			}
		}
		return false;
	}
	
	/// <summary>
	/// The first pod that accepts the item wins. If none does, the item is left unchanged.
	/// </summary>
	public void seekOutNewSlot(CRInventoryItem item){
		bool foundIt = false;
		for(int i = 0; i < pods.Count; i++){
			if(!foundIt){
				foundIt = pods[i].checkForANewSlotANDpod(item);
				if(foundIt ){
					if(item.cargoPodIndex !=999 && item.cargoPodIndex != 10){
						// The item leaves its old pod before cargoPodIndex is overwritten, because
						// removal looks the pod up by that index.
						pods[item.cargoPodIndex].removeItem(item);
					}
					item.cargoPodIndex = i;
				} 
			}
		}
		
	}
	
	
	
	/// <summary>
	/// Unlike seekOutNewSlot, this does not remove the item from any earlier pod.
	/// </summary>
	public bool checkForSlotReturnBool(CRInventoryItem item){
		for(int i = 0; i < pods.Count; i++){
			if(pods[i].checkForANewSlotANDpod(item)){
				item.cargoPodIndex = i;
				return true;
			}
		}
		return false;
		
	}
	
	
	public bool checkForItemStack(CRInventoryItem item, CRInventoryItem parentItem){
		for(int i = 0; i < pods.Count; i++){
			if(pods[i].checkForSameItemAndStack(item,parentItem)){
				return true;
			}
		}
		return false;
	}
	
	public CRInventoryItem tryAndGrabAnItem(){
		CRInventoryItem item = null;
		bool foundIt = false;
		for(int i = 0; i < pods.Count; i++){
			if(!foundIt){
				item = pods[i].checkForItemAtMousPos();
				if(item != null){
					foundIt = true;
				}
			}
		}
		return item;
	}
	
	public void checkAllSlots(){
		for(int i =0; i < pods.Count; i++){
			pods[i].checkAllItemSlots();
			
		}
	}
	
	/// <summary>
	/// Only items found in a pod are removed, and the pod is looked up through the item's
	/// cargoPodIndex.
	/// </summary>
	public void removeItemFromCargo(CRInventoryItem item){
		for(int i = 0; i < getAllItems().Count; i++){
			if(getAllItems()[i] == item){
				pods[item.cargoPodIndex].removeItem(item);
				break;
			}
		}
	}
	
	/// <summary>
	/// With no pods, both counts are 0 and the hold reports full.
	/// </summary>
	public bool checkForFull(){
		
		int cargoSpace = pods.Count*4;
		int currentSpace = 0;
		
		for(int i = 0; i < pods.Count; i++){
			currentSpace += pods[i].items.Count;
		}
		
		if(currentSpace >= cargoSpace){
			return true;
		}
		return false;
	}
	
	public void addAnItemToCargo(CRInventoryItem item, bool pleaseStack){
		// A null item is ignored.
		if(item == null){
			return;
		}
		if(!pleaseStack){
			// Uses the count of pods added rather than pods.Count, which removePod
			// lowers without lowering this count.
			int cargoSpace =  cargoPods*4;
			int currentSpace = 0;
			// Starts above any valid pod index, so it stays out of range when every pod holds four
			// items. Example: pods holding 4 and 3 items choose pod 1.
			int useThisPod = 99;
			for(int i = 0; i < pods.Count; i++){
				currentSpace += pods[i].items.Count;				
				if(i < useThisPod && pods[i].items.Count < 4){
					useThisPod = i;
				}
			}
			if(currentSpace >= cargoSpace || useThisPod >= pods.Count){
				return;
			}
			pods[useThisPod].addItemToPod(item);
			item.cargoPodIndex = useThisPod;
		}else if(pleaseStack){
			bool stackIt = true;
			for(int i =0; i <pods.Count;i++){
				// When a pod merges the item into a stack, the incoming item object is detached,
				// because its count now lives in that stack.
				if(pods[i].searchAndStackAndItem(item)){
					item.RemoveAllChildren();
					item.RemoveFromContainer();
					return;
				}
			}
			if(stackIt){
				addAnItemToCargo(item,false);
			}
		}		
	}
	
	public IUICargoPod getPod(int i){
		if(i> -1 && i < pods.Count){
			return pods[i];	
		}
		return null;
	}
	
	/// <summary>
	/// Builds six placeholders. Each has a faint copy in the grid, a solid black copy at the same
	/// spot behind it, and a label.
	/// </summary>
	public void UpdateTempPods(){
		foreach(CRobject cr in tempPods){
			cr.RemoveAllChildren();
			cr.RemoveFromContainer();			
		}
		tempPods.Clear();
		int cargoPods = 0;
		float firstX = 163-18;
		float firstY = 120+38;
		// Grid positions: columns at firstX and firstX + width + 2, rows at firstY, firstY - 2 -
		// height and firstY - 4 - 2*height.
		while(cargoPods <(4+2)){
			CRobject temp = new CRobject();
			temp.setSprite ("closedcargopod");
			CRobject temp2 = new CRobject();
			temp2.setSprite ("closedcargopod");
			temp2.alpha = .2f;
			float firstWidth = -(temp2.width-(temp2.width/2))-3;
			float firstHeight = (temp2.height+(temp2.height/2))+6;
			if(cargoPods == 0){
				tempPods.Add(temp2);
				temp2.x = (firstX);
				temp2.y = (firstY);
				AddChild(temp2);
				cargoPods++;
			}else if(cargoPods == 1){
				tempPods.Add(temp2);
				temp2.x = (firstX+temp2.width+2);
				temp2.y = (firstY);
				AddChild(temp2);
				cargoPods++;
			}else if(cargoPods == 2){
				tempPods.Add(temp2);
				temp2.x = (firstX);
				temp2.y = (firstY-2-temp2.height);
				AddChild(temp2);
				cargoPods++;
			}else if(cargoPods ==3){
				tempPods.Add(temp2);
				temp2.x = (firstX+temp2.width+2);
				temp2.y = (firstY-2-temp2.height);
				AddChild(temp2);
				cargoPods++;
			}else if(cargoPods ==4){
				tempPods.Add(temp2);
				temp2.x = (firstX);
				temp2.y = (firstY-4-temp2.height*2);
				AddChild(temp2);
				cargoPods++;
			}else if(cargoPods ==5){
				tempPods.Add(temp2);
				temp2.x = (firstX+temp2.width+2);
				temp2.y = (firstY-4-temp2.height*2);
				AddChild(temp2);
				cargoPods++;
			}
			temp2.MoveToBack();
			AddChild(temp);
			temp.SetPosition(temp2.GetPosition());
			temp.MoveToBack();
 
			temp.setShader(FShader.SolidColored);
			temp.setColor(Color.black);
			// cargoPods has already been incremented, so the labels read Ship 0 to Ship 5.
			FLabel label = new FLabel("emulogic", "Ship "+(cargoPods-1)+"\nCargo Slot");
			label.scale = .5f;
			label.color = Color.black;
			tempPods[cargoPods-1].AddChild(label);
			
		}
		
		
	}
	
	public void RemoveAPod(){
		// At least one pod must exist, since the last index is read directly. Each item in the
		// removed pod loses one from its stack before the pod is cleared.
		IUICargoPod pod = pods[pods.Count-1];
		if(pod != null){
			foreach(CRInventoryItem i in pod.items){
				i.updateStacks(-1);
			}
			pod.items.Clear();
			pod.RemoveAllChildren();
			pod.RemoveFromContainer();
			pods.RemoveAt(pods.Count-1);
			cargoPods--;
			pod = null;	
		}
	}
	
	public void addACargoPod(){
		// Uses the same grid as the placeholders. Once six pods exist, the new pod is created but
		// never added.
		IUICargoPod tempPod = new IUICargoPod();
		float firstX = 163-18;
		float firstY = 120+38;
		if(cargoPods == 0){
			pods.Add(tempPod);
			tempPod.x = (firstX);
			tempPod.y = (firstY);
			AddChild(tempPod);
			cargoPods++;
		}else if(cargoPods == 1){
			pods.Add(tempPod);
			tempPod.x = (firstX+tempPod.width+2);
			tempPod.y = (firstY);
			AddChild(tempPod);
			cargoPods++;
		}else if(cargoPods == 2){
			pods.Add(tempPod);
			tempPod.x = (firstX);
			tempPod.y = (firstY-2-tempPod.height);
			AddChild(tempPod);
			cargoPods++;
		}else if(cargoPods ==3){
			pods.Add(tempPod);
			tempPod.x = (firstX+tempPod.width+2);
			tempPod.y = (firstY-2-tempPod.height);
			AddChild(tempPod);
			cargoPods++;
		}else if(cargoPods ==4){
			pods.Add(tempPod);
			// The fifth pod sits in the third row, left column, firstX.
			tempPod.x = (firstX);
			tempPod.y = (firstY-4-tempPod.height*2);
			AddChild(tempPod);
			cargoPods++;
		}else if(cargoPods ==5){
			pods.Add(tempPod);
			tempPod.x = (firstX+tempPod.width+2);
			tempPod.y = (firstY-4-tempPod.height*2);
			AddChild(tempPod);
			cargoPods++;
		}
	}
}
