using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

/// <summary>
/// Credits minigame scene: credit lines are read from a text file, released one at a time onto the
/// back layer and step forward through ten parallax layers until they pass the front and are
/// removed.
/// </summary>
public class Starfox : FContainer{

	public Starfox(){	
		// countDownOG is static and Update shrinks it during play, so it is reset here or a
		// re-entered scene would start at the previous run's faster pace.
		CreditObject.countDownOG = 16f;//we do this for scene refreshes
		labels = new List<CreditObject>();
		currentLabels = new List<CreditObject>();
		bullets = new List<SFBullet>();
		string allText = File.ReadAllText("Assets/Resources/TextFiles/credits.txt");
		if(allText != null && allText.Length > 0){
			// Credits are separated by '*'; empty and single-space pieces are skipped so they
			// don't become blank targets.
			string[] splitResult = allText.Split('*');
			for(int i = 0; i < splitResult.Length; i++){
				if(splitResult[i] != null && splitResult[i] != string.Empty && splitResult[i] != " " && splitResult[i] != "*"){
					CreditObject myCreditObject = new CreditObject(splitResult[i]);
					labels.Add(myCreditObject);
				}
			}
		}
		AtlasLoader.LoadAnAtlas("Atlases/","minigames");
		this.ListenForUpdate(Update);
	}
	
	public void Update(){
		// Nothing is built or moved until the atlas finishes loading, because GenerateGame looks
		// up sprites from it.
		if(AtlasLoader.LoadedAllAtlases){
			if(initialized == false){
				GenerateGame();
			}else{
				// On Escape the scene detaches itself and stops listening for updates before
				// switching, then returns so no later step touches the removed objects.
				if(Input.GetKeyUp(KeyCode.Escape)){					
					RemoveAllChildren();					
					this.RemoveFromContainer();
					this.RemoveListenForUpdate();					
					SpaceManager sm = new SpaceManager(false);					
					SceneManager.switchToNewScene(sm);
					return;
				}
				FPSlocker.Update();
				SpecialFX.updater();
				CRSoundManager.getInstance().update();				
				if(topLabel.alpha > 0){
					topLabel.alpha-=0.01f*SettingsManager.modspeed*Time.deltaTime;
				}				
				// The spawn interval starts at 32 and shrinks by a growing modifier each spawn
				// until it is clamped at 1.5, so credits arrive faster over time.
				timer-=0.1f*SettingsManager.modspeed*Time.deltaTime;
				if(timer <= 0){
					timer = timerOG;
					if(timerOG > 1.5f){
						timerOG-=modifier;
						modifier+=0.05f*SettingsManager.modspeed*Time.deltaTime;
					}else{
						timerOG = 1.5f;
					}
					// Credits also advance layers faster as the game goes on, down to a floor of
					// about 2.5.
					if(CreditObject.countDownOG > 2.5f){
						CreditObject.countDownOG-=0.001f*SettingsManager.modspeed*Time.deltaTime;
					}
					if(labels.Count > 0){
						// A new credit starts at layer -1; its first Update brings it to 0, and
						// the check below clamps anything still negative to 0.
						currentLabels.Add(labels[0]);
						labels[0].x = UnityEngine.Random.Range(-100,100);
						labels[0].y = UnityEngine.Random.Range(-100,100);
						labels.RemoveAt(0);
					}
				}
				for(int i = 0; i < currentLabels.Count; i++){
					currentLabels[i].Update();
					// A credit whose layer reaches layers.Length (10) has passed the front and is
					// removed.
					if(currentLabels[i].layer < layers.Length){
						if(currentLabels[i].layer < 0){
							currentLabels[i].layer = 0;
						}else{
							if(currentLabels[i].container != layers[currentLabels[i].layer]){
								currentLabels[i].RemoveFromContainer();
								layers[currentLabels[i].layer].AddChild(currentLabels[i]);
							}
						}
					}else{
						currentLabels[i].RemoveAllChildren();
						currentLabels[i].RemoveFromContainer();
						currentLabels.RemoveAt(i);
						// Only one removal happens per frame; the loop stops after RemoveAt so the
						// shifted indices aren't skipped.
						break;//break because the for loop freaks out
					}				
				}
				if(isBeingRattled){
					rattleShip();
				}				
				if(muzzle.alpha > 0){
					muzzle.alpha-=0.1f*SettingsManager.modspeed*Time.deltaTime;
				}
				for(int i = 0; i < bullets.Count; i++){
					// Bullets count down from layer 9, so a bullet at layer 0 or below is removed
					// in the else branch.
					if(bullets[i].currentLayer > 0){
						foreach(CreditObject cred in currentLabels){
							//within this code, we check to see if there is a collsion between a label and a bullet - then we show a small particle
							//effect, we display some letters, we remove the bullet and we increase the counter 
							if(cred.layer < (layers.Length) && bullets[i].currentLayer >= 0 && cred.container == bullets[i].container && cred.NewBoundingBox().CheckIntersect(bullets[i].boundingBox())){ 
								// Layer 100 is past layers.Length, so this credit is removed on
								// the next label pass and can't be hit twice.
								cred.layer = 100;//move credit to a really really high layer so it's removed from scenegraph
								// The bullet is sent to -100 so it stops hitting and is removed on
								// a later pass.
								bullets[i].currentLayer = -100;//move to a low layer 
								if(cred.container != null){//we want to add an explosion emitter around the area
									FXObject tempfx = new FXObject();
									tempfx.CallGBExlode();
									tempfx.SetPosition(bullets[i].GetPosition());
									cred.container.AddChild(tempfx);
									SpecialFX.runSpecialEffect(tempfx);
								}
								//show a rattle to the ship these don't stack just in case you're firing large amounts of bullets
								setAndRattleShip(10);
								//display a credit label
								topLabel.text = cred.label.text;//display the credit label 
								topLabel.alpha = 1f;
								counter++;//increment the counter
								counterLabel.text = counter.ToString(); //update the counter for visual reasons
								//play an exciting sound effect
								CRSoundManager.playSoundEffect("handgun");
							}							
						}
						bullets[i].Update();
						if((bullets[i].currentLayer >= 0) && (bullets[i].currentLayer < layers.Length)){
							if(bullets[i].container != layers[bullets[i].currentLayer]){
								layers[bullets[i].currentLayer].AddChild(bullets[i]);
							}
						}
					}else{
						bullets[i].RemoveAllChildren();
						bullets[i].RemoveFromContainer();
						bullets.RemoveAt(i);
						break;//break because the for loop freaks out
					}
				}
				zoom.y += 4*SettingsManager.modspeed*Time.deltaTime;
				zoom.scale += 0.01f*SettingsManager.modspeed*Time.deltaTime;
				// Each star streak slides outward and grows, then resets to the centre at scale
				// 0.8 once its edge reaches the screen edge.
				if((zoom.y + zoom.height/2) >= view.height/2){
					zoom.y = 0;
					zoom.scale = 0.8f;
				}
				zoom2.y -= 3.8f*SettingsManager.modspeed*Time.deltaTime;
				zoom2.scale += 0.01f*SettingsManager.modspeed*Time.deltaTime;
				// zoom.height is used for zoom2's bound as well; both share the same sprite, so
				// the sizes match.
				if((zoom2.y - zoom.height/2) <= -view.height/2){
					zoom2.y = 0;
					zoom2.scale = 0.8f;
				}
				// The streak layer turns against the galaxy at twice its rate and follows half the
				// player's height, for extra depth.
				zoomLayer.rotation = (-galaxy.rotation)*2;
				zoomLayer.y = player.y/2;
				PlayerUpdate();
			}
		}else{
			AtlasLoader.Update();
		}
	}

	/// <summary>
	/// Builds the whole scene once; sortZ sets draw order, with borders at 12 and labels at 13
	/// above the player at 11.
	/// </summary>
	public void GenerateGame(){
		//this code is a bit fragile and a mind fuck - I recommend not changing anything here because it is very particular with how it spaces things and it all moves at the right
		//speed
		view = new CRobject();
		view.setSprite("bg4");
		AddChild(view);
		view.shouldSortByZ = true;
		initialized = true;
		//we make basically 10 layers that will move accordningly at different speeds
		layers = new FContainer[10];
		for(int i = 0; i < layers.Length; i++){
			layers[i] = new FContainer();
			view.AddChild(layers[i]);
			layers[i].sortZ = i;
			// Layer scale grows with depth index: layer 0 at 0.1 is furthest and smallest, and
			// layer 9 draws at 1.0.
			layers[i].scale = (i+1)*0.1f;
			if(layers[i].scale > 1){
				layers[i].scale = 1;
			}			
			//we put alt stars as detail, then stars as the lowest level background
			FSprite tempSpr = new FSprite("stars1-para");
			int rand = UnityEngine.Random.Range(0,100);
			// About half the star layers are flipped so the same sprite doesn't repeat
			// identically.
			if(rand > 50){
				tempSpr.rotation = -180;
			}
			layers[i].AddChild(tempSpr);
			
		}
		//we add a galaxy sprite above said layers
		galaxy = new CRobject();
		galaxy.setSprite("galaxy1-para");		
		view.AddChild(galaxy);
		galaxy.sortZ = 1;
		//we add a planet as decorative stuff :3
		planet = new CRobject();
		planet.setSprite("lrplanet-para");
		planet.x = -(view.width/2)+planet.width/2;
		planet.y = -(view.height/2) + planet.height/2;
		view.AddChild(planet);
		planet.sortZ = 5;
		//add a player object
		player = new SFObject();
		player.SetSpritesByString("cwing");
		player.runSpeed = 1.86f;
		player.conditionSpeed = 0.5f;
		view.AddChild(player);
		//a rectangle to fire if we want the ship to appear to be firing stuff
		muzzle = new CRobject();
		muzzle.setSprite("laser_straight");
		player.AddChild(muzzle);
		muzzle.MoveToBack();
		muzzle.sortZ = -1;
		muzzle.alpha = 0;
		muzzle.scale = 2.5f;
		muzzle.y+=2;
		player.sortZ  = 11;
		//a zoom layer for special effects, an a special effect
		zoomLayer = new FContainer();
		view.AddChild(zoomLayer);
		zoomLayer.sortZ = 1;
		zoom = new CRobject();
		zoom.setSprite("rasterstar");
		zoomLayer.AddChild(zoom);
		zoom2 = new CRobject();
		zoom2.setSprite("rasterstar");
		zoomLayer.AddChild(zoom2);
		//these objects are the borders around the screen
		FDrawingSprite spr = new FDrawingSprite();
		spr = new FDrawingSprite("blackbox");
		spr.SetLineThickness(64);
		spr.SetLineColor(Color.red);
		spr.SetLineCapStyle(FTDrawingCapStyle.ROUND);
		// The four thick lines frame the play view; they are added to the scene, not to view, so
		// the rattle doesn't move them.
		spr.MoveTo((-Futile.screen.halfWidth)+16,view.x + view.height/2+16);
		spr.LineTo((Futile.screen.halfWidth)-16,view.x + view.height/2+16);
		AddChild(spr);
		spr.sortZ = 12;
		FDrawingSprite spr2 = new FDrawingSprite();		
		spr2 = new FDrawingSprite("blackbox");
		spr2.SetLineThickness(64);
		spr2.SetLineColor(Color.red);
		spr2.SetLineCapStyle(FTDrawingCapStyle.ROUND);
		spr2.MoveTo((-Futile.screen.halfWidth)+16,view.x - view.height/2-16);
		spr2.LineTo((Futile.screen.halfWidth)-16,view.x - view.height/2-16);
		AddChild(spr2);
		spr2.sortZ = 12;
		FDrawingSprite spr3 = new FDrawingSprite();
		spr3 = new FDrawingSprite("blackbox");
		spr3.SetLineThickness(64);
		spr3.SetLineColor(Color.red);
		spr3.SetLineCapStyle(FTDrawingCapStyle.ROUND);
		spr3.MoveTo(-(view.width/2)-16,view.x + view.height/2+16);
		spr3.LineTo(-(view.width/2)-16,view.x - view.height/2-16);
		AddChild(spr3);
		spr3.sortZ = 12;
		FDrawingSprite spr4 = new FDrawingSprite();
		spr4 = new FDrawingSprite("blackbox");
		spr4.SetLineThickness(64);
		spr4.SetLineColor(Color.red);
		spr4.SetLineCapStyle(FTDrawingCapStyle.ROUND);
		spr4.MoveTo((view.width/2)+16,view.x + view.height/2+16);
		spr4.LineTo((view.width/2)+16,view.x - view.height/2-16);
		AddChild(spr4);
		spr4.sortZ = 12;
		//the top label that flashes credits
		topLabel = new FLabel("emulogic32", string.Empty);
		topLabel.scale = 0.5f;
		topLabel.y = Futile.screen.halfHeight-32;
		AddChild(topLabel);
		topLabel.sortZ = 13;
		topLabel.color = HexToColor("9bbc0f");
		topLabel.alpha = 0;
		//the counter label
		counterLabel = new FLabel("emulogic32", "0");
		counterLabel.alignment = FLabelAlignment.Right;
		counterLabel.scale = 0.5f;
		counterLabel.x = Futile.screen.halfWidth-16;
		counterLabel.y = topLabel.y;
		counterLabel.color = HexToColor("9bbc0f");
		AddChild(counterLabel);
		counterLabel.sortZ = 13;
		//the controls label
		controls = new FLabel("emulogic", "ARROW KEYS TO MOVE - SPACE BAR TO FIRE - ESCAPE TO QUIT");
		controls.scale = 0.5f;
		controls.color = counterLabel.color;
		controls.y = view.y - view.height/2 - 20;
		AddChild(controls);
		controls.sortZ = 13;
		//and the music is played
		CRSoundManager.playMusics("credits",false);
	}	
	//below are rattling functions
	public void setAndRattleShip(float power){
		if(power > 0){		
			rattlePower = power*2.5f;			
			rattleShip();
		}
	}
	
	public void rattleShip(){
		// A new rattle only begins once the last one has finished, so rattles never stack.
		if(isBeingRattled == false && rattleAmount == 0){
			isBeingRattled = true;
			originalPosition = new Vector2(view.x,view.y);
			if(rattlePower < 5){
				// Weak rattles last three frames per whole power point, with at least one frame;
				// stronger ones last power frames, capped at 20 from power 50 upward.
				rattleAmount = ((int)rattlePower)*3;
				rattlePower += 2;
				if(rattleAmount == 0){
					rattleAmount = 1;
				}
			}else{
				rattleAmount = ((int)rattlePower);
			}			
			if(rattlePower >= 50){
				rattleAmount = 20;
			}
		}
		if(isBeingRattled){
			// view snaps back to its saved position each frame, so offsets never build up.
			if(view.x != originalPosition.x){
				view.x = originalPosition.x;
			}
			if(view.y != originalPosition.y){
				view.y = originalPosition.y;
			}
			// The offset is power/5 pixels capped at 10, pushed along a random axis in a random
			// direction; a hit of 25 shakes by 5.
			float rattleV = rattlePower/5;
			if(rattleV > 10){
				rattleV = 10;
			}
			int rand = UnityEngine.Random.Range(0,10);
			if(rand > 5){
				rattleV *= -1;
			}
			rand = UnityEngine.Random.Range(0,10);
			if(rand > 5){
				view.x += rattleV;
			}else{
				view.y += rattleV;
			}
			rattleAmount--;
			if(rattleAmount == 0){
				isBeingRattled = false;
				view.x = originalPosition.x;
				view.y = originalPosition.y;
				rattleAmount = 0;
				rattlePower = 0;
				// After restoring, view is set to this container's floored position.
				view.x = Mathf.Floor(x);
				view.y = Mathf.Floor(y);
			}
		}
	}
	//below are player updates and scrolling of the background (as the player)
	private void PlayerUpdate(){
		PlayerControls();
		// The ship moves toward desiredPosition and is clamped so its whole sprite stays inside
		// the view; the drawn position is floored to whole pixels.
		player.desiredPosition.x += player.xspeed*SettingsManager.modspeed*Time.deltaTime;
		player.desiredPosition.y += player.yspeed*SettingsManager.modspeed*Time.deltaTime;

		if((player.desiredPosition.x + player.width/2) > (view.width/2)){
			player.desiredPosition.x = (view.width/2) - (player.width/2);
		}else if((player.desiredPosition.x - player.width/2) < (-view.width/2)){
			player.desiredPosition.x = -(view.width/2) + (player.width/2);
		}
		if((player.desiredPosition.y + player.height/2) > (view.height/2)){
			player.desiredPosition.y = (view.height/2) - (player.height/2);
		}else if((player.desiredPosition.y - player.height/2) < (-view.height/2)){
			player.desiredPosition.y = -(view.height/2) + (player.height/2);
		}
		player.x = Mathf.Floor(player.desiredPosition.x);
		player.y = Mathf.Floor(player.desiredPosition.y);
		PlayerAnimate();
		HandleBackground();
		// Speeds are damped after drawing, so the ship drifts to a stop when keys are released.
		player.DampenSpeeds();
	}
	
	public void HandleBackground(){
		//we handle all the movement of the bg layer, by multiplying it's layer order by some decimal
		view.rotation = Mathf.Floor(-player.xspeed*2);
		galaxy.rotation = Mathf.Floor(-player.xspeed);
		player.rotation = Mathf.Floor(player.xspeed*2);
		galaxy.x = -Mathf.Floor(player.x/26);
		galaxy.y = -Mathf.Floor(player.y/26);
		for(int i = 0; i < layers.Length; i++){
			float val = (i+1)*0.1f;
			layers[i].rotation = Mathf.Floor(view.rotation*val);
			// Deeper layers (higher sortZ) shift more as the ship moves, and each is clamped to 6
			// plus (10 - i) pixels, so layer 0 may move 16 and layer 9 only 7.
			layers[i].x = -Mathf.Floor((player.x/64)*(layers[i].sortZ));
			layers[i].y = -Mathf.Floor((player.y/64)*(layers[i].sortZ));
			float spaceVal = (layers.Length-i);
			if(layers[i].x > (0 + 6 + spaceVal)){
				layers[i].x = Mathf.Floor(6+spaceVal);
			}
			if(layers[i].x < (0 - 6 - spaceVal)){
				layers[i].x = -Mathf.Floor(6+spaceVal);
			}
			if(layers[i].y > (0 + 6 + spaceVal)){
				layers[i].y = Mathf.Floor(6+spaceVal);
			}
			if(layers[i].y < (0 - 6 - spaceVal)){
				layers[i].y = -Mathf.Floor(6+spaceVal);
			}
		}
		Vector2 vec = Vector2.zero;
		// The planet stays in the bottom-left corner and follows the front layer's offset.
		vec.x = -(view.width/2)+planet.width/2;
		vec.y = -(view.height/2) + planet.height/2;
		vec.x += Mathf.Floor(layers[layers.Length-1].x);
		vec.y += Mathf.Floor(layers[layers.Length-1].y);
		planet.rotation = galaxy.rotation;
		planet.SetPosition(vec);
	}
	
	private void PlayerAnimate(){
		// Later checks override earlier ones, so sideways frames win over up/down frames when
		// moving diagonally.
		if(player.yspeed == 0 && player.xspeed == 0){
			player.setElement(player.stand);
		}
		if(player.yspeed > 0 && player.yspeed < player.runSpeed){
			player.setElement(player.up1);
		}else if(player.yspeed > 0 && player.yspeed >= player.runSpeed){
			player.setElement(player.up2);
		}
		if(player.yspeed < 0 && player.yspeed > -player.runSpeed){
			player.setElement(player.down1);
		}else if(player.yspeed < 0 && player.yspeed <= -player.runSpeed){
			player.setElement(player.down2);
		}
		if(player.xspeed > 0 && player.xspeed < player.runSpeed){
			player.setElement(player.right1);
		}else if(player.xspeed > 0 && player.xspeed >= player.runSpeed){
			player.setElement(player.right2);
		}
		if(player.xspeed < 0 && player.xspeed > -player.runSpeed){
			player.setElement(player.left1);
		}else if(player.xspeed < 0 && player.xspeed <= -player.runSpeed){
			player.setElement(player.left2);
		}		
	}
	
	private void PlayerControls(){
		if((Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))){
			player.moveByNumber(0);
		}
		if((Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))){
			player.moveByNumber(1);
		}
		if((Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow))){
			player.moveByNumber(2);
		}
		if((Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))){
			player.moveByNumber(3);
		}
		// A shot fires on key release, so holding Space fires once.
		if(Input.GetKeyUp(KeyCode.Space)){
			//fire a bullet
			SFBullet myBullet = new SFBullet(player.x, player.y);
			bullets.Add(myBullet);
			//play a sound effect
			CRSoundManager.playSoundEffect("needleRifleShot");
			//make the muzzle flash visible		
			muzzle.alpha = 1;					
			setAndRattleShip(2);
		}
	}
	//vars
	private bool initialized = false;
	private float timer = 32f;
	private float timerOG = 32;	
	private CRobject view;	
	private List<CreditObject> labels;
	private List<CreditObject>currentLabels;
	private List<SFBullet> bullets;
	private float modifier = 0;
	private CRobject galaxy;
	private CRobject planet;
	private FContainer[] layers;
	private CRobject zoom;
	private CRobject zoom2;
	FContainer zoomLayer;
	private FLabel topLabel;
	private int counter = 0;
	private FLabel counterLabel;
	private CRobject muzzle;
	private FLabel controls;
	private SFObject player;
	private int rattleAmount = 0;
	public bool isBeingRattled = false;
	private float rattlePower = 0;
	Vector2 originalPosition = new Vector2(0,0);

}

/// <summary>
/// A bullet starts on the front layer (9) and drops one layer each time its speed counter runs out.
/// </summary>
public class SFBullet : CRobject{
	public int currentLayer = 9;
	private float speed = 1f;
	private float countdownOG = 1f;
	public SFBullet(float xx, float yy): base(){
		//we handle bullet set up in a fun way that should look really nice to the user
		if(Mathf.Abs(xx) < 32 && Mathf.Abs(yy) < 32){
			setSprite("laser_straight");
		}else if(yy < 64 && yy > 0){
			setSprite("laser_up1");
		}else if(yy >= 64){
			setSprite("laser_up2");
		}else if(yy > -64 && yy < 0){
			setSprite("laser_down1");
		}else{
			setSprite("laser_down2");
		}
		x = xx;
		y = yy;
	}
	
	public void Update(){
		speed -= 0.1f*SettingsManager.modspeed*Time.deltaTime;//update the speed of this layer to whatever
		if(speed <= 0){//if it needs to be updated, we then try to move it into a different layer
			speed = countdownOG;
			currentLayer--;
		}
	}
	
	
}
/// <summary>
/// A credit line that moves to a nearer layer every countDownOG units of countdown.
/// </summary>
public class CreditObject : CRobject{
	//just a simple class that has a label and moves through the background layers gradually
	public FLabel label;
	public float countdown;
	public int layer = -1;
	public CreditObject(string str): base(){
		label = new FLabel("emulogic",str);
		label.scale = 0.5f;
		label.color = HexToColor("9bbc0f");
		AddChild(label);
	}
	public static float countDownOG = 16f;
	public Rect NewBoundingBox(){
		if(label == null){
			return new Rect(0,0,0,0);
		}
		// Box width assumes 6 units per character and 12 high; a 10-letter line gives 60 by 12,
		// centred on the object.
		Rect myRect = new Rect(this.x - ((label.text.Length*6)/2), this.y - 6, label.text.Length*6,12);
		return myRect;
	}	
	/// <summary>
	/// countdown starts at 0, so the first Update moves the credit straight to layer 0.
	/// </summary>
	public void Update(){
		countdown-=0.1f*SettingsManager.modspeed*Time.deltaTime;//handle the countdown of update for shifting layer
		if(countdown <= 0){
			countdown = countDownOG;
			layer++;
		}
	}
}

public class SFObject : CRactor{
	//basic character animation stuff
	public FAtlasElement up1;
	public FAtlasElement up2;
	public FAtlasElement down1;
	public FAtlasElement down2;
	public FAtlasElement left1;
	public FAtlasElement left2;
	public FAtlasElement right1;
	public FAtlasElement right2;
	public FAtlasElement stand;
	//this is fun acceleration
	private float accellerationSpeed = 0.2f;
	public void SetSpritesByString(string str){
		setSprite(str + "_stand");
		stand = Futile.atlasManager.GetElementWithName(str + "_stand");
		up1 = Futile.atlasManager.GetElementWithName(str + "_up1");
		up2 = Futile.atlasManager.GetElementWithName(str + "_up2");
		down1 = Futile.atlasManager.GetElementWithName(str + "_down1");
		down2 = Futile.atlasManager.GetElementWithName(str + "_down2");
		left1 = Futile.atlasManager.GetElementWithName(str + "_left1");
		left2 = Futile.atlasManager.GetElementWithName(str + "_left2");
		right1 = Futile.atlasManager.GetElementWithName(str + "_right1");
		right2 = Futile.atlasManager.GetElementWithName(str + "_right2");
	}
	
	/// <summary>
	/// Directions are 0 up, 1 right, 2 down and 3 left; each adds 0.2 of speed, clamped to plus or
	/// minus runSpeed.
	/// </summary>
	public void moveByNumber(int i){
		if(i == 0){
			yspeed += accellerationSpeed;
			if(yspeed > runSpeed){
				yspeed = runSpeed;
			}
		}else if(i == 2){
			yspeed -= accellerationSpeed;
			if(yspeed < -runSpeed){
				yspeed = -runSpeed;
			}
		}
		if(i == 1){
			xspeed += accellerationSpeed;
			if(xspeed > runSpeed){
				xspeed = runSpeed;
			}
		}
		if(i == 3){
			xspeed -= accellerationSpeed;
			if(xspeed < -runSpeed){
				xspeed = -runSpeed;
			}
		}
	}
	
	/// <summary>
	/// Each frame pulls speed toward zero by half the acceleration (0.1), stopping at zero rather
	/// than going past it.
	/// </summary>
	public void DampenSpeeds(){
		if(Mathf.Abs(xspeed) != 0){
			if(xspeed > 0){
				xspeed -= accellerationSpeed/2;
				if(xspeed < 0){
					xspeed = 0;
				}
			}else if(xspeed < 0){
				xspeed += accellerationSpeed/2;
				if(xspeed > 0){
					xspeed = 0;
				}
			}			
		}		
		if(Mathf.Abs(yspeed) != 0){
			if(yspeed > 0){
				yspeed -= accellerationSpeed/2;
				if(yspeed < 0){
					yspeed = 0;
				}
			}else if(yspeed < 0){
				yspeed += accellerationSpeed/2;
				if(yspeed > 0){
					yspeed = 0;
				}
			}			
		}
	}	
}
