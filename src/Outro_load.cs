/*
 * Stops the music and queues four atlases with AtlasLoader. On each update it advances the loader
 * until all atlases are reported loaded, then switches to Outro_face.
 */
using UnityEngine;

public class Outro_load : FContainer
{
    public Outro_load()
    {
        FSoundManager.StopMusic();
		
		AtlasLoader.LoadAnAtlas("Backgrounds/", "humanbackgrounds");
		AtlasLoader.LoadAnAtlas("Backgrounds/", "humanparallax");
		
		AtlasLoader.LoadAnAtlas("Atlases/", "cinematic");
		AtlasLoader.LoadAnAtlas("Atlases/", "images_starsplanets");
		
		ListenForUpdate(Update);
    }
    public void Update()
    {
        // Loading is stepped once per update instead of all at once.
        if (AtlasLoader.LoadedAllAtlases)
		{
            RemoveAllChildren();
            RemoveFromContainer();
            RemoveListenForUpdate();
            SceneManager.switchToNewScene(new Outro_face());
        }
        else
            AtlasLoader.Update();
    }
}
