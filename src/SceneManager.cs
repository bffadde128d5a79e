/*
 * Boots the game in two passes of Start. The first pass reads the saved settings, applies the
 * screen resolution and reloads the current level. Because setScreen is static it survives the
 * reload, so the second pass takes the other branch: it configures Futile, loads sounds, fonts and
 * atlases, adds the mouse cursor node and shows the splash page. After that, the static
 * currentScene tracks the page on the stage, and the static switch methods replace it.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
public class SceneManager : MonoBehaviour
{
    public static SceneManager instance;
    public static FContainer currentScene;
    /// <summary>
    /// Static so its value outlives Application.LoadLevel and tells the reloaded instance which
    /// pass it is in.
    /// </summary>
    private static bool setScreen = false;
    void Start()
    {
        FPSlocker fpsLocker = new FPSlocker();
        Vector2 screenRes = new Vector2(1024, 768);
        if (!setScreen)
        {
            setScreen = true;
            // Constructing SettingsManager reads the settings file, so loadPlayerPrefs must come
            // after it.
            SettingsManager setman = new SettingsManager();
            SettingsManager.loadPlayerPrefs();
            bool fullscreen = SettingsManager.isFullScreen;
            screenRes = SettingsManager.getCurrentResolution();
            // Widths under 800 are raised to 800x600 and written back; for example, a saved
            // 640x480 becomes 800x600.
            if (screenRes.x < 800) //probably have no save file.
            {
                screenRes.x = 800;
                screenRes.y = 600;
                SettingsManager.setCurrentResolution(screenRes.x, screenRes.y);
                SettingsManager.saveUserPrefs();
            }

            Screen.SetResolution((int)screenRes.x, (int)screenRes.y, fullscreen);
            // Reloading makes Start run again, now on the else branch, after the new resolution
            // has been requested.
            Application.LoadLevel(Application.loadedLevel);
        }
        else
        {
            instance = this;
            SettingsManager setman = new SettingsManager();
            SettingsManager.loadPlayerPrefs();
            bool fullscreen = SettingsManager.isFullScreen;
            Vector2 currResolution = SettingsManager.getCurrentResolution();
            // Unlike the first pass, a width of 0 is left as it is here.
            if (currResolution.x < 800 && currResolution.x > 0)
            {
                currResolution.x = 800;
                currResolution.y = 600;
                SettingsManager.setCurrentResolution(currResolution.x, currResolution.y);
                SettingsManager.saveUserPrefs();
            }

            Debug.Log(currResolution.x + ", " + currResolution.y);
            Screen.SetResolution((int)currResolution.x, (int)currResolution.y, fullscreen);
            

            float resultMouseSpeed = 1.0f;
            float muliplier = 1.0f;
            FutileParams fparams = new FutileParams(false, false, false, false);
            // The display scales per width band match the values GetScreenScaleByCurrentScreenRes
            // returns for the same widths.
            fparams.AddResolutionLevel(800, 1.50f, 1.5f, "");
            fparams.AddResolutionLevel(1024, 2.00f, 1.0f, "");
            fparams.AddResolutionLevel(1280, 2.00f, 1.0f, "");
            fparams.AddResolutionLevel(1366, 2.00f, 1.0f, "");
            fparams.AddResolutionLevel(1440, 2.00f, 1.0f, "");
            fparams.AddResolutionLevel(1600, 2.00f, 1.0f, "");
            fparams.AddResolutionLevel(1920, 3.00f, 1.0f, "");
            fparams.AddResolutionLevel(2560, 4.00f, 1.0f, "");
            // Adds an extra level at the scaled-down width with scale 1; for a 1920x1080 setting
            // that width is 1920/3 = 640.
            fparams.AddResolutionLevel(SettingsManager.getFutileResByScreenRes().x, muliplier, resultMouseSpeed, "");
            fparams.shouldLerpToNearestResolutionLevel = true;
            fparams.origin = new Vector2(0.5f, 0.5f);
            Futile.instance.Init(fparams);
            CRSoundManager s = new CRSoundManager();
            AtlasLoader a = new AtlasLoader();
            Screen.showCursor = false;
            MouseManager mm = new MouseManager();
            Futile.stage.AddChild(mm);
            // sortZ 100 together with shouldSortByZ keeps the cursor node above pages, which are
            // given sortZ 1.
            mm.sortZ = 100;
            Futile.stage.shouldSortByZ = true;
            Futile.atlasManager.LoadImage("Fonts/visitor");
            Futile.atlasManager.LoadFont("emulogic", "Fonts/visitor", "Fonts/visitor", 0, 0);

            Futile.atlasManager.LoadImage("Fonts/emulogic32");
            Futile.atlasManager.LoadFont("emulogic32", "Fonts/emulogic32", "Fonts/emulogic32", 0, 0);

            Futile.atlasManager.LoadImage("Fonts/emulogic10");
            Futile.atlasManager.LoadFont("emulogic10", "Fonts/emulogic10", "Fonts/emulogic10", 0, 0);

            Futile.atlasManager.LoadImage("Atlases/blackScreen1080");
            Futile.atlasManager.LoadImage("Atlases/1080static");
            AtlasLoader.LoadAnAtlas("Atlases/", "specialFX");
            // With mouseAcceleration on, the system cursor is also locked.
            if (SettingsManager.mouseAcceleration)
            { Screen.lockCursor = true; }
            ChuckleSplash page = new ChuckleSplash();
            SwitchToFirstPage(page);
        }

    }

    void OnApplicationFocus(bool focusStatus)
    {
        // Window focus is written straight to PauseManager.viewingScreen, so losing focus sets it
        // false.
        PauseManager.viewingScreen = focusStatus;
    }
    public static void cleanUpCurrentScene()
    {
        // Stops the page's updates and empties it, but leaves the container itself on the stage;
        // this needs currentScene to have been set by SwitchToFirstPage first.
        currentScene.RemoveListenForUpdate();
        currentScene.RemoveAllChildren();
    }
    public void SwitchToFirstPage(FContainer page)
    {
        currentScene = page;
        Futile.stage.AddChild(page);
        currentScene.sortZ = 1f;
    }
    public static void switchToNewScene(FContainer page)
    {
        // The previous page leaves the stage before the new one becomes currentScene.
        removeCurrentPage();

        currentScene = page;
        Futile.stage.AddChild(page);
        currentScene.sortZ = 1f;
    }

    public static void removeCurrentPage()
    {
        Futile.stage.RemoveChild(currentScene);
    }
    // Update is called once per frame
    void Update()
    {


    }

}
