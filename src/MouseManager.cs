/*
 * Draws a cursor sprite that follows the pointer every frame, swaps its image among atlas
 * elements, and makes sure each click is handled only once. The constructor replaces any earlier
 * instance, loads the cursor atlas and caches the elements. The static wrappers pass their calls
 * to that one instance. update() computes CRMousePosition, moves the cursor and turns any
 * non-arrow cursor back into the arrow unless its setter keeps being called. Callers check useLeft
 * or useRight and then call registerLeftUsed or registerRightUsed, which makes those checks return
 * false for two update ticks.
 */
using UnityEngine;

public class MouseManager : FContainer
{
	/// <summary>
	/// Set by registerLeftUsed and cleared by update when leftClickCooldown reaches zero; while it
	/// is true, useLeft and leftMouseHold return false.
	/// </summary>
	static bool LeftMouseUsed = false;
	static bool RightMouseUsed = false;
	/// <summary>
	/// Counts update ticks left before the matching Used flag is cleared; update only counts down
	/// while it is greater than zero.
	/// </summary>
	static int rightClickCooldown = 2;
	static int leftClickCooldown = 2;

	/// <summary>
	/// Reload value for cursorCheckrCounter: the number of update ticks a non-arrow cursor lasts
	/// after its setter was last called.
	/// </summary>
	private int cursorCheckerCounterOG = 3;
	private int cursorCheckrCounter = 3;
	/// <summary>
	/// Offset of the sprite inside this container that puts the hotspot on the pointer; cursorClick
	/// and resetCursor both work from it.
	/// </summary>
	private Vector2 mousePos = Vector2.zero;
	
	/// <summary>
	/// Converts the pixel position into scene-local coordinates centred on the screen and checks it
	/// against ± half the screen size, with the edges counted as inside. For example, with
	/// halfWidth 480, x = 480 is on screen and x = 481 is not.
	/// </summary>
	static public bool MouseIsOnScreen() {
		Vector2 temp = SceneManager.currentScene.ScreenToLocal(Input.mousePosition);
		if (temp.x <= Futile.screen.halfWidth && temp.x >= -Futile.screen.halfWidth &&
			temp.y <= Futile.screen.halfHeight && temp.y >= -Futile.screen.halfHeight) {
			return true;
		} 
		return false;
	}
	
	/// <summary>
	/// Set when Escape is held in acceleration mode; the next update that finds the cursor unlocked
	/// locks it again once.
	/// </summary>
	public static bool didUnlockCursor = false;
	
	/// <summary>
	/// The most recently built MouseManager; every static wrapper dereferences it, so they throw
	/// NullReferenceException until one exists.
	/// </summary>
	static MouseManager instance;
	static CRobject cursor;
	static FSprite clickSpot;
	
	//Low res VERSION
	FAtlasElement selectCursor;
	FAtlasElement typeCursor;
	FAtlasElement arrow;
	FAtlasElement attackCursor;
	FAtlasElement grabCursor;
	FAtlasElement crossHair;
	FAtlasElement add;
	FAtlasElement subtract;

	FAtlasElement food;
	FAtlasElement fun;
	FAtlasElement gear;
	FAtlasElement repair;
	FAtlasElement scan;
	FAtlasElement sleep;
	FAtlasElement tact;
	FAtlasElement heal;
	FAtlasElement board;
	FAtlasElement disembark;
	FAtlasElement exclamation;
	FAtlasElement talk;

	FAtlasElement map;
	
	public MouseManager() : base() {
		//purge old references to avoid overlapping node IDs
		if (instance != null) {
			instance.RemoveAllChildren();
			instance.RemoveListenForUpdate();
		}
		
		// The atlas must be loaded before setSprite("arrow") and the element lookups below can
		// resolve names.
		Futile.atlasManager.LoadAtlas("Atlases/ui_cursors");
		instance = this;
		cursor = new CRobject();
		cursor.setSprite("arrow");
		AddChild(cursor);
		
		// Removed again by RemoveListenForUpdate when a later instance takes over.
		ListenForUpdate(update);
		// Moves the sprite half its width right and half its height down, so its top-left corner
		// sits on the container origin that follows the pointer.
		cursor.manuallyMoveBaseSpriteInContainer(cursor.width / 2,-cursor.height / 2);
		clickSpot = new FSprite("clickspot");
		AddChild(clickSpot);
		// Kept behind the cursor and hidden until cursorClick shows it.
		clickSpot.MoveToBack();
		clickSpot.isVisible = false;

		// Looked up once here so the setters only assign elements and never search the atlas.
		selectCursor = Futile.atlasManager.GetElementWithName("selectCursor");
		arrow = Futile.atlasManager.GetElementWithName("arrow");
		grabCursor = Futile.atlasManager.GetElementWithName("grabCursor");
		crossHair = Futile.atlasManager.GetElementWithName("targetCrosshair");
		add = Futile.atlasManager.GetElementWithName("addCursor");
		subtract = Futile.atlasManager.GetElementWithName("subtractCursor");
		food = Futile.atlasManager.GetElementWithName("eatCursor");
		fun = Futile.atlasManager.GetElementWithName("entertainmentCursor");
		gear = Futile.atlasManager.GetElementWithName("gearCursor");
		repair = Futile.atlasManager.GetElementWithName("repairCursor");
		scan = Futile.atlasManager.GetElementWithName("scanCursor");
		sleep = Futile.atlasManager.GetElementWithName("sleepCursor");
		tact = Futile.atlasManager.GetElementWithName("targetCursor");
		heal = Futile.atlasManager.GetElementWithName("healCursor");
		board = Futile.atlasManager.GetElementWithName("board");
		disembark = Futile.atlasManager.GetElementWithName("disembark");
		exclamation = Futile.atlasManager.GetElementWithName("attentionCursor");
		talk = Futile.atlasManager.GetElementWithName("talkCursor");
		attackCursor = Futile.atlasManager.GetElementWithName("attackCursor");
		map = Futile.atlasManager.GetElementWithName("mapCursor");
		typeCursor=Futile.atlasManager.GetElementWithName("typeCursor");

		//cursor offset so mouse position is point being clicked. (upper left)
		//NOTE: (Y offset, is negative because of bottom of image we offset by a negative value)
		mousePos = new Vector2(cursor.width/2,-(cursor.height/2));
		
	}

	/// <summary>
	/// Each setter clears all of these flags through clearCursorBools and then sets its own flag,
	/// leaving one flag true. That flag also stops a repeat call from setting the element and
	/// position again.
	/// </summary>
	public static bool isShowingAttack = false;
	public static bool isShowingCursor = true;
	public static bool isShowingSelector = false;
	public static bool isShowingGrabbre = false;
	public static bool isShowingCrossHair = false;
	public static bool isShowingSubtract = false;
	public static bool isShowingAdd = false;
	public static bool isShowingFood = false;
	public static bool isshowingFun = false;
	public static bool isshowingGear = false;
	public static bool isshowingRepair = false;
	public static bool ishowingScan = false;
	public static bool isshowingSleep = false;
	public static bool isshowingTact= false;
	public static bool isshowingHeal = false;
	public static bool isshowingBoard = false;
	public static bool isshowingDisembark = false;
	public static bool isshowingType = false;
	public static bool isShowingExclamation = false;
	public static bool isShowingMapCursor = false;
	public static bool isShowingTalk = false;

	/// <summary>
	/// Also clears isShowingCursor, so afterwards update counts down toward the arrow until a
	/// setter call resets the counter.
	/// </summary>
	private void clearCursorBools() {
	    isShowingCursor = false;
		isShowingSelector = false;
		isShowingGrabbre = false;
		isShowingCrossHair = false;
		isShowingAdd = false;
		isShowingSubtract = false;
		isShowingAttack = false;
		isshowingType = false;
		isshowingHeal = false;
		isShowingFood = false;
		isshowingFun = false;
		isshowingGear = false;
		isshowingRepair = false;
		ishowingScan = false;
		isshowingSleep = false;
		isshowingTact = false;
		isshowingBoard=false;
		isshowingDisembark = false;
		isShowingExclamation = false;
		isShowingTalk = false;
		isShowingMapCursor = false;
	}

	/// <summary>
	/// Pointer position in this container's centred coordinates; in acceleration mode it builds up
	/// across frames instead of being recomputed.
	/// </summary>
	public static Vector2 CRMousePosition = Vector2.zero;

	/// <summary>
	/// Not gated by OkToSwap, so update can return to the arrow even while trade or communications
	/// screens are active; it does not reset cursorCheckrCounter.
	/// </summary>
	public void setArrowCursor()
	{
		if (!isShowingCursor) {
			clearCursorBools();
			cursor.setElement(arrow);
			isShowingCursor = true;
			//width and height are "opposite" for some reason.
			mousePos = new Vector2(cursor.width/2,-(cursor.height/2));
			resetCursor();
		}
	}
	
	
	/// <summary>
	/// While this returns false, the setters skip resetting the counter, so a non-arrow cursor
	/// still falls back to the arrow within three ticks.
	/// </summary>
	public static bool OkToSwap() {
		if (PUtrade.active() || CommunicationsScreen.active()) return false;
		return true;
	}
	
	/// <summary>
	/// The swap branch runs only on the first call; the counter reset runs on every call, so
	/// calling this each frame keeps the cursor. Zero offsets put the sprite at the container
	/// origin instead of shifting it the way the arrow does.
	/// </summary>
	public void setAttackCursor() {
		if (!OkToSwap()) return;
		if (!isShowingAttack) {
			clearCursorBools();
			cursor.setElement(attackCursor);
			isShowingAttack = true;
			mousePos = new Vector2(0,0);
			cursor.setAbsoluteBaseSpritePositionIncontainter(0,0);
		}
		cursorCheckrCounter = cursorCheckerCounterOG;
	}
	
	
	public void setMapCursor() {
		if (!OkToSwap()) return;
		if (!isShowingMapCursor) {
			clearCursorBools();
			cursor.setElement(map);
			isShowingMapCursor= true;
			mousePos = new Vector2(0,0);
			cursor.setAbsoluteBaseSpritePositionIncontainter(0,0);
		}
		cursorCheckrCounter = cursorCheckerCounterOG;
	}

	static public MouseManager GetInstance() {
		return instance;
	}
	
	public void setAttentionCursor() {
		if (!OkToSwap()) return;
		if (!isShowingExclamation) {
			clearCursorBools();
			cursor.setElement(exclamation);
			isShowingExclamation = true;
			mousePos = new Vector2(0,0);
			cursor.setAbsoluteBaseSpritePositionIncontainter(0,0);
		}
		cursorCheckrCounter = cursorCheckerCounterOG;
	}
	
	public void setTypeCursor() {
		if (!OkToSwap()) return;
		if (!isshowingType) {
			clearCursorBools();
			cursor.setElement(typeCursor);
			isshowingType = true;
			mousePos = new Vector2(0,0);
			cursor.setAbsoluteBaseSpritePositionIncontainter(0,0);
		}
		cursorCheckrCounter = cursorCheckerCounterOG;
	}
	
	public void setTalkCursor() {
		if (!OkToSwap()) return;
		if (!isShowingTalk) {
			clearCursorBools();
			cursor.setElement(talk);
			isShowingTalk = true;
			mousePos = new Vector2(0,0);
			// Same as the other zero-offset cursors, except the sprite sits 4 units off the origin
			// on y.
			cursor.setAbsoluteBaseSpritePositionIncontainter(0,4);
		}
		cursorCheckrCounter = cursorCheckerCounterOG;
	}

	public void setFoodCursor() {
		if (!OkToSwap()) return;
		if (!isShowingFood) {
			clearCursorBools();
			cursor.setElement(food);
			isShowingFood = true;
			mousePos = new Vector2(0,0);
			cursor.setAbsoluteBaseSpritePositionIncontainter(0,0);
		}
		cursorCheckrCounter = cursorCheckerCounterOG;
	}
	
	public void setFunCursor() {
		if (!OkToSwap()) return;
		if (!isshowingFun) {
			clearCursorBools();
			cursor.setElement(fun);
			isshowingFun = true;
			mousePos = new Vector2(0,0);
			cursor.setAbsoluteBaseSpritePositionIncontainter(0,0);
		}
		cursorCheckrCounter = cursorCheckerCounterOG;
	}
	
	public void setgearCursor() {
		if (!OkToSwap()) return;
		if (!isshowingGear) {
			clearCursorBools();
			cursor.setElement(gear);
			isshowingGear = true;
			mousePos = new Vector2(0,0);
			cursor.setAbsoluteBaseSpritePositionIncontainter(0,0);
		}
		cursorCheckrCounter = cursorCheckerCounterOG;
	}
	public void sethealCursor() {
		if (!OkToSwap()) return;
		if (!isshowingHeal) {
			clearCursorBools();
			cursor.setElement(heal);
			isshowingHeal = true;
			mousePos = new Vector2(0,0);
			cursor.setAbsoluteBaseSpritePositionIncontainter(0,0);
		}
		cursorCheckrCounter = cursorCheckerCounterOG;
	}
	
	public void setboardcursor() {
		if (!OkToSwap()) return;
		if (!isshowingBoard) {
			clearCursorBools();
			cursor.setElement(board);
			isshowingBoard = true;
			mousePos = new Vector2(0,0);
			cursor.setAbsoluteBaseSpritePositionIncontainter(0,0);
		}
		cursorCheckrCounter = cursorCheckerCounterOG;
	}
	
	public void setdisembarkcursor() {
		if (!OkToSwap()) return;
		if (!isshowingDisembark) {
			clearCursorBools();
			cursor.setElement(disembark);
			isshowingDisembark = true;
			mousePos = new Vector2(0,0);
			cursor.setAbsoluteBaseSpritePositionIncontainter(0,0);
		}
		cursorCheckrCounter = cursorCheckerCounterOG;
	}

	public void setSleepCursor() {
		if (!OkToSwap()) return;
		if (!isshowingSleep) {
			clearCursorBools();
			cursor.setElement(sleep);
			isshowingSleep = true;
			mousePos = new Vector2(0,0);
			cursor.setAbsoluteBaseSpritePositionIncontainter(0,0);
		}
		cursorCheckrCounter = cursorCheckerCounterOG;
	}

	public void setAddCursor() {
		if (!OkToSwap()) return;
		if (!isShowingAdd) {
			clearCursorBools();
			cursor.setElement(add);
			isShowingAdd = true;
			// Add, subtract and select use the arrow's half-size offset and go through
			// resetCursor, which also hides clickSpot.
			mousePos = new Vector2(cursor.width / 2,-(cursor.height / 2));
			resetCursor();
		}
		cursorCheckrCounter = cursorCheckerCounterOG;
	}

	public void setrepairCursor() {
		if (!OkToSwap()) return;
		if (!isshowingRepair) {
			clearCursorBools();
			cursor.setElement(repair);
			isshowingRepair = true;
			mousePos = new Vector2(0,0);
			cursor.setAbsoluteBaseSpritePositionIncontainter(0,0);
		}
		cursorCheckrCounter = cursorCheckerCounterOG;
	}
	
	public void setscanCursor() {
		if (!OkToSwap()) return;
		if (!ishowingScan) {
			clearCursorBools();
			cursor.setElement(scan);
			ishowingScan = true;
			mousePos = new Vector2(0,0);
			cursor.setAbsoluteBaseSpritePositionIncontainter(0,0);
		}
		cursorCheckrCounter = cursorCheckerCounterOG;
	}
	
	public void settactCursor() {
		if (!OkToSwap()) return;
		if (!isshowingTact) {
			clearCursorBools();
			cursor.setElement(tact);
			isshowingTact = true;
			mousePos = new Vector2(0,0);
			cursor.setAbsoluteBaseSpritePositionIncontainter(0,0);
		}
		cursorCheckrCounter = cursorCheckerCounterOG;
	}
	
	
	/// <summary>
	/// The static wrappers let callers swap cursors without holding a reference; each one forwards
	/// to the instance setter.
	/// </summary>
	static public void mapCursor() {
		instance.setMapCursor ();
	}
	static public void attackCursors() {
		instance.setAttackCursor ();
	}
	
	static public void attentionCursor() {
		instance.setAttentionCursor ();
	}
	
	static public void talkCursor() {
	   instance.setTalkCursor ();
	}
	static public void TypeCursor() {
		instance.setTypeCursor ();
	}
	static public void disembarkCursor() {
		instance.setdisembarkcursor ();
	}
	static public void boardCursor() {
		instance.setboardcursor ();
	}
	static public void tactCursor() {
		instance.settactCursor ();
	}
	static public void sleepCursor() {
		instance.setSleepCursor ();
	}
	static public void scanCursor() {
		instance.setscanCursor ();
	}
	static public void repairCursor() {
		instance.setrepairCursor ();
	}
	static public void healCursor() {
		instance.sethealCursor ();
	}
	static public void gearCursor() {
		instance.setgearCursor ();
	}
	
	static public void funCursor() {
		instance.setFunCursor ();
	}
	
	static public void eatCursor() {
		instance.setFoodCursor ();
	}

	static public void addCursor() {
		instance.setAddCursor ();
	}

	public void setSubtractCursor() {
		if (!OkToSwap()) return;	
		if (!isShowingSubtract) {
			clearCursorBools();
			cursor.setElement(subtract);
			isShowingSubtract = true;
			mousePos = new Vector2(cursor.width / 2,-(cursor.height / 2));
			resetCursor();
		}
		cursorCheckrCounter = cursorCheckerCounterOG;
	}

	static public void subtractCursor() {
		instance.setSubtractCursor ();
	}

	public void setCrosshairCursor() {
		if (!OkToSwap()) return;
		if (!isShowingCrossHair) {
			clearCursorBools();
			cursor.setElement(crossHair);
			isShowingCrossHair = true;
			mousePos = new Vector2(0,0);
			cursor.setAbsoluteBaseSpritePositionIncontainter(0,0);
		}
		cursorCheckrCounter = cursorCheckerCounterOG;
	}

	static public void targetCrossHair() {
		instance.setCrosshairCursor ();
	}

	public void setGrabCursor() {
		if (!OkToSwap()) return;
		if (!isShowingGrabbre) {
			clearCursorBools();
			cursor.setElement(grabCursor);
			isShowingGrabbre = true;
			mousePos = new Vector2(0,0);
			cursor.setAbsoluteBaseSpritePositionIncontainter(0,0);
		}
		cursorCheckrCounter = cursorCheckerCounterOG;
	}

	static public void grabberCursor() {
		instance.setGrabCursor ();
	}
	
	

	public void setSelectCursor() {
		if (!OkToSwap()) return;
		if (!isShowingSelector) {
			clearCursorBools();
			cursor.setElement(selectCursor);
			isShowingSelector = true;
			mousePos = new Vector2(cursor.width / 2,-(cursor.height / 2));
			resetCursor();
		}
		cursorCheckrCounter = cursorCheckerCounterOG;
	}
	
	static public void selectorCursor() {
		instance.setSelectCursor ();
	}
	
	
	
	
	
	
	/// <summary>
	/// Puts the sprite back at its resting offset, undoing cursorClick's one-unit shift, and hides
	/// the click marker.
	/// </summary>
	private void resetCursor() {
		cursor.setAbsoluteBaseSpritePositionIncontainter(mousePos.x, mousePos.y);
		clickSpot.isVisible = false;
	}
	
	
	/// <summary>
	/// Called only when clickSpot is hidden, so holding a button doesn't restart the fade. For a
	/// 16x16 arrow, mousePos is (8,-8) and the sprite moves to (7,-7).
	/// </summary>
	private void cursorClick() {
		//Do click "animation"
		clickSpot.alpha = 1;
		clickSpot.isVisible = true;
		
		//Small mouse drop on impact
		cursor.setAbsoluteBaseSpritePositionIncontainter(mousePos.x - 1, mousePos.y + 1);
	}
	
	public void update() {
		// While this is false, nothing here advances: position, cooldowns, cursor revert and click
		// marker all freeze.
		if (!PauseManager.viewingScreen) return;
		if (SettingsManager.mouseAcceleration && !Screen.lockCursor && didUnlockCursor) {
			didUnlockCursor = false;
			Screen.lockCursor = true;
		}
		if (SettingsManager.mouseAcceleration == false) {
			//Get the mouse position in CR coordinates.
			if (SettingsManager.invertedMouse == false) {
				CRMousePosition = ScreenToLocal (Input.mousePosition);
			} else {
				// Inverting in absolute mode mirrors through the screen centre, so local (100,50)
				// becomes (-100,-50).
				Vector2 r = ScreenToLocal (Input.mousePosition);
				CRMousePosition.x = -r.x;
				CRMousePosition.y = -r.y;
			}
		} else {
			// Relative mode: axis delta × 750 × deltaTime. For example, axis 0.2 at deltaTime
			// 0.016 moves 2.4 units; the clamps below keep the result within ± half the screen.
			float temp = Input.GetAxis("Mouse X") * 750 * Time.deltaTime;
			float verticwe = Input.GetAxis("Mouse Y") * 750 * Time.deltaTime;
			if (SettingsManager.invertedMouse == true) {
				temp *= -1;
				verticwe *= -1;
			}
			CRMousePosition.x += temp;
			CRMousePosition.y += verticwe;
		
			if (CRMousePosition.x > Futile.screen.halfWidth) {
				CRMousePosition.x = Futile.screen.halfWidth;
			} else if (CRMousePosition.x < -Futile.screen.halfWidth) {
				CRMousePosition.x = -Futile.screen.halfWidth;
			}
		
			if (CRMousePosition.y > Futile.screen.halfHeight) {
				CRMousePosition.y = Futile.screen.halfHeight;
			} else if (CRMousePosition.y < -Futile.screen.halfHeight) {
				CRMousePosition.y = -Futile.screen.halfHeight;
			}
		}
		// After registerLeftUsed sets the cooldown to 2, the first tick leaves 1 and the second
		// reaches 0 and clears LeftMouseUsed.
		if (leftClickCooldown > 0) {
			leftClickCooldown--;
			if (leftClickCooldown <= 0) LeftMouseUsed = false;
		}
		if (rightClickCooldown > 0) {
			rightClickCooldown--;
			if (rightClickCooldown <= 0) RightMouseUsed = false;
		}
		// Moves the whole container; the sprite's offset inside it decides where the hotspot
		// lands.
		Vector2 move = CRMousePosition;
		cursor.x = move.x;
		cursor.y = move.y;
		
		
		// After a setter sets the counter to 3, three updates without another setter call count 2,
		// 1, 0, and the third one switches back to the arrow.
		if (!isShowingCursor) {
			cursorCheckrCounter --;
			if (cursorCheckrCounter <= 0) {
				cursorCheckrCounter = cursorCheckerCounterOG;
				setArrowCursor();
			}
		}
		
		// Both buttons share one click marker, so releasing either button resets it, even if the
		// other is still held.
		if (Input.GetMouseButtonDown(0)) {   
			if (SettingsManager.mouseAcceleration) Screen.lockCursor = true;
			if (!clickSpot.isVisible) {
				cursorClick();
			}
		} 
		if (Input.GetMouseButtonUp(0)) {
			if (clickSpot.isVisible) {
				resetCursor();
			}
		}
		
		if (Input.GetMouseButtonDown(1)) {
			if (SettingsManager.mouseAcceleration) Screen.lockCursor = true;
			
			if (!clickSpot.isVisible) {
				cursorClick();
			}
		}

		if (Input.GetMouseButtonUp(1)) {
			if (clickSpot.isVisible) {
				resetCursor();
			}
		}
		
		
		// Fades by 0.05 × modspeed × deltaTime per frame while the marker follows the cursor. If
		// modspeed were 60 at 60 fps, it would drop 0.05 per frame and reach zero in 20 frames.
		if (clickSpot.isVisible) {
			clickSpot.alpha -= 0.05f * SettingsManager.modspeed * Time.deltaTime;
			clickSpot.x = cursor.x;
			clickSpot.y = cursor.y;
		}
		
		// Only marks the state; the relock happens in the first branch of a later update.
		if (SettingsManager.mouseAcceleration && Input.GetKey(KeyCode.Escape)) {
			didUnlockCursor = true;
		}
	}
	
	//Detects the alt + left click as a right click since one button mice dont have a right click button...
	static public bool useRight() {
		// True only on the frame of release and not consumed automatically; callers must call
		// registerRightUsed to stop later checks from also seeing the click. useLeft rejects
		// Alt+left, so one release can't count as both clicks.
		if (!PauseManager.viewingScreen) return false;
		if (!RightMouseUsed && Input.GetMouseButtonUp(1)) {
			return true;
		} else if (!RightMouseUsed && Input.GetMouseButtonUp(0)) {
			if (Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt)) {
				return true;
			}
		} 
		return false;
	}
	
	//if alt + left down, the game will not "use left" clicks
	static public bool useLeft() {
		// Alt held on release hands a left release to useRight instead.
		if (!PauseManager.viewingScreen) return false;
		if (!LeftMouseUsed && Input.GetMouseButtonUp(0) && !Input.GetKey(KeyCode.LeftAlt) && !Input.GetKey(KeyCode.RightAlt)) {
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Unlike useLeft and useRight, this doesn't check viewingScreen; it stays true every frame the
	/// button is held until the click is registered as used.
	/// </summary>
	static public bool leftMouseHold() {
		if (Input.GetMouseButton(0) && !LeftMouseUsed) {
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Blocks left-click checks for two update ticks; since update stops while viewingScreen is
	/// false, the block lasts until the screen is shown again.
	/// </summary>
	static public void registerLeftUsed() {
		LeftMouseUsed = true;
		leftClickCooldown = 2;
	}
	static public void registerRightUsed() {
		RightMouseUsed = true;
		rightClickCooldown = 2;
	}
}
