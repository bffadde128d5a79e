/*
 * Shows a full-screen save menu with three save slots over the running game, and a starfield
 * scrolling behind it. The constructor lays out the slots, the labels and the stars. It then
 * registers update to run every frame. update handles hover highlighting and scrolls the stars.
 * After that it either drives a pending save or delete through YesNoPrompt, or, when neither is
 * pending, runs the fade-in and handles clicks. selectedSave (1–3, or 9999 for none) is the state
 * that save, delete and slot highlighting all depend on. Finishing a save or a delete tears the
 * screen down through removeSaveScreen; a delete then also builds a fresh screen in the same
 * place.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using UnityEngine;
using System.Collections.Generic;
using Buildings;
using System.Timers;

public class SaveScreen : FContainer
{

    /// <summary>
    /// Static, so it is shared by every instance; the constructor sets it to true.
    /// </summary>
    public static bool isUp = false;

    /// <summary>
    /// Index 0..2 holds the figure for slot 1..3. createCrewmanButtons fills every entry with a
    /// random placeholder, and ShowSaveLabels swaps in the saved captain for each occupied slot.
    /// </summary>
    private Crewmen[] SaveFiles;
    /// <summary>
    /// One container per slot. Its alpha is the slot's highlight level, and its y position is what
    /// Save1Rect, Save2Rect and Save3Rect build their hit boxes from.
    /// </summary>
    private FContainer save1container = new FContainer();
    private FContainer save2container = new FContainer();
    private FContainer save3container = new FContainer();

    /// <summary>
    /// Its wipe amounts start at 0 and are raised toward 1 in update, but only after all three
    /// slots have faded in.
    /// </summary>
    private FWipeSprite boarder;
    private FLabel clear;
    private FLabel save;
    private FLabel returnLabel;

    /// <summary>
    /// While either flag is set, update sends every frame to saveTheGame or deleteAGame and skips
    /// the normal input handling. The flag clears when the prompt is answered No; after a completed
    /// action the screen is torn down instead.
    /// </summary>
    public bool pleaseSave = false;
    public bool pleaseDelete = false;

    /// <summary>
    /// 9999 means no slot is selected; otherwise it holds the slot number 1, 2 or 3, not an array
    /// index.
    /// </summary>
    private int selectedSave = 9999;
    /// <summary>
    /// Kept so moveStars can scroll every star and replace the ones that have left the screen.
    /// </summary>
    private List<BGStar> stars = new List<BGStar>();
    SpaceManager gameInstance;

    public SaveScreen(SpaceManager instance)
    {
        isUp = true;
        gameInstance = instance;

        //background
        FSprite blackscreen = new FSprite("Atlases/blackScreen1080");
        blackscreen.scaleY = 1.5f;
        AddChild(blackscreen);

        //title
        FLabel title = new FLabel("emulogic32", "-SAVE GAME-");
        title.y = 138;
        title.scale = 0.5f;
        AddChild(title);

        //boarder
        boarder = new FWipeSprite("whiteboarder");
        boarder.wipeTopAmount = 0;
        boarder.wipeBottomAmount = 0;
        AddChild(boarder);

        //// Load from save
        createCrewmanButtons();
        ShowSaveLabels();

        //save & clear
        save = new FLabel("emulogic", "save");
        save.scale = 0.5f;
        save.alignment = FLabelAlignment.Left;
        save.x = -180;
        save.y = -75;
        AddChild(save);
        save.isVisible = false;

        clear = new FLabel("emulogic", "delete");
        clear.scale = 0.5f;
        clear.alignment = FLabelAlignment.Left;
        clear.x = -180;
        // Placed below the save label by twice its own text height plus 13 units.
        clear.y = save.y - (clear.textRect.height * 2) - 13;
        AddChild(clear);
        clear.color = Color.red;

        // The update registration stays active until removeSaveScreen removes it.
        ListenForUpdate(update);

        //return
        returnLabel = new FLabel("emulogic", "Return");
        returnLabel.scale = 0.5f;
        returnLabel.alignment = FLabelAlignment.Left;
        // Puts Return near the bottom-right inside the border. For example, with a border width of
        // 400 and a text width of 40, x = 200 - 20 - 10 = 170.
        returnLabel.y = -(boarder.height / 2) + 20;
        returnLabel.x = (boarder.width / 2) - (returnLabel.textRect.width / 2) - 10;
        AddChild(returnLabel);

        //hide the save slots and place a background of stars.
        save1container.alpha = 0;
        save2container.alpha = 0;
        save3container.alpha = 0;

        // The star count scales with screen width. For example, a halfWidth of 480 gives 120
        // stars.
        for (int f = 0; f < (Futile.screen.halfWidth / 4); f++)
        {
            BGStar s1 = new BGStar();
            s1.setupRandomStar();
            // Rerolls until the random star is not an asteroid sprite, so only plain stars appear
            // behind the menu.
            while (s1.getSpriteString() == "stars_asteroid")
            {
                s1.setupRandomStar();
            }
            stars.Add(s1);
            s1.x = UnityEngine.Random.Range(-Futile.screen.halfWidth, Futile.screen.halfWidth);
            s1.y = UnityEngine.Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);
            AddChild(s1);

            s1.sortZ = 1;
            if (s1.sortZ <= 1)
            {
                // Sends the star behind everything added so far, so it sits under the title,
                // border and slots.
                s1.MoveToBack();
                s1.sortZ = -1;
            }

        }
        // Done after the star loop, so the black background ends up behind every star.
        blackscreen.MoveToBack();


        // The quick-save hint is skipped when lastSaveUsed is 4. saveTheGame writes the chosen
        // slot number (1–3) into this same field.
        if(StatsAndModiferManager.lastSaveUsed != 4)
        {

        //Press f8 & msg
        FLabel pressf8 = new FLabel("emulogic", "Note: You can always Quick save to last save file with f8");
        pressf8.color = HexToColor(DBblue());
        pressf8.scale = 0.5f;
        pressf8.alignment = FLabelAlignment.Left;
        pressf8.y = (-boarder.height / 2) + 10;
        pressf8.x = clear.x;
        AddChild(pressf8);
        pressf8.sortZ = title.sortZ;
        }
    }

    /// <summary>
    /// Turns the label lime and plays the hover sound only when the mouse first enters, because the
    /// color check stops the sound from repeating every frame. As this runs every frame, any other
    /// color on the label is replaced with white whenever the mouse is elsewhere.
    /// </summary>
    public void CheckIfHover(FLabel label)
    {
        if (getClickBoxForLabel(label).Contains(GetLocalMousePosition()))
        {

            if (label.color != HexToColor(DBlime()))
            {
                label.color = HexToColor(DBlime());
                CRSoundManager.playSoundEffect("hoveroption");
            }


        }
        else if (label.color != Color.white)
        {
            label.color = Color.white;
        }
    }

    /// <summary>
    /// The hover box starts at the label's x, since these labels are left-aligned. It is 5 units
    /// per character wide and 10 tall, centred on y. For "save" at x -180, it spans -180 to -160.
    /// The click boxes from saveRect and its siblings are wider and are centred on x.
    /// </summary>
    public Rect getClickBoxForLabel(FLabel label)
    {
        Rect tempRect = new Rect(label.x, label.y - 5, label.text.Length * 5, 10);
        return tempRect;
    }


    /// <summary>
    /// Runs every frame once ListenForUpdate has registered it. Hover and star movement always run.
    /// The pending-action branch and the input branch below are exclusive.
    /// </summary>
    public void update()
    {

        //Check if save button should be visible
        if (selectedSave != 9999 && save.isVisible == false)
        {
            save.isVisible = true;
        }
        else if (selectedSave == 9999 && save.isVisible == true)
        {
            save.isVisible = false;
        }

        if (CrewmenManager.getAllCrewmen().Count <= 0)//check if no crewmen, we got crashes from this.
        {
            FPSlocker.Update();
        }

        //Mouse hover
        if (!YesNoPrompt.active() && Save1Rect().Contains(GetLocalMousePosition()))
        {

            if (save1container.alpha != 1)
            {
                save1container.alpha = 1;
                CRSoundManager.playSoundEffect("hoveroption");
            }


        }
        else
        {
            if (selectedSave != 1)
            {
                if (save1container.alpha != 0.3f)
                {
                    save1container.alpha = 0.3f;
                }
            }
        }

        if (!YesNoPrompt.active() && Save2Rect().Contains(GetLocalMousePosition()))
        {

            if (save2container.alpha != 1)
            {
                save2container.alpha = 1;
                CRSoundManager.playSoundEffect("hoveroption");
            }


        }
        else
        {
            if (selectedSave != 2)
            {
                if (save2container.alpha != 0.3f)
                {
                    save2container.alpha = 0.3f;
                }
            }
        }

        if (!YesNoPrompt.active() && Save3Rect().Contains(GetLocalMousePosition()))
        {

            if (save3container.alpha != 1)
            {
                save3container.alpha = 1;
                CRSoundManager.playSoundEffect("hoveroption");
            }


        }
        else
        {
            if (selectedSave != 3)
            {
                if (save3container.alpha != 0.3f)
                {
                    save3container.alpha = 0.3f;
                }
            }
        }



        // These three calls handle only color and sound; clicks on the labels are tested further
        // down with the wider rects.
        CheckIfHover(save);
        CheckIfHover(returnLabel);
        CheckIfHover(clear);

        //Stars
        moveStars();

        // A pending save or delete takes priority. While one is pending there is no fade-in, no
        // Escape, no click handling and no crewman update.
        if (pleaseSave)
        {
            saveTheGame();

        }
        else if (pleaseDelete)
        {
            deleteAGame();

        }
        else
        {
            // Only the first slot still below 0.3 is raised, so slots fade in one after another.
            // The border wipe starts only once all three are at least 0.3. The increments scale
            // with Time.deltaTime and SettingsManager.modspeed.
            if (save1container.alpha < 0.3f)
            {
                save1container.alpha += (0.1f * SettingsManager.modspeed * Time.deltaTime);
            }
            else if (save2container.alpha < 0.3f)
            {
                save2container.alpha += (0.1f * SettingsManager.modspeed * Time.deltaTime);
            }
            else if (save3container.alpha < 0.3f)
            {
                save3container.alpha += (0.1f * SettingsManager.modspeed * Time.deltaTime);
            }
            else if (boarder.wipeBottomAmount < 1)
            {

                boarder.wipeBottomAmount += (0.05f * SettingsManager.modspeed * Time.deltaTime);
                boarder.wipeTopAmount += (0.05f * SettingsManager.modspeed * Time.deltaTime);
            }

            //close
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                // Escape closes the screen without saving anything.
                removeSaveScreen();
            }

            //return/save

            if (Input.GetMouseButtonUp(0))
            {
                Vector2 v = GetLocalMousePosition();
                if (returnRect().Contains(v))
                {
                    if (returnLabel.color != Color.red)
                    {
                        returnLabel.color = Color.red;

                    }
                    else
                    {
                        returnLabel.color = Color.white;

                    }
                    returnButtonPressed();
                    // The early return skips updateCrewman, because the screen has just been torn
                    // down.
                    return;
                }
                else
                {

                    // Needs a selection. If the selected slot is already
                    // SaveDataManager.currentFileNo, no prompt is shown and saveTheGame writes the
                    // file on the next frame. Otherwise the overwrite prompt appears. If the
                    // chosen slot is empty, the prompt is pre-answered Yes, blanked and made
                    // invisible, so the player is not asked about overwriting nothing.
                    if (saveRect().Contains(v) && selectedSave != 9999)
                    {
                        pleaseSave = true;
                        if (SaveDataManager.currentFileNo != selectedSave)
                        {
                            YesNoPrompt.show(this);
                            YesNoPrompt.newMessages("You are about to overwrite your save file! proceed?");

                            if (selectedSave == 1 && SaveDataManager.save1Occupied() == false)
                            {
                                YesNoPrompt.newMessages(string.Empty);
                                YesNoPrompt.isYes = true;
                                YesNoPrompt.Invisible();

                            }
                            else if (selectedSave == 2 && SaveDataManager.save2Occupied() == false)
                            {
                                YesNoPrompt.newMessages(string.Empty);
                                YesNoPrompt.isYes = true;
                                YesNoPrompt.Invisible();

                            }

                            if (selectedSave == 3 && SaveDataManager.save3Occupied() == false)
                            {
                                YesNoPrompt.newMessages(string.Empty);
                                YesNoPrompt.isYes = true;
                                YesNoPrompt.Invisible();

                            }

                        }

                    }
                    else
                    {
                        // Delete always asks for confirmation, even for the current file.
                        if (clearRect().Contains(v) && selectedSave != 9999)
                        {
                            //try to delete a file, but ask first!
                            pleaseDelete = true;
                            YesNoPrompt.show(this);
                            YesNoPrompt.newMessages("Delete this file?");

                        }
                        else
                        {

                            //anything else
                            checkForClicks(v);
                        }
                    }
                }
            }

            // Animates the three slot figures only while no save or delete is pending.
            updateCrewman();
        }
    }

    /// <summary>
    /// Works in two phases across frames. While the prompt is active, it pumps the prompt: Yes
    /// hides the prompt and leaves pleaseSave set, and No cancels. Once the prompt is no longer
    /// active, it writes the selected slot, records that slot as the last one used, plays the
    /// confirm sound and closes the screen.
    /// </summary>
    private void saveTheGame()
    {


        // if no yesNoPrompt is up show screen
        if (!YesNoPrompt.active())
        {
            if (selectedSave != 9999)
            {
                StatsAndModiferManager.lastSaveUsed = selectedSave;//incase player presses f8
                SaveDataManager.saveGameDataToNewFile(selectedSave, UIManager.GetInstance());
                SaveDataManager.aSaveFileWasSelected(selectedSave);
                CRSoundManager.playSoundEffect("select_option_c");
            }
            // Closes the screen even when selectedSave is 9999, in which case nothing is written.
            removeSaveScreen();
        }
        else
        {
            //yesnoprompt comes up
            YesNoPrompt.update();

            if (YesNoPrompt.isYes)
            {
                YesNoPrompt.hide();


            }
            else if (YesNoPrompt.isNo)
            {
                // Clearing the flag returns update to normal input handling. The selection is
                // kept, so the player can pick again.
                pleaseSave = false;
                YesNoPrompt.hide();

            }
        }

    }

    /// <summary>
    /// Removes the children, stops the per-frame update, detaches from the parent and unpauses the
    /// game. deleteAGame relies on the unpause here and re-pauses right after.
    /// </summary>
    private void removeSaveScreen()
    {

        RemoveAllChildren();
        RemoveListenForUpdate();
        RemoveFromContainer();
        PauseManager.pause = false;
        if(CrewmenManager.getAllCrewmen().Count < 0){
            TitleScreen t = new TitleScreen();
            for(int i = 0; i < 60; i++){
                t.update();
            }
            t.options = new NewLoadQuiteScreen();
            t.AddChild(t.options);
            t.options.title = t;
            SceneManager.switchToNewScene (t);
        }
        return;


    }

    /// <summary>
    /// Mirrors saveTheGame. On Yes the prompt is hidden, and the deletion happens on the next frame
    /// once the prompt is no longer active. Instead of simply closing, it rebuilds a fresh
    /// SaveScreen so the slot list shows the now-empty slot.
    /// </summary>
    private void deleteAGame()
    {

        //if no yesNoPrompt is up show screen
        if (!YesNoPrompt.active())
        {
            if (selectedSave != 9999)
            {
                SaveDataManager.clearSaveData(selectedSave);
            }
            CRSoundManager.playSoundEffect("select_option_b");
            // The rebuilt screen goes where this one was (in space the game, on a planet the HUD).
            FContainer parent = container;
            removeSaveScreen();
            // Set again because removeSaveScreen has just cleared it, and the rebuilt screen is
            // still a menu.
            PauseManager.pause = true;
            // The new screen starts with no selection and no pending flags. Its high sortZ places
            // it above the parent's other children when they are sorted by z.
            SaveScreen s = new SaveScreen(gameInstance);
            parent.AddChild(s);
            s.sortZ = 1000;
        }
        else
        {
            YesNoPrompt.update();

            if (YesNoPrompt.isNo)
            {
                // No clears the flag and hides the prompt; the file is left untouched.
                pleaseDelete = false;
                YesNoPrompt.hide();

            }
            else if (YesNoPrompt.isYes)
            {
                YesNoPrompt.hide();
            }
        }
    }

    /// <summary>
    /// Uses all three entries, which createCrewmanButtons always fills before update can run.
    /// </summary>
    private void updateCrewman()
    {
        for (int i = 0; i < 3; i++)
        {
            SaveFiles[i].update();
        }
    }

    /// <summary>
    /// First clears any previous selection by deselecting that figure and resetting to 9999. Then
    /// it selects whichever slot box holds the click. A click outside every slot therefore just
    /// deselects. For example, with slot 2 selected, a click in slot 3's box deselects
    /// SaveFiles[1], selects SaveFiles[2] and sets selectedSave to 3.
    /// </summary>
    private void checkForClicks(Vector2 v)
    {
        if (selectedSave != 9999)
        {
            if (selectedSave == 1)
            {
                SaveFiles[0].isSelected = false;

            }
            else if (selectedSave == 2)
            {
                SaveFiles[1].isSelected = false;
            }
            else if (selectedSave == 3)
            {
                SaveFiles[2].isSelected = false;
            }
            selectedSave = 9999;

        }

        if (Save1Rect().Contains(v))
        {


            // Zeroing alpha makes the selected slot blink. update then restores it to 1 while
            // hovered, or fades it back toward 0.3 otherwise.
            save1container.alpha = 0;

            selectedSave = 1;
            SaveFiles[0].isSelected = true;

            CRSoundManager.playSoundEffect("click");
        }
        else if (Save2Rect().Contains(v))
        {

            save2container.alpha = 0;
            selectedSave = 2;
            SaveFiles[1].isSelected = true;

            CRSoundManager.playSoundEffect("click");
        }
        else if (Save3Rect().Contains(v))
        {

            save3container.alpha = 0;
            selectedSave = 3;
            SaveFiles[2].isSelected = true;
            CRSoundManager.playSoundEffect("click");
        }


    }

    /// <summary>
    /// Slot containers are stacked 62 units apart at y 85, 23 and -39. Each holds a random human
    /// crewman at x -170 and y 8, with a "Blank" label 16 units to its right.
    /// </summary>
    private void createCrewmanButtons()
    { //creates a placeholder crewman for each save slot, replaced when the slot holds a save
        SaveFiles = new Crewmen[3];
        int xpos = -170;
        int ypos = 85;

        for (int i = 0; i < 3; i++)
        {
            // A random crewman is only a placeholder; ShowSaveLabels replaces it for occupied
            // slots.
            SaveFiles[i] = CrewGenerator.createRandomCrewmen("human");
            SaveFiles[i].onGround = true;
            SaveFiles[i].x = xpos;
            SaveFiles[i].y = 8;
            SaveFiles[i].pauseNeeds = true;

        }




        save1container.AddChild(SaveFiles[0]);
        save1container.y = ypos;
        ypos -= 62;
        AddChild(save1container);


        //temp label to show there should be no save data
        FLabel temp1 = new FLabel("emulogic", "Blank");
        temp1.scale = 0.5f;
        temp1.alignment = FLabelAlignment.Left;
        temp1.x = SaveFiles[0].x + 16;
        temp1.y = 11;
        save1container.AddChild(temp1);

        save2container.AddChild(SaveFiles[1]);
        save2container.y = ypos;
        ypos -= 62;
        AddChild(save2container);



        FLabel temp2 = new FLabel("emulogic", "Blank");
        temp2.scale = 0.5f;
        temp2.alignment = FLabelAlignment.Left;
        temp2.x = SaveFiles[1].x + 16;
        temp2.y = 11;
        save2container.AddChild(temp2);

        save3container.AddChild(SaveFiles[2]);
        save3container.y = ypos;
        ypos -= 62;
        AddChild(save3container);
        //temp label to show there are no save data
        FLabel temp3 = new FLabel("emulogic", "Blank");
        temp3.scale = 0.5f;
        temp3.alignment = FLabelAlignment.Left;
        temp3.x = SaveFiles[2].x + 16;
        temp3.y = 11;
        save3container.AddChild(temp3);

        // The constructor overwrites these values with 0 right after this method returns.
        save1container.alpha = 0.3f;
        save2container.alpha = 0.3f;
        save3container.alpha = 0.3f;
    }

    /// <summary>
    /// For each occupied slot, it empties the container, which drops the placeholder and its Blank
    /// label. It then puts in the saved captain and stacks the captain name, the info line, the
    /// gold and the save date. The ship sprite goes on the right, with planet and station symbols
    /// when the save was made on a surface. The saveinfo list must hold at least four strings: 0 is
    /// the info line, 1 the captain name, 2 the gold and 3 the date. Slots 2 and 3 repeat this
    /// layout, so a change to one block must be made in all three.
    /// </summary>
    private void ShowSaveLabels()
    {//kind of hackey way to update labels when theres no object to update

        int xpos = -170;

        if (SaveDataManager.save1Occupied())
        {
            //slot save1container stuff
            save1container.RemoveAllChildren();
            // The old placeholder's children are cleared before the array entry is overwritten
            // with the saved captain.
            SaveFiles[0].RemoveAllChildren();
            SaveFiles[0] = SaveDataManager.getCaptain(1);
            SaveFiles[0].onGround = true;
            SaveFiles[0].pauseNeeds = true;
            SaveFiles[0].x = xpos;
            save1container.AddChild(SaveFiles[0]);

            List<string> saveinfo = SaveDataManager.getSaveFileInformationStrings(1);
            FLabel captain = new FLabel("emulogic", "Captain " + saveinfo[1]);
            captain.scale = 0.5f;
            captain.alignment = FLabelAlignment.Left;
            captain.x = SaveFiles[0].x + 16;
            captain.y = 25;
            save1container.AddChild(captain);

            FLabel saveInfo = new FLabel("emulogic", saveinfo[0]);
            saveInfo.scale = 0.5f;
            saveInfo.alignment = FLabelAlignment.Left;
            saveInfo.x = SaveFiles[0].x + 16;
            // Each label sits half its own text height below the one above. For example, with the
            // captain at y 25 and a text height of 20, the info line is at 15, the gold at 5 and
            // the date at -5. The figure is then placed at info y + 2 = 17.
            saveInfo.y = captain.y - (saveInfo.textRect.height / 2);
            save1container.AddChild(saveInfo);

            FLabel onGold = new FLabel("emulogic", "$" + saveinfo[2]);
            onGold.scale = 0.5f;
            onGold.alignment = FLabelAlignment.Left;
            onGold.x = SaveFiles[0].x + 16;
            onGold.y = saveInfo.y - (onGold.textRect.height / 2);
            save1container.AddChild(onGold);

            FSprite ship = new FSprite(SaveDataManager.getShipByFileNo(1).detailScanString);
            // The ship's right edge stays near x 200 regardless of width. With Futile's default
            // centred anchor, a 60-wide ship sits at x 140 and spans 110 to 170.
            ship.x = 200 - ship.width;

            save1container.AddChild(ship);

            string lst = "Unknown save date";
            // An empty date string falls back to the fixed "Unknown save date" text.
            if(saveinfo[3] != string.Empty){
                lst = saveinfo[3];
            }

            FLabel lastSave = new FLabel("emulogic", lst);
            lastSave.scale = 0.5f;
            lastSave.alignment = FLabelAlignment.Left;
            lastSave.x = saveInfo.x;
            lastSave.y = onGold.y - (lastSave.textRect.height / 2);
            save1container.AddChild(lastSave);




            SaveFiles[0].y = saveInfo.y + 2;

            //show planets if saved on the surface
            string toLoad = SaveDataManager.GetPlanetString(1);
            if(toLoad != string.Empty)
            {
                PlanetMap p = MasterItemGenerator.generatePlanetLevelByString(toLoad);
                if(p != null)
                {
                    if(p.planetString != string.Empty)
                    {
                        FWipeSprite planetSymbol = new FWipeSprite(p.planetString);
                        planetSymbol.wipeBottomAmount = 1;
                        planetSymbol.wipeTopAmount = 0.25f;
                        planetSymbol.wipeLeftAmount = 1;
                        planetSymbol.wipeRightAmount = 1;
                        // The planet symbol is shifted left of the ship by half its width and down
                        // by a third of its height.
                        planetSymbol.y = ship.y - (planetSymbol.height/3);
                        planetSymbol.x = ship.x - (planetSymbol.width/2);
                        save1container.AddChild(planetSymbol);

                        if(p.stationString != string.Empty){//check for a station
                            FWipeSprite stationSymbol = new FWipeSprite(p.stationString);
                            stationSymbol.wipeBottomAmount = 1;
                            stationSymbol.wipeTopAmount = 0.25f;
                            stationSymbol.wipeLeftAmount = 1;
                            stationSymbol.wipeRightAmount = 1;
                            stationSymbol.y = planetSymbol.y;//set above
                            // The station shares the planet's position and is added after it, so
                            // it is drawn over the planet.
                            stationSymbol.x = planetSymbol.x;
                            save1container.AddChild(stationSymbol);
                        }


                        // Brought forward so the ship overlaps the planet and station symbols.
                        ship.MoveToFront();
                        captain.text += " - on surface";
                    }
                }
            }

        }
        if (SaveDataManager.save2Occupied())
        {
            //slot save2container stuff
            save2container.RemoveAllChildren();
            SaveFiles[1].RemoveAllChildren();
            SaveFiles[1] = SaveDataManager.getCaptain(2);
            SaveFiles[1].onGround = true;
            SaveFiles[1].pauseNeeds = true;
            SaveFiles[1].x = xpos;
            save2container.AddChild(SaveFiles[1]);

            List<string> saveinfo = SaveDataManager.getSaveFileInformationStrings(2);
            FLabel captain = new FLabel("emulogic", "Captain " + saveinfo[1]);
            captain.scale = 0.5f;
            captain.alignment = FLabelAlignment.Left;
            captain.x = SaveFiles[1].x + 16;
            captain.y = 25;
            save2container.AddChild(captain);

            FLabel saveInfo = new FLabel("emulogic", saveinfo[0]);
            saveInfo.scale = 0.5f;
            saveInfo.alignment = FLabelAlignment.Left;
            saveInfo.x = SaveFiles[1].x + 16;
            saveInfo.y = captain.y - (saveInfo.textRect.height / 2);
            save2container.AddChild(saveInfo);


            FLabel onGold = new FLabel("emulogic", "$" + saveinfo[2]);
            onGold.scale = 0.5f;
            onGold.alignment = FLabelAlignment.Left;
            onGold.x = SaveFiles[0].x + 16;
            onGold.y = saveInfo.y - (onGold.textRect.height / 2);
            save2container.AddChild(onGold);

            FSprite ship = new FSprite(SaveDataManager.getShipByFileNo(2).detailScanString);
            ship.x = 200 - ship.width;

            save2container.AddChild(ship);

            SaveFiles[1].y = saveInfo.y + 2;



            string lst = "Unknown save date";
            if(saveinfo[3] != string.Empty){
                lst = saveinfo[3];
            }

            FLabel lastSave = new FLabel("emulogic", lst);
            lastSave.scale = 0.5f;
            lastSave.alignment = FLabelAlignment.Left;
            lastSave.x = saveInfo.x;
            lastSave.y = onGold.y - (lastSave.textRect.height / 2);
            save2container.AddChild(lastSave);

            //show planets if saved on the surface
            string toLoad = SaveDataManager.GetPlanetString(2);
            if(toLoad != string.Empty)
            {
                PlanetMap p = MasterItemGenerator.generatePlanetLevelByString(toLoad);
                if(p != null)
                {
                    if(p.planetString != string.Empty)
                    {
                        FWipeSprite planetSymbol = new FWipeSprite(p.planetString);
                        planetSymbol.wipeBottomAmount = 1;
                        planetSymbol.wipeTopAmount = 0.25f;
                        planetSymbol.wipeLeftAmount = 1;
                        planetSymbol.wipeRightAmount = 1;
                        planetSymbol.y = ship.y - (planetSymbol.height/3);
                        planetSymbol.x = ship.x - (planetSymbol.width/2);
                        save2container.AddChild(planetSymbol);

                        if(p.stationString != string.Empty){//check for a station
                            FWipeSprite stationSymbol = new FWipeSprite(p.stationString);
                            stationSymbol.wipeBottomAmount = 1;
                            stationSymbol.wipeTopAmount = 0.25f;
                            stationSymbol.wipeLeftAmount = 1;
                            stationSymbol.wipeRightAmount = 1;
                            stationSymbol.y = planetSymbol.y;//set above
                            stationSymbol.x = planetSymbol.x;
                            save2container.AddChild(stationSymbol);
                        }

                        ship.MoveToFront();
                        captain.text += " - on surface";
                    }
                }
            }
        }
        if (SaveDataManager.save3Occupied())
        {
            //slot save3container stuff
            save3container.RemoveAllChildren();
            SaveFiles[2].RemoveAllChildren();
            SaveFiles[2] = SaveDataManager.getCaptain(3);
            SaveFiles[2].onGround = true;
            SaveFiles[2].pauseNeeds = true;
            SaveFiles[2].x = xpos;
            save3container.AddChild(SaveFiles[2]);

            List<string> saveinfo = SaveDataManager.getSaveFileInformationStrings(3);
            FLabel captain = new FLabel("emulogic", "Captain " + saveinfo[1]);
            captain.scale = 0.5f;
            captain.alignment = FLabelAlignment.Left;
            captain.x = SaveFiles[2].x + 16;
            captain.y = 25;
            save3container.AddChild(captain);

            FLabel saveinfo1 = new FLabel("emulogic", saveinfo[0]);
            saveinfo1.scale = 0.5f;
            saveinfo1.alignment = FLabelAlignment.Left;
            saveinfo1.x = SaveFiles[2].x + 16;
            saveinfo1.y = captain.y - (saveinfo1.textRect.height / 2);
            save3container.AddChild(saveinfo1);

            FLabel onGold = new FLabel("emulogic", "$" + saveinfo[2]);
            onGold.scale = 0.5f;
            onGold.alignment = FLabelAlignment.Left;
            onGold.x = SaveFiles[2].x + 16;
            onGold.y = saveinfo1.y - (onGold.textRect.height / 2);
            save3container.AddChild(onGold);

            string lst = "Unknown save date";
            if(saveinfo[3] != string.Empty){
                lst = saveinfo[3];
            }

            FLabel lastSave = new FLabel("emulogic", lst);
            lastSave.scale = 0.5f;
            lastSave.alignment = FLabelAlignment.Left;
            lastSave.x = saveinfo1.x;
            lastSave.y = onGold.y - (lastSave.textRect.height / 2);
            save3container.AddChild(lastSave);

            FSprite ship = new FSprite(SaveDataManager.getShipByFileNo(3).detailScanString);
            ship.x = 200 - ship.width;

            save3container.AddChild(ship);
            SaveFiles[2].y = saveinfo1.y + 2;

            //show planets if saved on the surface
            string toLoad = SaveDataManager.GetPlanetString(3);
            if(toLoad != string.Empty)
            {
                PlanetMap p = MasterItemGenerator.generatePlanetLevelByString(toLoad);
                if(p != null)
                {
                    if(p.planetString != string.Empty)
                    {
                        FWipeSprite planetSymbol = new FWipeSprite(p.planetString);
                        planetSymbol.wipeBottomAmount = 1;
                        planetSymbol.wipeTopAmount = 0.25f;
                        planetSymbol.wipeLeftAmount = 1;
                        planetSymbol.wipeRightAmount = 1;
                        planetSymbol.y = ship.y - (planetSymbol.height/3);
                        planetSymbol.x = ship.x - (planetSymbol.width/2);
                        save3container.AddChild(planetSymbol);

                        if(p.stationString != string.Empty){//check for a station
                            FWipeSprite stationSymbol = new FWipeSprite(p.stationString);
                            stationSymbol.wipeBottomAmount = 1;
                            stationSymbol.wipeTopAmount = 0.25f;
                            stationSymbol.wipeLeftAmount = 1;
                            stationSymbol.wipeRightAmount = 1;
                            stationSymbol.y = planetSymbol.y;//set above
                            stationSymbol.x = planetSymbol.x;
                            save3container.AddChild(stationSymbol);
                        }

                        ship.MoveToFront();
                        captain.text += " - on surface";
                    }
                }
            }
        }

    }

    /// <summary>
    /// Click box centred on the label's x, 20 units per character wide and 20 tall. For "delete" at
    /// x -180, it is 120 wide and spans -240 to -120.
    /// </summary>
    private Rect clearRect()
    {
        float temp = clear.text.Length * 20;
        Rect v1rect = new Rect(clear.x - temp / 2, clear.y - 10, temp, 20);
        return v1rect;
    }

    private Rect saveRect()
    {
        float temp = save.text.Length * 20;
        Rect v1rect = new Rect(save.x - temp / 2, save.y - 10, temp, 20);
        return v1rect;
    }

    private Rect returnRect()
    {
        float temp = returnLabel.text.Length * 20;
        Rect v1rect = new Rect(returnLabel.x - temp / 2, returnLabel.y - 10, temp, 20);
        return v1rect;
    }

    /// <summary>
    /// Public entry point that closes the screen the same way the Return click does.
    /// </summary>
    public void returnButtonPressed()
    {
        removeSaveScreen();
    }

    /// <summary>
    /// Each slot box is 780 wide (-390 to 390) and 64 tall, centred on the container's y. With the
    /// 62-unit spacing, neighbouring boxes overlap by 2 units; for example, slot 1 spans 53 to 117
    /// and slot 2 spans -9 to 55. checkForClicks tests slot 1 first, so the overlap selects the
    /// upper slot.
    /// </summary>
    private Rect Save1Rect()
    {
        Rect tempRect = new Rect(-390, save1container.y - 32, 390 * 2, 64);
        return tempRect;
    }
    private Rect Save2Rect()
    {
        Rect tempRect = new Rect(-390, save2container.y - 32, 390 * 2, 64);
        return tempRect;
    }
    private Rect Save3Rect()
    {
        Rect tempRect = new Rect(-390, save3container.y - 32, 390 * 2, 64);
        return tempRect;
    }

    /// <summary>
    /// Moves each star left by 0.0001 × its multiplayerSpeed × modspeed × deltaTime. Stars whose x
    /// falls below the left edge minus half their width are collected, the same number of new
    /// non-asteroid stars are spawned beyond the right edge, and the old ones are then removed. The
    /// star count therefore stays constant.
    /// </summary>
    private void moveStars()
    { //move the stars
        float speed = -0.0001f;
        float mspeed = speed;
        int starsToDelete = 0;

        // Removal is deferred to a separate list, because removing from stars inside the index
        // loop would skip the element after each removed one.
        List<BGStar> toDel = null;

        for (int s = 0; s < stars.Count; s++)
        {
            stars[s].x += (mspeed * stars[s].multiplayerSpeed * SettingsManager.modspeed * Time.deltaTime);
            if (stars[s].x < -Futile.screen.halfWidth - (stars[s].width / 2))
            {
                if (toDel == null)
                {
                    toDel = new List<BGStar>();
                }

                toDel.Add(stars[s]);
                starsToDelete += 1;
            }
        }

        if (starsToDelete > 0)
        {
            for (int s = 0; s < starsToDelete; s++)
            {
                BGStar s1 = new BGStar();
                s1.setupRandomStar();

                while (s1.getSpriteString() == "stars_asteroid")
                {
                    s1.setupRandomStar();
                }
                stars.Add(s1);

                s1.sortZ = 1;
                // The x is drawn between halfWidth + width and halfWidth + 2 × width, so new stars
                // start off-screen on the right and scroll in.
                s1.x = UnityEngine.Random.Range(Futile.screen.halfWidth + (s1.width * 2), Futile.screen.halfWidth + s1.width);
                s1.y = UnityEngine.Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);

                AddChild(s1);
                s1.MoveToBack();
            }

        }

        if (toDel != null)
        {
            foreach (BGStar s1 in toDel)
            {
                // The old star is detached from the scene as well as dropped from the list, so it
                // stops being drawn.
                s1.RemoveAllChildren();
                s1.RemoveFromContainer();
                stars.Remove(s1);
            }
            toDel.Clear();
        }

    }



}
