/*
 * Builds and runs an options screen as a container of sprites and labels. Two rows of ten crew
 * figures act as music and sound-effect volume steps, nine resolution sprites can be dragged onto
 * a drop spot, and four toggles flip mouse and scrolling flags in SettingsManager. The constructor
 * lays everything out and registers update, which each frame drifts background stars, handles
 * hover and clicks on volumes, resolutions and toggles, and watches for the Return label or
 * Escape. Leaving through returnButtonPressed or returnToMainMenu saves preferences, and if the
 * screen width differs from the width recorded at open, it sets one of the two static flags and
 * reloads the loaded level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Options : FContainer
{
	/// <summary>
	/// Raised just before an in-game exit reloads the level because the width changed, with
	/// SetResMainMenu lowered at the same point. The constructor clears both, so after either exit
	/// path at most one of the two is true.
	/// </summary>
	public static bool SetResRestart = false;

	/// <summary>
	/// Counterpart raised when the reload starts from the title-screen path, not from inside a
	/// game.
	/// </summary>
	public static bool SetResMainMenu = false;

	/// <summary>
	/// Index of the resolution sprite being dragged. 9999 means no drag is in progress, and
	/// crewGFXupdate ignores volume clicks unless it is 9999.
	/// </summary>
	private int selectedIndex = 9999;

	/// <summary>
	/// Index of the resolution sprite parked on the drop spot, or 9999 when none is.
	/// snapAllResolutionItemsBack leaves this one where it is.
	/// </summary>
	private int activeResolutionIndex = 9999;

	private Crewmen[] musicVolumes;

	private Crewmen[] soundVolumes;

	private FLabel music;

	private FLabel soundfx;

	private FLabel resolution;

	private FLabel returnLabel;

	/// <summary>
	/// Chosen music step. 0 means muted; clicks set 1 to 10. It is multiplied by 0.05 whenever it
	/// is written to SettingsManager, so step 10 is stored as 0.5.
	/// </summary>
	private float finalMusicVolume;

	private float finalSoundEffectsVolume;

	/// <summary>
	/// Centre of the drop spot. A dragged resolution sprite whose rectangle contains this point on
	/// release becomes active.
	/// </summary>
	private Vector2 resolutionSpot;

	private FSprite[] resolutionItems;

	private bool complete;

	private float finalResolution = 9999f;

	private FLabel mouseAccel;

	private FLabel InvertedMouse;

	private FLabel scrollSpeed;

	private FLabel edgeScroll;

	private FLabel invertMouse;

	private CRInfoObject mouseaccellONOFF;

	private CRInfoObject scrollspeedONOFF;

	private CRInfoObject edgescrollONOFF;

	private CRInfoObject invertmouseONFOFF;

	/// <summary>
	/// The four toggles in a fixed order: 0 mouse acceleration, 1 fast scroll, 2 edge scroll, 3
	/// invert mouse. HandleButtonClick picks the flag to flip by this index.
	/// </summary>
	private CRInfoObject[] buttons;

	private FLabel restartLabel;

	private FLabel exitTOSave;

	private List<BGStar> stars = new List<BGStar>();

	private MuteButton soundMute;

	private MuteButton musicMute;

	private FullScreenButton fullScreen;

	private bool inGame;

	private float width;

	private float height;

	/// <summary>
	/// Screen width when the screen opened. The exit paths compare it with Screen.width to decide
	/// whether to reload, and set it to 0 on a fullscreen change so the comparison differs for any
	/// nonzero width.
	/// </summary>
	private float prevResWidth = 99999f;

	/// <summary>
	/// Last nonzero music step, restored when mute is pressed a second time. It is kept at least 1
	/// so that unmuting always lands on an audible step.
	/// </summary>
	private float prevMusicVolume;

	private float prevSoundVolume;

	public Options(bool currentPlaying)
	{
		SetResRestart = false;
		SetResMainMenu = false;
		this.inGame = currentPlaying;
		// Recorded before anything here can change the resolution, so the exits can tell whether
		// the size moved while the screen was open.
		this.prevResWidth = Screen.width;
		FSprite p = new FSprite("whiteboarder");
		this.AddChild(p);
		// The whiteboarder sprite frames the panel. Return and the left toggle column are placed
		// relative to its edges.
		this.height = p.height;
		this.width = p.width;
		if (this.inGame)
		{
			// In game, a black backdrop stretched 1.5 times vertically is added over the scene
			// behind the panel.
			FSprite p2 = new FSprite("Atlases/blackScreen1080");
			p2.scaleY = 1.5f;
			this.AddChild(p2);
		}
		this.music = new FLabel("emulogic32", "MUSIC VOLUME");
		this.music.scale = 0.5f;
		this.soundfx = new FLabel("emulogic32", "SOUND EFFECTS VOLUME");
		this.soundfx.scale = 0.5f;
		this.resolution = new FLabel("emulogic32", "RESOLUTION");
		this.resolution.scale = 0.5f;
		this.AddChild(this.music);
		this.AddChild(this.soundfx);
		this.AddChild(this.resolution);
		this.music.y = 141f;
		// Each heading sits below the previous one by that label's text height plus 28 units. This
		// leaves room for the row that layoutVolumes places 35 units under each heading.
		this.soundfx.y = this.music.y - this.soundfx.textRect.height - 28f;
		this.resolution.y = this.soundfx.y - this.soundfx.textRect.height - 28f;
		this.exitTOSave = new FLabel("emulogic", "Settings will not be saved until you exit Options menu.");
		this.exitTOSave.scale = 0.5f;
		this.exitTOSave.y = -Futile.screen.halfHeight + 17f;
		this.AddChild(this.exitTOSave);
		this.soundMute = new MuteButton();
		// Puts the button right of the centred heading: a quarter of the text rect width (the
		// label is drawn at 0.5 scale), a 2 unit gap, then half the button width, so the button's
		// edge rather than its centre sits at the gap.
		this.soundMute.x = this.soundfx.x + this.soundfx.textRect.width / 4f + 2f + this.soundMute.width / 2f;
		this.soundMute.y = this.soundfx.y;
		this.AddChild(this.soundMute);
		this.musicMute = new MuteButton();
		this.musicMute.x = this.music.x + this.music.textRect.width / 4f + 2f + this.musicMute.width / 2f;
		this.musicMute.y = this.music.y;
		this.AddChild(this.musicMute);
		this.fullScreen = new FullScreenButton();
		this.fullScreen.x = this.resolution.x + this.resolution.textRect.width / 4f + 4f + this.fullScreen.width / 2f;
		this.fullScreen.y = this.resolution.y;
		this.AddChild(this.fullScreen);
		// The button starts from the saved fullscreen setting, not from Screen.fullScreen. The
		// exits compare the two to detect a change.
		if (SettingsManager.isFullScreen)
		{
			this.fullScreen.Fullscreen();
		}
		else
		{
			this.fullScreen.Windowed();
		}
		// Both layout calls need the headings and mute buttons above already placed. They position
		// rows under the headings, and layoutVolumes may call Mute on the buttons.
		this.layoutVolumes();
		this.layoutResolutions();
		this.ListenForUpdate(new Futile.FutileUpdateDelegate(this.update));
		this.returnLabel = new FLabel("emulogic", "Return");
		this.returnLabel.scale = 0.5f;
		// Return is anchored to the bottom-right corner of the panel, 10 units up from its lower
		// edge.
		this.returnLabel.y = -(p.height / 2f) + 10f;
		this.returnLabel.x = p.width / 2f - this.returnLabel.textRect.width / 2f;
		this.AddChild(this.returnLabel);
		this.mouseAccel = new FLabel("emulogic", "Mouse Acceleration");
		this.mouseAccel.scale = 0.5f;
		this.mouseAccel.y = -94f;
		this.mouseAccel.alignment = FLabelAlignment.Left;
		this.mouseAccel.x = -(p.width / 2f) + 10f;
		this.AddChild(this.mouseAccel);
		this.scrollSpeed = new FLabel("emulogic", "Fast Scroll Speed");
		this.scrollSpeed.scale = 0.5f;
		this.scrollSpeed.y = this.mouseAccel.y - 18f;
		this.scrollSpeed.alignment = FLabelAlignment.Left;
		this.scrollSpeed.x = this.mouseAccel.x;
		this.AddChild(this.scrollSpeed);
		this.edgeScroll = new FLabel("emulogic", "Mouse Edge Scrolling");
		this.edgeScroll.scale = 0.5f;
		this.edgeScroll.y = this.scrollSpeed.y - 18f;
		this.edgeScroll.alignment = FLabelAlignment.Left;
		this.edgeScroll.x = this.mouseAccel.x;
		this.AddChild(this.edgeScroll);
		this.invertMouse = new FLabel("emulogic", "Invert Mouse");
		this.invertMouse.scale = 0.5f;
		this.invertMouse.y = this.mouseAccel.y;
		this.invertMouse.alignment = FLabelAlignment.Left;
		// Invert Mouse starts a second column at x = 10, on the same row as Mouse Acceleration.
		this.invertMouse.x = 10f;
		this.AddChild(this.invertMouse);
		this.buttons = new CRInfoObject[4];
		this.mouseaccellONOFF = new CRInfoObject();
		this.scrollspeedONOFF = new CRInfoObject();
		this.edgescrollONOFF = new CRInfoObject();
		this.invertmouseONFOFF = new CRInfoObject();
		this.mouseaccellONOFF.hoverInfo = "Lock mouse to screen, game sets mouse position";
		this.scrollspeedONOFF.hoverInfo = "Scroll levels/camera quickly";
		this.edgescrollONOFF.hoverInfo = "Allow mouse to also scroll levels/camera";
		this.invertmouseONFOFF.hoverInfo = "invert the X and Y axis if your mouse";
		if (SettingsManager.mouseAcceleration)
		{
			this.mouseaccellONOFF.setSprite("autoON");
		}
		else
		{
			this.mouseaccellONOFF.setSprite("autoOFF");
		}
		if (SettingsManager.fastscrollSpeed)
		{
			this.scrollspeedONOFF.setSprite("autoON");
		}
		else
		{
			this.scrollspeedONOFF.setSprite("autoOFF");
		}
		if (SettingsManager.edgeScrolling)
		{
			this.edgescrollONOFF.setSprite("autoON");
		}
		else
		{
			this.edgescrollONOFF.setSprite("autoOFF");
		}
		if (SettingsManager.invertedMouse)
		{
			this.invertmouseONFOFF.setSprite("autoON");
		}
		else
		{
			this.invertmouseONFOFF.setSprite("autoOFF");
		}
		// Each toggle's id holds the hex colour it shows when not hovered. HandleButtonDisplay
		// switches it each frame between DBwhite and DBred to follow its flag.
		this.mouseaccellONOFF.id = this.DBwhite();
		this.scrollspeedONOFF.id = this.DBwhite();
		this.edgescrollONOFF.id = this.DBwhite();
		this.invertmouseONFOFF.id = this.DBwhite();
		this.buttons[0] = this.mouseaccellONOFF;
		this.buttons[1] = this.scrollspeedONOFF;
		this.buttons[2] = this.edgescrollONOFF;
		this.buttons[3] = this.invertmouseONFOFF;
		this.mouseaccellONOFF.y = this.mouseAccel.y;
		this.scrollspeedONOFF.y = this.scrollSpeed.y;
		this.edgescrollONOFF.y = this.edgeScroll.y;
		this.invertmouseONFOFF.y = this.invertMouse.y;
		// Toggle x is estimated from the character count at 6 units each. "Mouse Acceleration" has
		// 18 characters, so its toggle goes at label x + 108 + 7.
		this.mouseaccellONOFF.x = this.mouseAccel.x + (this.mouseAccel.text.Length * 6) + 7f;
		this.scrollspeedONOFF.x = this.scrollSpeed.x + (this.scrollSpeed.text.Length * 6) + 9f;
		this.edgescrollONOFF.x = this.edgeScroll.x + (this.edgeScroll.text.Length * 6) + 7f;
		this.invertmouseONFOFF.x = this.invertMouse.x + (this.invertMouse.text.Length * 6) + 9f;
		this.AddChild(this.mouseaccellONOFF);
		this.AddChild(this.scrollspeedONOFF);
		this.AddChild(this.edgescrollONOFF);
		this.AddChild(this.invertmouseONFOFF);
		// Star count scales with the screen at one star per 4 units of half width. A half width of
		// 480 gives 120 stars, spread at random over the whole screen.
		for (int i = 0; i < Futile.screen.halfWidth / 4f; i++)
		{
			BGStar bGStar = new BGStar();
			bGStar.setupRandomStar();
			// Rerolls the star until its sprite is not the asteroid, so only plain stars appear.
			// moveStars does the same for replacements.
			while (bGStar.getSpriteString() == "stars_asteroid")
			{
				bGStar.setupRandomStar();
			}
			this.stars.Add(bGStar);
			bGStar.x = UnityEngine.Random.Range(-Futile.screen.halfWidth, Futile.screen.halfWidth);
			bGStar.y = UnityEngine.Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);
			this.AddChild(bGStar);
			// Each star ends up moved to the back with sortZ -1, behind the panel and labels.
			bGStar.sortZ = 1f;
			if (bGStar.sortZ <= 1f)
			{
				bGStar.MoveToBack();
				bGStar.sortZ = -1f;
			}
		}
	}

	/// <summary>
	/// Commits the settings and leaves through the same steps as returnToMainMenu. Volumes are
	/// saved as step times 0.05, and the live screen size becomes the stored resolution. A mismatch
	/// between SettingsManager's fullscreen flag and the button updates the flag and zeroes
	/// prevResWidth, which forces a reload below.
	/// </summary>
	public void returnButtonPressed()
	{
		SettingsManager.setMusicVolume(this.finalMusicVolume * 0.05f);
		SettingsManager.setSoundEffectVolume(this.finalSoundEffectsVolume * 0.05f);
		// Stores Screen.width and Screen.height rather than finalResolution.
		SettingsManager.setCurrentResolution(Screen.width, Screen.height);
		if (!SettingsManager.isFullScreen && this.fullScreen.isFullScreen)
		{
			SettingsManager.isFullScreen = true;
			this.prevResWidth = 0f;
		}
		else if (SettingsManager.isFullScreen && !this.fullScreen.isFullScreen)
		{
			SettingsManager.isFullScreen = false;
			this.prevResWidth = 0f;
		}
		// Logs the screen size being saved.
		Debug.Log("" + Screen.width + " " + Screen.height);
		SettingsManager.saveUserPrefs();
		// Detaches the screen and unpauses before any reload or scene switch.
		this.removeOptionsScreen();
		if (this.inGame)
		{
			PauseManager.pause = false;
			// In game, a width change saves a temporary game, clears SpaceManager and reloads the
			// level with SetResRestart raised. Without a change, the game simply resumes.
			if (this.prevResWidth != Screen.width)
			{
				SaveDataManager.tempSaveGame(UIManager.GetInstance());
				SpaceManager.clear();
				Options.SetResMainMenu = false;
				Options.SetResRestart = true;
				Application.LoadLevel(Application.loadedLevel);
			}
		}
		else
		{
			this.removeOptionsScreen();
			this.RemoveListenForUpdate();
			if (this.prevResWidth != Screen.width)
			{
				// From the title path, a width change reloads the level with SetResMainMenu raised
				// instead.
				Options.SetResRestart = false;
				Options.SetResMainMenu = true;
				Application.LoadLevel(Application.loadedLevel);
			}
			else
			{
				// Without a width change, a new title screen is built and run through 60 update
				// calls before it is shown. It is then given a NewLoadQuiteScreen child that
				// points back at it, and becomes the current scene.
				TitleScreen titleScreen = new TitleScreen();
				for (int i = 0; i < 60; i++)
				{
					titleScreen.update();
				}
				titleScreen.options = new NewLoadQuiteScreen();
				titleScreen.AddChild(titleScreen.options);
				titleScreen.options.title = titleScreen;
				SceneManager.switchToNewScene(titleScreen);
			}
		}
	}

	/// <summary>
	/// Hit box for Return, estimated from the text length at 20 units per character and 20 units
	/// tall, centred on the label. "Return" gives a box 120 wide and 20 high.
	/// </summary>
	private Rect returnRect()
	{
		float labelWidth = this.returnLabel.text.Length * 20;
		Rect result = new Rect(this.returnLabel.x - labelWidth / 2f, this.returnLabel.y - 10f, labelWidth, 20f);
		return result;
	}

	/// <summary>
	/// Axis-aligned box centred on the sprite's position, using its width and height. It serves
	/// both for picking a resolution sprite and for the drop test against the spot.
	/// </summary>
	private Rect getRectForSprite(FSprite sprite)
	{
		Rect result = new Rect(sprite.x - sprite.width / 2f, sprite.y - sprite.height / 2f, sprite.width, sprite.height);
		return result;
	}

	/// <summary>
	/// Creates ten random human crewmen per row as volume steps, from x -180 to 180 in steps of 40
	/// and 35 units below each heading. They start dimmed to 0.1 alpha with hidden health bars. The
	/// saved volume times 20 is truncated to a step: 0.5 gives step 10, so the figure at index 9
	/// starts lit and selected.
	/// </summary>
	private void layoutVolumes()
	{
		this.musicVolumes = new Crewmen[10];
		this.soundVolumes = new Crewmen[10];
		float stepX = -180f;
		float musicY = this.music.y - 35f;
		float soundY = this.soundfx.y - 35f;
		float stepSpacing = 40f;
		for (int i = 0; i < 10; i++)
		{
			this.musicVolumes[i] = CrewGenerator.createRandomCrewmen("human");
			this.soundVolumes[i] = CrewGenerator.createRandomCrewmen("human");
			this.musicVolumes[i].dontTalk = true;
			this.soundVolumes[i].dontTalk = true;
			this.soundVolumes[i].pauseNeeds = true;
			this.musicVolumes[i].pauseNeeds = true;
			this.musicVolumes[i].onGround = true;
			this.soundVolumes[i].onGround = true;
			this.soundVolumes[i].pauseNeeds = true;
			this.musicVolumes[i].pauseNeeds = true;
			this.AddChild(this.musicVolumes[i]);
			this.AddChild(this.soundVolumes[i]);
			this.soundVolumes[i].x = stepX;
			this.musicVolumes[i].x = stepX;
			this.soundVolumes[i].y = soundY;
			this.musicVolumes[i].y = musicY;
			stepX += stepSpacing;
			this.soundVolumes[i].alpha = 0.1f;
			this.musicVolumes[i].alpha = 0.1f;
			this.musicVolumes[i].SetHealthBarAlpha(0f);
			this.soundVolumes[i].SetHealthBarAlpha(0f);
		}
		int musicStep = (int)(SettingsManager.getMusicVolume() * 20f);
		int soundStep = (int)(SettingsManager.getSoundFXVolume() * 20f);
		this.finalMusicVolume = musicStep;
		this.finalSoundEffectsVolume = soundStep;
		this.prevMusicVolume = musicStep;
		this.prevSoundVolume = soundStep;
		// A zero step starts muted. prev is raised to 1 so that pressing mute again restores step
		// 1 instead of silence.
		if (this.prevMusicVolume == 0f)
		{
			this.prevMusicVolume = 1f;
			this.musicMute.Mute();
		}
		if (this.prevSoundVolume == 0f)
		{
			this.prevSoundVolume = 1f;
			this.soundMute.Mute();
		}
		// The figure index is the step minus one, so step 0 lights no figure.
		if (musicStep > 0)
		{
			this.musicVolumes[musicStep - 1].alpha = 1f;
			this.musicVolumes[musicStep - 1].isSelected = true;
		}
		if (soundStep > 0)
		{
			this.soundVolumes[soundStep - 1].alpha = 1f;
			this.soundVolumes[soundStep - 1].isSelected = true;
		}
	}

	/// <summary>
	/// Places a drop spot under the Resolution heading and nine resolution sprites in a row from x
	/// -180 to 140, 40 apart, 20 units below the spot's lower edge. The sprite whose width matches
	/// the stored resolution is moved onto the spot and made active. If no width matches, nothing
	/// is active and finalResolution stays 9999.
	/// </summary>
	private void layoutResolutions()
	{
		FSprite fSprite = new FSprite("resolutionSpot");
		fSprite.y = this.resolution.y - fSprite.height / 2f - 8f;
		this.resolutionSpot = new Vector2(fSprite.x, fSprite.y);
		this.AddChild(fSprite);
		this.resolutionItems = new FSprite[9];
		this.resolutionItems[0] = new FSprite("800x600");
		this.resolutionItems[1] = new FSprite("1024x768");
		this.resolutionItems[2] = new FSprite("1280x800");
		this.resolutionItems[3] = new FSprite("1366x768");
		this.resolutionItems[4] = new FSprite("1440x900");
		this.resolutionItems[5] = new FSprite("1600x900");
		this.resolutionItems[6] = new FSprite("1680x1050");
		this.resolutionItems[7] = new FSprite("1920x1080");
		this.resolutionItems[8] = new FSprite("2560x1440");
		float itemX = -180f;
		float rowY = fSprite.y - fSprite.height / 2f - 20f;
		float itemSpacing = 40f;
		for (int i = 0; i < 9; i++)
		{
			this.resolutionItems[i].x = itemX;
			this.resolutionItems[i].y = rowY;
			this.AddChild(this.resolutionItems[i]);
			itemX += itemSpacing;
		}
		// Matches by width alone. Each listed size has a distinct width, so 1024x768 and 1366x768
		// are still told apart.
		float x = SettingsManager.getCurrentResolution().x;
		if (x == 1024f)
		{
			this.resolutionItems[1].x = this.resolutionSpot.x;
			this.resolutionItems[1].y = this.resolutionSpot.y;
			this.activeResolutionIndex = 1;
			this.finalResolution = 1024f;
		}
		else if (x == 1280f)
		{
			this.resolutionItems[2].x = this.resolutionSpot.x;
			this.resolutionItems[2].y = this.resolutionSpot.y;
			this.activeResolutionIndex = 2;
			this.finalResolution = 1280f;
		}
		else if (x == 1366f)
		{
			this.resolutionItems[3].x = this.resolutionSpot.x;
			this.resolutionItems[3].y = this.resolutionSpot.y;
			this.activeResolutionIndex = 3;
			this.finalResolution = 1366f;
		}
		else if (x == 1440f)
		{
			this.resolutionItems[4].x = this.resolutionSpot.x;
			this.resolutionItems[4].y = this.resolutionSpot.y;
			this.activeResolutionIndex = 4;
			this.finalResolution = 1440f;
		}
		else if (x == 1600f)
		{
			this.resolutionItems[5].x = this.resolutionSpot.x;
			this.resolutionItems[5].y = this.resolutionSpot.y;
			this.activeResolutionIndex = 5;
			this.finalResolution = 1600f;
		}
		else if (x == 1680f)
		{
			this.resolutionItems[6].x = this.resolutionSpot.x;
			this.resolutionItems[6].y = this.resolutionSpot.y;
			this.activeResolutionIndex = 6;
			this.finalResolution = 1680f;
		}
		else if (x == 1920f)
		{
			this.resolutionItems[7].x = this.resolutionSpot.x;
			this.resolutionItems[7].y = this.resolutionSpot.y;
			this.activeResolutionIndex = 7;
			this.finalResolution = 1920f;
		}
		else if (x == 2560f)
		{
			this.resolutionItems[8].x = this.resolutionSpot.x;
			this.resolutionItems[8].y = this.resolutionSpot.y;
			this.activeResolutionIndex = 8;
			this.finalResolution = 2560f;
		}
		else if (x == 800f)
		{
			this.resolutionItems[0].x = this.resolutionSpot.x;
			this.resolutionItems[0].y = this.resolutionSpot.y;
			this.activeResolutionIndex = 0;
			this.finalResolution = 800f;
		}
		// The restart notice stays hidden until a drag takes the active resolution off the spot.
		this.restartLabel = new FLabel("emulogic", "Interstellaria will need to restart to change resolution");
		this.restartLabel.scale = 0.5f;
		this.restartLabel.color = Color.red;
		this.restartLabel.y = -Futile.screen.halfHeight + 10f;
		this.AddChild(this.restartLabel);
		this.restartLabel.isVisible = false;
	}

	/// <summary>
	/// Tints the mute and fullscreen buttons lime while the mouse is over them and white otherwise.
	/// The hover sound plays only on the frame the tint changes. Toggles behave the same way but
	/// fall back to the colour in their id, and a left release over a toggle calls
	/// HandleButtonClick with its index.
	/// </summary>
	private void HandleHighlights()
	{
		if (this.soundMute.boundingBox().Contains(base.GetLocalMousePosition()))
		{
			if (this.soundMute.currentColor() != base.HexToColor(base.DBlime()))
			{
				this.soundMute.setColor(base.HexToColor(base.DBlime()));
				CRSoundManager.playSoundEffect("hoveroption");
			}
		}
		else if (this.soundMute.currentColor() != Color.white)
		{
			this.soundMute.setColor(Color.white);
		}
		if (this.musicMute.boundingBox().Contains(base.GetLocalMousePosition()))
		{
			if (this.musicMute.currentColor() != base.HexToColor(base.DBlime()))
			{
				this.musicMute.setColor(base.HexToColor(base.DBlime()));
				CRSoundManager.playSoundEffect("hoveroption");
			}
		}
		else if (this.musicMute.currentColor() != Color.white)
		{
			this.musicMute.setColor(Color.white);
		}
		if (this.fullScreen.boundingBox().Contains(base.GetLocalMousePosition()))
		{
			if (this.fullScreen.currentColor() != base.HexToColor(base.DBlime()))
			{
				this.fullScreen.setColor(base.HexToColor(base.DBlime()));
				CRSoundManager.playSoundEffect("hoveroption");
			}
		}
		else if (this.fullScreen.currentColor() != Color.white)
		{
			this.fullScreen.setColor(Color.white);
		}
		// Runs before the loop so the resting colours follow this frame's flags. A click inside
		// the loop shows its new colour from the next frame.
		this.HandleButtonDisplay();
		for (int i = 0; i < this.buttons.Length; i++)
		{
			if (this.buttons[i].boundingBox().Contains(base.GetLocalMousePosition()))
			{
				// Hovering a toggle also feeds its hoverInfo text to the hover info manager.
				HoverInfoManager.checkIfHovering(this.buttons[i]);
				if (Input.GetMouseButtonUp(0))
				{
					this.HandleButtonClick(i);
				}
				if (this.buttons[i].currentColor() != base.HexToColor(base.DBlime()))
				{
					this.buttons[i].setColor(base.HexToColor(base.DBlime()));
					CRSoundManager.playSoundEffect("hoveroption");
				}
			}
			else if (this.buttons[i].currentColor() != base.HexToColor(this.buttons[i].id))
			{
				this.buttons[i].setColor(base.HexToColor(this.buttons[i].id));
			}
		}
	}

	/// <summary>
	/// Flips the SettingsManager flag for index i, in the order of buttons, and swaps the sprite
	/// between autoON and autoOFF. Any other index does nothing. The flags change at once, while
	/// volumes and resolution are only saved on exit.
	/// </summary>
	public void HandleButtonClick(int i)
	{
		if (i == 0)
		{
			if (!SettingsManager.mouseAcceleration)
			{
				SettingsManager.mouseAcceleration = true;
				this.buttons[i].setElement(Futile.atlasManager.GetElementWithName("autoON"));
				// Turning mouse acceleration on or off also locks or unlocks the cursor
				// immediately.
				Screen.lockCursor = true;
			}
			else
			{
				SettingsManager.mouseAcceleration = false;
				this.buttons[i].setElement(Futile.atlasManager.GetElementWithName("autoOFF"));
				Screen.lockCursor = false;
			}
		}
		else if (i == 1)
		{
			if (!SettingsManager.fastscrollSpeed)
			{
				SettingsManager.fastscrollSpeed = true;
				this.buttons[i].setElement(Futile.atlasManager.GetElementWithName("autoON"));
			}
			else
			{
				SettingsManager.fastscrollSpeed = false;
				this.buttons[i].setElement(Futile.atlasManager.GetElementWithName("autoOFF"));
			}
		}
		else if (i == 2)
		{
			if (!SettingsManager.edgeScrolling)
			{
				SettingsManager.edgeScrolling = true;
				this.buttons[i].setElement(Futile.atlasManager.GetElementWithName("autoON"));
			}
			else
			{
				SettingsManager.edgeScrolling = false;
				this.buttons[i].setElement(Futile.atlasManager.GetElementWithName("autoOFF"));
			}
		}
		else if (i == 3)
		{
			if (!SettingsManager.invertedMouse)
			{
				SettingsManager.invertedMouse = true;
				this.buttons[i].setElement(Futile.atlasManager.GetElementWithName("autoON"));
			}
			else
			{
				SettingsManager.invertedMouse = false;
				this.buttons[i].setElement(Futile.atlasManager.GetElementWithName("autoOFF"));
			}
		}
	}

	/// <summary>
	/// Maps each flag to its toggle's resting colour: off gives DBred and on gives DBwhite. It
	/// writes id only when the value differs.
	/// </summary>
	public void HandleButtonDisplay()
	{
		if (!SettingsManager.mouseAcceleration)
		{
			if (this.mouseaccellONOFF.id != this.DBred())
			{
				this.mouseaccellONOFF.id = this.DBred();
			}
		}
		else if (this.mouseaccellONOFF.id != this.DBwhite())
		{
			this.mouseaccellONOFF.id = this.DBwhite();
		}
		if (!SettingsManager.invertedMouse)
		{
			if (this.invertmouseONFOFF.id != this.DBred())
			{
				this.invertmouseONFOFF.id = this.DBred();
			}
		}
		else if (this.invertmouseONFOFF.id != this.DBwhite())
		{
			this.invertmouseONFOFF.id = this.DBwhite();
		}
		if (!SettingsManager.edgeScrolling)
		{
			if (this.edgescrollONOFF.id != this.DBred())
			{
				this.edgescrollONOFF.id = this.DBred();
			}
		}
		else if (this.edgescrollONOFF.id != this.DBwhite())
		{
			this.edgescrollONOFF.id = this.DBwhite();
		}
		if (!SettingsManager.fastscrollSpeed)
		{
			if (this.scrollspeedONOFF.id != this.DBred())
			{
				this.scrollspeedONOFF.id = this.DBred();
			}
		}
		else if (this.scrollspeedONOFF.id != this.DBwhite())
		{
			this.scrollspeedONOFF.id = this.DBwhite();
		}
	}

	/// <summary>
	/// Returns every resolution sprite except the active one to its row slot, 40 units apart from x
	/// -180. The row sits a fixed 54 units below the spot centre.
	/// </summary>
	private void snapAllResolutionItemsBack()
	{
		float itemX = -180f;
		float rowY = this.resolutionSpot.y - 29f - 25f;
		float itemSpacing = 40f;
		for (int i = 0; i < 9; i++)
		{
			if (i != this.activeResolutionIndex)
			{
				this.resolutionItems[i].x = itemX;
				this.resolutionItems[i].y = rowY;
			}
			itemX += itemSpacing;
		}
	}

	/// <summary>
	/// Per-frame driver registered in the constructor. Outside a game it also ticks the frame
	/// limiter, the hover info (creating its manager on the stage if none exists) and the sound
	/// manager. Volumes and resolutions are handled before HandleHighlights, and a release over
	/// Return takes precedence over Escape.
	/// </summary>
	public new void update()
	{
		if (!this.inGame)
		{
			FPSlocker.Update();
			if (HoverInfoManager.getInstance() == null)
			{
				HoverInfoManager child = new HoverInfoManager();
				Futile.stage.AddChild(child);
			}
			HoverInfoManager.update();
		}
		this.moveStars();
		if (!this.inGame)
		{
			CRSoundManager.getInstance().update();
		}
		Vector2 localMousePosition = base.GetLocalMousePosition();
		this.crewGFXupdate(localMousePosition);
		this.resolutionsUpdate(localMousePosition);
		this.HandleHighlights();
		// A left release inside the Return box flips the label colour and exits at once through
		// returnButtonPressed.
		if (Input.GetMouseButtonUp(0) && this.returnRect().Contains(localMousePosition))
		{
			if (this.returnLabel.color != Color.red)
			{
				this.returnLabel.color = Color.red;
			}
			else
			{
				this.returnLabel.color = Color.white;
			}
			this.returnButtonPressed();
		}
		else
		{
			if (Input.GetKeyUp(KeyCode.Escape))
			{
				// complete latches on Escape, and once it is true, returnToMainMenu runs and the
				// click sound plays.
				this.complete = true;
			}
			if (this.complete)
			{
				this.returnToMainMenu();
				CRSoundManager.playSoundEffect("click");
			}
		}
	}

	/// <summary>
	/// Drag-and-drop for the resolution sprites, plus the fullscreen click. A press over a sprite
	/// starts a drag, and while the button is held the sprite follows the mouse. On release, a
	/// sprite whose rectangle covers the spot centre becomes active and is applied at once. If
	/// instead the active sprite was dragged off, nothing is active, finalResolution reverts to the
	/// stored width and the restart notice shows. All others then snap back and the drag ends.
	/// </summary>
	private void resolutionsUpdate(Vector2 v)
	{
		if (Input.GetMouseButtonUp(0) && this.fullScreen.boundingBox().Contains(v))
		{
			// Toggles Screen.fullScreen itself at once. SettingsManager learns of the change only
			// on exit, through the button state.
			if (!Screen.fullScreen)
			{
				Screen.fullScreen = true;
				Futile.screen.SwitchOrientation(ScreenOrientation.AutoRotation);
				this.fullScreen.Fullscreen();
			}
			else
			{
				Screen.fullScreen = false;
				Futile.screen.SwitchOrientation(ScreenOrientation.AutoRotation);
				this.fullScreen.Windowed();
			}
		}
		else if (this.selectedIndex != 9999)
		{
			if (Input.GetMouseButton(0))
			{
				this.resolutionItems[this.selectedIndex].x = v.x;
				this.resolutionItems[this.selectedIndex].y = v.y;
			}
			if (Input.GetMouseButtonUp(0))
			{
				if (this.getRectForSprite(this.resolutionItems[this.selectedIndex]).Contains(this.resolutionSpot))
				{
					this.resolutionItems[this.selectedIndex].x = this.resolutionSpot.x;
					this.resolutionItems[this.selectedIndex].y = this.resolutionSpot.y;
					this.activeResolutionIndex = this.selectedIndex;
					this.setOptionsResolution();
				}
				else if (this.activeResolutionIndex == this.selectedIndex)
				{
					this.activeResolutionIndex = 9999;
					this.finalResolution = SettingsManager.getCurrentResolution().x;
					if (!this.restartLabel.isVisible)
					{
						this.restartLabel.isVisible = true;
					}
				}
				this.snapAllResolutionItemsBack();
				this.selectedIndex = 9999;
			}
		}
		else if (Input.GetMouseButtonDown(0))
		{
			// The first sprite whose rectangle contains the press is picked, and it jumps to the
			// mouse.
			for (int i = 0; i < 9; i++)
			{
				if (this.getRectForSprite(this.resolutionItems[i]).Contains(v))
				{
					CRSoundManager.playSoundEffect("click");
					this.selectedIndex = i;
					this.resolutionItems[this.selectedIndex].x = v.x;
					this.resolutionItems[this.selectedIndex].y = v.y;
					break;
				}
			}
		}
	}

	/// <summary>
	/// Applies the active index's size immediately, using the button's fullscreen state, and sets
	/// Futile.displayScale: 1.5 for 800x600, 2 for widths 1024 to 1600, 3 for 1680 and 1920, and 4
	/// for 2560. An index outside 0 to 8 changes nothing except the orientation call.
	/// </summary>
	private void setOptionsResolution()
	{
		if (this.activeResolutionIndex == 1)
		{
			this.finalResolution = 1024f;
			Screen.SetResolution(1024, 768, this.fullScreen.isFullScreen);
			Futile.displayScale = 2f;
		}
		else if (this.activeResolutionIndex == 2)
		{
			this.finalResolution = 1280f;
			Screen.SetResolution(1280, 800, this.fullScreen.isFullScreen);
			Futile.displayScale = 2f;
		}
		else if (this.activeResolutionIndex == 3)
		{
			this.finalResolution = 1366f;
			Screen.SetResolution(1366, 768, this.fullScreen.isFullScreen);
			Futile.displayScale = 2f;
		}
		else if (this.activeResolutionIndex == 4)
		{
			this.finalResolution = 1440f;
			Screen.SetResolution(1440, 900, this.fullScreen.isFullScreen);
			Futile.displayScale = 2f;
		}
		else if (this.activeResolutionIndex == 5)
		{
			this.finalResolution = 1600f;
			Screen.SetResolution(1600, 900, this.fullScreen.isFullScreen);
			Futile.displayScale = 2f;
		}
		else if (this.activeResolutionIndex == 6)
		{
			this.finalResolution = 1680f;
			Screen.SetResolution(1680, 1050, this.fullScreen.isFullScreen);
			Futile.displayScale = 3f;
		}
		else if (this.activeResolutionIndex == 7)
		{
			this.finalResolution = 1920f;
			Screen.SetResolution(1920, 1080, this.fullScreen.isFullScreen);
			Futile.displayScale = 3f;
		}
		else if (this.activeResolutionIndex == 8)
		{
			this.finalResolution = 2560f;
			Screen.SetResolution(2560, 1440, this.fullScreen.isFullScreen);
			Futile.displayScale = 4f;
		}
		else if (this.activeResolutionIndex == 0)
		{
			this.finalResolution = 800f;
			Screen.SetResolution(800, 600, this.fullScreen.isFullScreen);
			Futile.displayScale = 1.5f;
		}
		Futile.screen.SwitchOrientation(ScreenOrientation.AutoRotation);
	}

	private void saveNewResolutionToGame(Vector2 res)
	{
	}

	/// <summary>
	/// Escape path. It saves exactly as returnButtonPressed does. Outside a game it stops updates
	/// and clears children, then either reloads with SetResMainMenu raised or builds a fresh title
	/// screen. In game it detaches and unpauses, and reloads with SetResRestart raised only if the
	/// width changed.
	/// </summary>
	private void returnToMainMenu()
	{
		SettingsManager.setMusicVolume(this.finalMusicVolume * 0.05f);
		SettingsManager.setSoundEffectVolume(this.finalSoundEffectsVolume * 0.05f);
		SettingsManager.setCurrentResolution(Screen.width, Screen.height);
		if (!SettingsManager.isFullScreen && this.fullScreen.isFullScreen)
		{
			SettingsManager.isFullScreen = true;
			this.prevResWidth = 0f;
		}
		else if (SettingsManager.isFullScreen && !this.fullScreen.isFullScreen)
		{
			SettingsManager.isFullScreen = false;
			this.prevResWidth = 0f;
		}
		SettingsManager.saveUserPrefs();
		if (!this.inGame)
		{
			this.RemoveListenForUpdate();
			this.RemoveAllChildren();
			if (this.prevResWidth != Screen.width)
			{
				Options.SetResRestart = false;
				Options.SetResMainMenu = true;
				Application.LoadLevel(Application.loadedLevel);
			}
			else
			{
				TitleScreen titleScreen = new TitleScreen();
				for (int i = 0; i < 60; i++)
				{
					titleScreen.update();
				}
				titleScreen.options = new NewLoadQuiteScreen();
				titleScreen.AddChild(titleScreen.options);
				titleScreen.options.title = titleScreen;
				SceneManager.switchToNewScene(titleScreen);
			}
		}
		else
		{
			this.removeOptionsScreen();
			if (this.prevResWidth != Screen.width)
			{
				SaveDataManager.tempSaveGame(UIManager.GetInstance());
				SpaceManager.clear();
				Options.SetResMainMenu = false;
				Options.SetResRestart = true;
				Application.LoadLevel(Application.loadedLevel);
			}
		}
	}

	/// <summary>
	/// Teardown shared by the exits: clears the children, stops updates, detaches from the parent
	/// and unpauses the game.
	/// </summary>
	private void removeOptionsScreen()
	{
		this.RemoveAllChildren();
		this.RemoveListenForUpdate();
		this.RemoveFromContainer();
		PauseManager.pause = false;
	}

	/// <summary>
	/// Handles both volume rows each frame. A left release with no resolution drag counts as a
	/// click. On a mute button it toggles between step 0 and the remembered step; on a figure it
	/// sets that step, writes step times 0.05 and unmutes. Hover brightens unselected figures, and
	/// a selected figure whose step no longer matches is dimmed with a click sound, leaving one lit
	/// per row.
	/// </summary>
	private void crewGFXupdate(Vector2 v)
	{
		bool clicked = false;
		if (Input.GetMouseButtonUp(0) && this.selectedIndex == 9999)
		{
			clicked = true;
			if (this.musicMute.boundingBox().Contains(v))
			{
				if (this.finalMusicVolume > 0f)
				{
					this.finalMusicVolume = 0f;
					SettingsManager.setMusicVolume(this.finalMusicVolume * 0.05f);
					// Only music changes call adjustCurrentMusicToSound, so the playing track
					// follows the new level straight away.
					CRSoundManager.adjustCurrentMusicToSound();
					this.musicMute.Mute();
				}
				else
				{
					this.finalMusicVolume = this.prevMusicVolume;
					// Guard so that unmuting never restores silence.
					if (this.finalMusicVolume <= 0f)
					{
						this.finalMusicVolume = 1f;
						this.prevMusicVolume = 1f;
					}
					SettingsManager.setMusicVolume(this.finalMusicVolume * 0.05f);
					CRSoundManager.adjustCurrentMusicToSound();
					this.musicMute.unMute();
				}
			}
			if (this.soundMute.boundingBox().Contains(v))
			{
				if (this.finalSoundEffectsVolume > 0f)
				{
					this.finalSoundEffectsVolume = 0f;
					SettingsManager.setSoundEffectVolume(this.finalSoundEffectsVolume * 0.05f);
					this.soundMute.Mute();
				}
				else
				{
					this.finalSoundEffectsVolume = this.prevSoundVolume;
					SettingsManager.setSoundEffectVolume(this.finalSoundEffectsVolume * 0.05f);
					this.soundMute.unMute();
				}
			}
		}
		for (int i = 0; i < 10; i++)
		{
			this.musicVolumes[i].update();
			this.soundVolumes[i].update();
			// Step n selects the figure at index n-1, so finalMusicVolume 4 lights index 3. A step
			// of 0 selects none.
			if ((i + 1) == this.finalMusicVolume && !this.musicVolumes[i].isSelected)
			{
				this.musicVolumes[i].isSelected = true;
				this.musicVolumes[i].alpha = 1f;
			}
			if ((i + 1) == this.finalSoundEffectsVolume && !this.soundVolumes[i].isSelected)
			{
				this.soundVolumes[i].isSelected = true;
				this.soundVolumes[i].alpha = 1f;
			}
			if (!this.soundVolumes[i].isSelected && this.soundVolumes[i].boundingBox().Contains(base.GetLocalMousePosition()))
			{
				if (this.soundVolumes[i].alpha != 1f)
				{
					CRSoundManager.playSoundEffect("hoveroption");
					this.soundVolumes[i].alpha = 1f;
				}
			}
			else if (!this.soundVolumes[i].isSelected)
			{
				this.soundVolumes[i].alpha = 0.1f;
			}
			if (!this.musicVolumes[i].isSelected && this.musicVolumes[i].boundingBox().Contains(base.GetLocalMousePosition()))
			{
				if (this.musicVolumes[i].alpha != 1f)
				{
					CRSoundManager.playSoundEffect("hoveroption");
					this.musicVolumes[i].alpha = 1f;
				}
			}
			else if (!this.musicVolumes[i].isSelected)
			{
				this.musicVolumes[i].alpha = 0.1f;
			}
			if (clicked)
			{
				// Because of the else-if, a click is tested against the music figure first, and at
				// each index only one row can take it.
				if (this.musicVolumes[i].boundingBox().Contains(v))
				{
					this.finalMusicVolume = i + 1;
					this.prevMusicVolume = i + 1;
					SettingsManager.setMusicVolume(this.finalMusicVolume * 0.05f);
					CRSoundManager.adjustCurrentMusicToSound();
					CRSoundManager.playSoundEffect("click");
					this.musicVolumes[i].alpha = 1f;
					this.musicVolumes[i].isSelected = true;
					if (this.musicMute.isMuted)
					{
						this.musicMute.unMute();
					}
				}
				else if (this.soundVolumes[i].boundingBox().Contains(v))
				{
					this.finalSoundEffectsVolume = i + 1;
					this.prevSoundVolume = i + 1;
					SettingsManager.setSoundEffectVolume(this.finalSoundEffectsVolume * 0.05f);
					CRSoundManager.playSoundEffect("click");
					this.soundVolumes[i].alpha = 1f;
					this.soundVolumes[i].isSelected = true;
					if (this.soundMute.isMuted)
					{
						this.soundMute.unMute();
					}
				}
			}
			else
			{
				// Stale selections are cleared only on frames without a click, so a figure
				// deselected by a click dims on the next frame.
				if (this.musicVolumes[i].isSelected && (i + 1) != this.finalMusicVolume)
				{
					CRSoundManager.playSoundEffect("click");
					this.musicVolumes[i].isSelected = false;
					this.musicVolumes[i].alpha = 0.1f;
				}
				if (this.soundVolumes[i].isSelected && (i + 1) != this.finalSoundEffectsVolume)
				{
					CRSoundManager.playSoundEffect("click");
					this.soundVolumes[i].isSelected = false;
					this.soundVolumes[i].alpha = 0.1f;
				}
			}
		}
	}

	/// <summary>
	/// Drifts each star left by -0.0001 times its speed multiplier, SettingsManager.modspeed and
	/// the frame time. Stars fully past the left edge are gathered, and the same number of new
	/// non-asteroid stars are added beyond the right edge at random heights and sent to the back.
	/// The gathered stars are removed only after the loop, so the list is never changed while it is
	/// being indexed.
	/// </summary>
	private void moveStars()
	{
		float driftSpeed = -0.0001f;
		int goneCount = 0;
		List<BGStar> list = null;
		for (int i = 0; i < this.stars.Count; i++)
		{
			this.stars[i].x += driftSpeed * this.stars[i].multiplayerSpeed * SettingsManager.modspeed * Time.deltaTime;
			if (this.stars[i].x < -Futile.screen.halfWidth - this.stars[i].width / 2f)
			{
				if (list == null)
				{
					list = new List<BGStar>();
				}
				list.Add(this.stars[i]);
				goneCount++;
			}
		}
		if (goneCount > 0)
		{
			for (int j = 0; j < goneCount; j++)
			{
				BGStar bGStar = new BGStar();
				bGStar.setupRandomStar();
				while (bGStar.getSpriteString() == "stars_asteroid")
				{
					bGStar.setupRandomStar();
				}
				this.stars.Add(bGStar);
				bGStar.sortZ = 1f;
				// A new star starts between one and two of its widths past the right edge, so it
				// drifts in from off screen.
				bGStar.x = UnityEngine.Random.Range(Futile.screen.halfWidth + bGStar.width * 2f, Futile.screen.halfWidth + bGStar.width);
				bGStar.y = UnityEngine.Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);
				this.AddChild(bGStar);
				bGStar.MoveToBack();
			}
		}
		if (list != null)
		{
			foreach (BGStar current in list)
			{
				current.RemoveAllChildren();
				current.RemoveFromContainer();
				this.stars.Remove(current);
			}
			list.Clear();
		}
	}
}
