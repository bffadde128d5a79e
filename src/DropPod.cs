/// <summary>
/// Animates a drop pod in steps, one step per call. drop moves it down with growing speed, and open
/// steps through five door frames. close plays those frames back after a delay, Launch plays six
/// engine frames, and droppodfly climbs until the pod is parked off screen and hidden. The flags
/// opened, enginesDeployed and offScreen mark when each phase ends.
/// </summary>
public class DropPod : FContainer
{
	private FSprite sprite;
	public float width;
	public float height;
	public bool landed = false;
	public bool opened = false;
	public int NumFrames = 5;
	public bool enginesDeployed = false;
	public bool pleaseLeave = false;
	public bool offScreen = false;
	public float dropY = 0;
	public FAtlasElement[] AnimFrames;
	public int frameCount = 0;
	public int frameIndex = 0;
	private int endAnim = 0;
	public int LaunchNumFrames = 6;
	public FAtlasElement[] LaunchAnimFrames;
	public int LaunchframeCount = 0;
	public int launchframeIndex = 0;
	private int LaunchendAnim = 0;
	/// <summary>
	/// This is a shared delay: close, Launch and droppodfly each take 0.5 from it per call and act
	/// only at zero, so 10 means 20 idle calls.
	/// </summary>
	public float podwait = 10;
	private float flyspeed;
	public bool crewloadedandready = false;	
	public DropPod(){
		sprite = new FSprite("droppod");
		this.AddChild(sprite);
		width = sprite.width;
		height = sprite.height;
		AnimFrames = new FAtlasElement[NumFrames];
		AnimFrames[0] = Futile.atlasManager.GetElementWithName("droppod_open1");
		AnimFrames[1] = Futile.atlasManager.GetElementWithName("droppod_open2");
		AnimFrames[2] = Futile.atlasManager.GetElementWithName("droppod_open3");
		AnimFrames[3] = Futile.atlasManager.GetElementWithName("droppod_open4");
		AnimFrames[4] = Futile.atlasManager.GetElementWithName("droppod_open5");
		LaunchAnimFrames = new FAtlasElement[LaunchNumFrames];
		LaunchAnimFrames[0] = Futile.atlasManager.GetElementWithName("droppod_launch1");
		LaunchAnimFrames[1] = Futile.atlasManager.GetElementWithName("droppod_launch2");
		LaunchAnimFrames[2] = Futile.atlasManager.GetElementWithName("droppod_launch3");
		LaunchAnimFrames[3] = Futile.atlasManager.GetElementWithName("droppod_launch4");
		LaunchAnimFrames[4] = Futile.atlasManager.GetElementWithName("droppod_launch5");
		LaunchAnimFrames[5] = Futile.atlasManager.GetElementWithName("droppod_launch6");		
	}
	public void close(){			
		
		//closes animated doors	
		if(podwait > 0){
			podwait -= 0.5f;
		}
		if(podwait <= 0){
			if(opened){
				// The frame steps back once every five calls as frameCount falls; for example,
				// after 16 open calls, frameCount drops to 15, frames 3, 2, 1 and 0 show at 15,
				// 10, 5 and 0, and then endAnim hits zero.
				if(frameCount % NumFrames == 0){
					frameIndex = (frameIndex - 1) % NumFrames;		
					sprite.element = AnimFrames[frameIndex];//sets the sprite to the indexed frame
					endAnim -= 1;
				}
				if(endAnim == 0){
					opened = false;
					podwait = 20;
				}
				frameCount -= 1;
				sprite.Redraw(false, false);//redraws the sprite to basically update all the stuff underneath the hood so its properly drawn
			}
		}
	}
	
	public void resetspeed(){
		flyspeed = 0;
	}
	public void open(){
		if(flyspeed != 0){
			flyspeed = 0;
		}
		// The frame advances once every five calls, so frame 1 shows on the first call and frame 4
		// on the 16th, when endAnim reaches 4 and dropY stores the landing height.
		if(frameCount % NumFrames == 0){
			frameIndex = (frameIndex + 1) % NumFrames;		
			sprite.element = AnimFrames[frameIndex];//sets the sprite to the indexed frame
			endAnim += 1;
		}
		if(endAnim == 4){
			opened = true;
			dropY = y;
		}
		frameCount += 1;
		sprite.Redraw(false, false);//redraws the sprite to basically update all the stuff underneath the hood so its properly drawn
	}
	
	public void Launch(){
		if(podwait > 0){
			podwait -= 0.5f;
		}
		if(podwait <= 0){
			if(LaunchframeCount % LaunchNumFrames == 0){
				launchframeIndex = (launchframeIndex + 1) % LaunchNumFrames;		
				sprite.element = LaunchAnimFrames[launchframeIndex];//sets the sprite to the indexed frame
				LaunchendAnim += 1;
			}
			// Five frame steps at a six-call cadence deploy the engines on the 25th call after the
			// wait, and podwait 30 then delays droppodfly.
			if(LaunchendAnim == 5){
				enginesDeployed = true;
				podwait = 30;
			}
			LaunchframeCount += 1;
			sprite.Redraw(false, false);//redraws the sprite to basically update all the stuff underneath the hood so its properly drawn
		}
	}
	
	public void droppodfly(float endY){
		if(podwait > 0){
			podwait -= 0.5f;	
		}
		if(podwait <= 0){
			//flys upwards into the screen
			if(!offScreen && y > Futile.screen.height + sprite.height+ endY){
				y = Futile.screen.height + sprite.height;
				offScreen = true;
				flyspeed = 0;
				landed = false;
				enginesDeployed = false;
				LaunchendAnim = 0;
				launchframeIndex = 0;
				LaunchframeCount = 0;
				isVisible = false;
			}
			if(offScreen == false){
				// Speed doubles plus one each call (1, 3, 7, 15), so the climb accelerates
				// sharply.
				flyspeed = 1+(flyspeed*2);
				y += flyspeed;
			}
		}
	}
	public void drop(){	
		if(sprite.element != AnimFrames[0]){
			sprite.element = AnimFrames[0];		
		}
		if(flyspeed <= 0){
			flyspeed = 1;
		}		
		y -= flyspeed;
		y -= 12;
		// Each call drops the pod by 12 plus flyspeed, and flyspeed grows by 2/75 of itself; for
		// example, 1 becomes about 1.027.
		flyspeed = flyspeed + (flyspeed)/75*2;
	}
	public UnityEngine.Rect boundingBox(){
		UnityEngine.Rect rect = new UnityEngine.Rect(x-sprite.width/2,y-sprite.height/2,sprite.width,sprite.height);
		return rect;
	}
}
