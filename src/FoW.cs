/*
 * Animates a static-noise tile. The constructor picks four random static frames, and runanim
 * cycles through them as speed-scaled time builds up.
 */
using UnityEngine;
public class FoW : CRobject {
	
	private FAtlasElement stand; 
	
	protected float frameCount;
    protected int frameIndex;
    protected FAtlasElement[] runFrames;
   
    protected int numFrames = 4;
	
	public FoW () {
				setSprite("16x16grid");
				runFrames = new FAtlasElement[4];
				for (int i = 0; i < runFrames.Length; i++) {
					// With int bounds, Range excludes 5, so j is 0 to 4, and the clamp below makes
					// it 1 to 4.
					int j = UnityEngine.Random.Range(0, 5);
					if(j<1){
						j = 1;
					}
					if(j>5){
						j = 4;
					}

					runFrames[i] = Futile.atlasManager.GetElementWithName("16x16static" + j );
				}
			}
			
			
			
			
			public void runanim() {

                if (frameCount >= 6) {
	                    frameIndex = (frameIndex + 1) % numFrames;
						setElement(runFrames[frameIndex]);
						frameCount = 0;
				}
				frameCount += ((SettingsManager.modspeed)  * Time.deltaTime);
				
			}





	
}
