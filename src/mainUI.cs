/// <summary>
/// Builds and drives the main HUD: gun, detail, status, button, energy, scanner and minimap panels,
/// plus an encounter options panel, a solar-system alert and a PAUSED banner. Most panels start off
/// screen and have an endPos on screen. updateShipData keeps calling unfold until every panel
/// reports it has arrived, then switches to updating their contents. The show and hide methods set
/// panel visibility for different screens. Outside combat, updateShipData minimizes the combat
/// panels; in combat it maximizes them and handles hover checks and hail requests.
/// </summary>
public class mainUI : FContainer
{
    private MUIguns gunUI;
    private MUIdetails detailUI;
    private MUIstatus statusUI;
    private MUIminimap minimapUI;
    private MUIenergy energyUI;
    private MUIscanner scannerUI;
    private MUIbuttons buttons;

    private MUIencounteroptions enemyOptions;

    private PUsolarsystem ssAlert;

    private MUIpause pauseUI;

    private UIplayerOptions stationoptions;

    private CRobject pauseAlert;
    public mainUI()
    {
        setupUI();
    }

    /// <summary>
    /// unfolded is static, so it is shared across instances; setupUI resets it, so each new mainUI
    /// replays the slide-in.
    /// </summary>
    public static bool unfolded = false;

    public bool IsHoveringMinimap()
    {
        // This only counts as hovering during combat, when the mouse lies inside the minimap's
        // bounding box in the minimap container's local space.
        if (CombatManager.inCombat)
        {
            if (minimapUI.boundingBox().Contains(minimapUI.container.GetLocalMousePosition()))
            {
                return true;
            }
        }
        return false;

    }
    private void setupUI()
    {
        unfolded = false;

        gunUI = new MUIguns();
        // Example of the slide-in layout: the gun panel starts at x = -halfWidth - width/2, just
        // past the left screen edge. Its endPos x = -halfWidth + width/2 puts its left edge on the
        // screen edge, so unfolding moves it right by its full width.
        gunUI.endPos.x = -Futile.screen.halfWidth + gunUI.width / 2f;
        gunUI.endPos.y = -Futile.screen.halfHeight + gunUI.height / 2f;
        gunUI.x = -Futile.screen.halfWidth - gunUI.width / 2f;
        gunUI.y = gunUI.endPos.y;
        AddChild(gunUI);



        enemyOptions = new MUIencounteroptions();
        // The options panel sits directly above the gun panel and records that y as starty. It is
        // moved to the back so panels added later draw over it.
        enemyOptions.y = gunUI.y + gunUI.height/2 + enemyOptions.height / 2f;
        enemyOptions.starty = enemyOptions.y;

        enemyOptions.x = -Futile.screen.halfWidth + enemyOptions.width / 2f;
        AddChild(enemyOptions);
        enemyOptions.MoveToBack();

        detailUI = new MUIdetails();
        detailUI.endPos.x = Futile.screen.halfWidth-detailUI.width/2f;
        detailUI.endPos.y = Futile.screen.halfHeight - detailUI.height / 2f;
        // The detail panel starts past the right edge and slides left into the top-right corner.
        detailUI.x = Futile.screen.halfWidth + detailUI.width / 2f;
        detailUI.y = detailUI.endPos.y;
        AddChild(detailUI);

        statusUI = new MUIstatus();
        statusUI.endPos.x = -Futile.screen.halfWidth + statusUI.width / 2f;
        statusUI.endPos.y = Futile.screen.halfHeight - statusUI.height / 2f;
        statusUI.x = -Futile.screen.width / 2f - statusUI.width / 2f;
        statusUI.y = statusUI.endPos.y;
        AddChild(statusUI);

        buttons = new MUIbuttons();
        buttons.endPos.y = Futile.screen.halfHeight - buttons.height / 2f;
        // The buttons are placed just right of the status panel in both start and end positions,
        // so the two slide in side by side.
        buttons.endPos.x = statusUI.endPos.x + statusUI.width / 2f + buttons.width / 2f;
        buttons.x = statusUI.x + statusUI.width / 2f + buttons.width / 2f;
        buttons.y = buttons.endPos.y;
        AddChild(buttons);

        energyUI = new MUIenergy();
        energyUI.endPos.x = -Futile.screen.halfWidth + energyUI.width / 2f;
        // The energy panel is stacked beneath the status panel; its start x puts its center a full
        // width past the left edge rather than half.
        energyUI.endPos.y = statusUI.y - statusUI.height / 2f - energyUI.height / 2f;
        energyUI.x = -Futile.screen.halfWidth - energyUI.width;
        energyUI.y = energyUI.endPos.y;
        AddChild(energyUI);

        minimapUI = new MUIminimap();
        minimapUI.y = -Futile.screen.halfHeight + minimapUI.height / 2f;
        // The minimap has no endPos and is shown or hidden through minimize and maximize in
        // updateShipData.
        minimapUI.x += 18;
        AddChild(minimapUI);

        scannerUI = new MUIscanner();
        scannerUI.endPos.x = Futile.screen.halfWidth - scannerUI.width / 2f;
        scannerUI.endPos.y = -Futile.screen.halfHeight + scannerUI.height / 2f;
        scannerUI.x = scannerUI.endPos.x;
        // The scanner starts below the bottom edge and slides up into the bottom-right corner.
        scannerUI.y = -Futile.screen.halfHeight - scannerUI.height / 2f;
        AddChild(scannerUI);

        ssAlert = new PUsolarsystem();
        // The solar-system alert starts off the left edge beneath the energy panel, minimized.
        ssAlert.y = energyUI.y - energyUI.height / 2f - ssAlert.height / 2f;
        ssAlert.x = -Futile.screen.width / 2f - ssAlert.width / 2f;
        ssAlert.isMinimized = true;
        AddChild(ssAlert);
        ssAlert.MoveToBack();



        pauseUI = new MUIpause();
        // The pause panel is a child of the scanner, so these coordinates are relative to it. It
        // sits on top of the scanner with right edges aligned, starting half its height lower, and
        // moves with the scanner.
        pauseUI.endPos.y = scannerUI.height / 2f + pauseUI.height / 2f;
        pauseUI.endPos.x= scannerUI.width / 2f - pauseUI.width / 2f;
        scannerUI.AddChild(pauseUI);
        pauseUI.MoveToBack();
        pauseUI.x = pauseUI.endPos.x;
        pauseUI.y=pauseUI.endPos.y-pauseUI.height/2f;

        // Four black copies of the label, offset one unit up, down, right and left, form an
        // outline. They are added before the white label so it draws on top.
        pauseAlert = new CRobject();
        FLabel pausedLabel = new FLabel("emulogic32", "PAUSED");
        pausedLabel.scale = 0.5f;
        FLabel shadowUp = new FLabel("emulogic32", "PAUSED");
        shadowUp.scale = 0.5f;
        shadowUp.color = UnityEngine.Color.black;
        shadowUp.y = 1f;
        FLabel shadowDown = new FLabel("emulogic32", "PAUSED");
        shadowDown.scale = 0.5f;
        shadowDown.color = UnityEngine.Color.black;
        shadowDown.y = -1f;
        FLabel shadowRight = new FLabel("emulogic32", "PAUSED");
        shadowRight.scale = 0.5f;
        shadowRight.color = UnityEngine.Color.black;
        shadowRight.x = 1f;
        FLabel shadowLeft = new FLabel("emulogic32", "PAUSED");
        shadowLeft.scale = 0.5f;
        shadowLeft.color = UnityEngine.Color.black;
        shadowLeft.x = -1f;
        pauseAlert.AddChild(shadowUp);
        pauseAlert.AddChild(shadowDown);
        pauseAlert.AddChild(shadowRight);
        pauseAlert.AddChild(shadowLeft);
        pauseAlert.AddChild(pausedLabel);
        pauseAlert.AddChild(pausedLabel);
        pauseAlert.y = statusUI.y - pausedLabel.textRect.height / 2f;
        // The banner stays hidden until updateShipData sees a tactical pause.
        pauseAlert.isVisible = false;
        pauseAlert.sortZ = 10f;
        AddChild(pauseAlert);
    }

    public void HideAllButMinimap()
    {
        // Each preset that hides the status panel also calls hideLabels on it.
        statusUI.isVisible = false;
        statusUI.hideLabels();
        gunUI.isVisible = false;
        energyUI.isVisible = false;
        detailUI.isVisible = false;
        buttons.isVisible = false;
        enemyOptions.isVisible = false;
        scannerUI.isVisible = false;

    }

    public void FlashAmountOnShields(int amt)
    {
        statusUI.FlashShield(amt);
    }

    public void FlashAmountOnArmor(int amt)
    {
        statusUI.FlashArmor(amt);
    }

    public MUIstatbar GetStatBar()
    {
        return minimapUI.GetStatBar();   
    }

    public PUsolarsystem GetSSAlert()
    {
        return ssAlert;
    }

    public MUIenergy GetEnergy()
    {
        return energyUI;
    }

    public MUIencounteroptions GetOptions()
    {
        return enemyOptions;
    }
    public CRobject GetWeaponMenu()
    {
        return gunUI;
    }

    public CRobject GetField()
    {
        return minimapUI;
    }

    public void FlashCrewFile()
    {
        buttons.crewButton.SetColors(UnityEngine.Color.red, UnityEngine.Color.red);
    }

    public MUIscanner GetScanner()
    {
        return scannerUI;
    }

    public void redShipButton()
    {
        MUIbuttons.flashShip = true;
        buttons.shipmButton.alpha = 0f;
    }

    public void redRun()
    {
        enemyOptions.redRun();
    }
    public void onlyShowDetails()
    {
        enemyOptions.isVisible = false;
        scannerUI.isVisible = true;
        detailUI.isVisible = true;
        gunUI.isVisible = false;
        minimapUI.isVisible = false;
        statusUI.isVisible = false;
        statusUI.hideLabels();
        energyUI.isVisible = false;
        buttons.isVisible = false;
    }
    public void onlyShowMinimap()
    {
        enemyOptions.isVisible = true;
        scannerUI.isVisible = true;
        detailUI.isVisible = true;
        gunUI.isVisible = false;
        minimapUI.isVisible = true;
        statusUI.isVisible = false;
        statusUI.hideLabels();
        energyUI.isVisible = false;
        buttons.isVisible = true;
    }

    /// <summary>
    /// This leaves the solar-system alert's visibility unchanged, as do onlyShowDetails and
    /// onlyShowMinimap.
    /// </summary>
    public void onlyShowCombat()
    {
        enemyOptions.isVisible = true;
        scannerUI.isVisible = true;
        detailUI.isVisible = true;
        gunUI.isVisible =true;
        minimapUI.isVisible = true;
        statusUI.isVisible =true;
        energyUI.isVisible = false;
        buttons.isVisible = true;
    }

    public MUIbuttons getButtons()
    {
        return buttons;
    }

    public void showFullUI2()
    {
        enemyOptions.isVisible = true;
        scannerUI.isVisible = true;
        detailUI.isVisible = true;
        gunUI.isVisible = true;
        minimapUI.isVisible = true;
        statusUI.isVisible = true;
        energyUI.isVisible = true;
        buttons.isVisible = true;
        ssAlert.isVisible = true;
    }

    public void showFullUI()
    {
        enemyOptions.isVisible = true;
        scannerUI.isVisible = true;
        detailUI.isVisible = true;
        gunUI.isVisible = true;
        minimapUI.isVisible = true;
        statusUI.isVisible = true;
        energyUI.isVisible = true;
        buttons.isVisible = true;
        ssAlert.isVisible = true;
    }

    public void showMostlyFullUI()
    {
        enemyOptions.isVisible = true;
        scannerUI.isVisible = true;
        detailUI.isVisible = true;
        gunUI.isVisible = true;
        minimapUI.isVisible = true;
        statusUI.isVisible = true;
        energyUI.isVisible = false;
        buttons.isVisible = true;
        // Same as showFullUI, except the energy panel and solar-system alert are hidden.
        ssAlert.isVisible = false;
    }

    public void onlyShowButtons()
    {
        enemyOptions.isVisible = false;
        scannerUI.isVisible = false;
        detailUI.isVisible = true;
        gunUI.isVisible = false;
        minimapUI.isVisible = false;
        statusUI.isVisible = false;
        statusUI.hideLabels();
        energyUI.isVisible = false;
        ssAlert.isVisible = false;
        buttons.isVisible = true;
    }

    public void inactiveScreenUpdateShipData()
    {
        statusUI.updateStats(ShipManager.getCurrentlyVisibleShip());
    }

    public PUsolarsystem getPUsolarSystem()
    {
        return ssAlert;
    }

	public int getCurrentShipIndex()
	{
		return minimapUI.currentIndex;
	}

    public void setCurrentShipIndex(int i)
    {
        minimapUI.currentIndex = i;
    }

    public void updateGUns(Ship ship)
    {
        gunUI.update(ship);
    }

    /// <summary>
    /// Runs in two phases: until every panel reports unfolded it only advances the slide-in, and
    /// afterwards it refreshes panel contents. The minimize and maximize handling at the end runs
    /// in both phases.
    /// </summary>
    public void updateShipData(Ship ship,bool shutDown)
    {
        detailUI.update();

        pauseUI.Update();
        if(!unfolded)
        {
            gunUI.unfold();
            detailUI.unfold();
            statusUI.unfold();
            statusUI.unfold();
            energyUI.unfold();
            scannerUI.unfold();
            buttons.unfold();
            buttons.unfold();
            pauseUI.unfold();
            // unfolded turns true only on the call where all seven panels have arrived, so
            // contents start updating on the next call.
            if (gunUI.unfolded && detailUI.unfolded && statusUI.unfolded && energyUI.unfolded && scannerUI.unfolded && buttons.unfolded && pauseUI.unfolded)
            {
                unfolded = true;
            }
        }
        else if (unfolded)
        {
            statusUI.updateStats(ship);
            buttons.update();
            
            // Shows the PAUSED banner only while a tactical pause is on, changing visibility only
            // when the state differs.
            if (PauseManager.tacticalPause && !pauseAlert.isVisible)
            {
                pauseAlert.isVisible = true;
            }
            else if (!PauseManager.tacticalPause && pauseAlert.isVisible)
            {
                pauseAlert.isVisible = false;
            }
           

            // When shutDown is true, the energy and gun readouts keep their last values; the
            // scanner is still told the state.
            if (!shutDown)
            {
                energyUI.updateEnergy(ship);
                gunUI.update(ship);
            }
            minimapUI.update();
            scannerUI.update(shutDown);

            // The station options panel is built once for the selected station, clearing its
            // changedOptions flag and remembering its id.
            if (stationoptions == null && ship!=null && ship.getSelectedStation()!=null)
            {
                stationoptions = new UIplayerOptions(ship.getSelectedStation().getoptions());
                ship.getSelectedStation().changedOptions = false;
                stationoptions.id = ship.getSelectedStation().id;
                stationoptions.x = Futile.screen.halfWidth - stationoptions.width / 2f;
                stationoptions.y = detailUI.y - detailUI.height / 2f - stationoptions.height / 2f;
                AddChild(stationoptions);

            }
            else if(stationoptions != null)
            {
                // The panel is removed when the ship or selection is gone, the station's options
                // changed, or another station is selected. It is rebuilt on the next call, so a
                // change takes two calls to show.
                if (ship == null || ship.getSelectedStation() == null || ship.getSelectedStation().changedOptions ||ship.getSelectedStation().id!=stationoptions.id)
                {
                    stationoptions.RemoveAllChildren();
                    stationoptions.RemoveFromContainer();
                    stationoptions = null;
                }
            }

            // hasData is consumed on each call: out of combat the scanned ship is cleared, while
            // in combat it stays.
            if(scannerUI.hasData)
            {
                scannerUI.hasData = false;
                if(!CombatManager.inCombat)
                {
                    scannerUI.clearShip();
                }
            }
        }




        if (!CombatManager.inCombat)
        {
            if (!minimapUI.isMinimized)
            {
                minimapUI.minimize();
            }
            // Outside combat the scanner stays minimized, except while traveling, when it is
            // brought up or held in place.
            if (!scannerUI.isMinimized && !STUI.isTraveling())
            {
                scannerUI.minimize();

            }
            else if(STUI.isTraveling())
            {
                if(scannerUI.isMinimized)
                {
                    scannerUI.maximize();
                }
                else
                {
                    scannerUI.InPosition();
                }
            }
            if (!enemyOptions.isMinimized)
            {
                enemyOptions.minimize();
            }

        }
        else
        {
            enemyOptions.UPdate();
            // Talk and flee hover info is only checked while the mouse is over the options panel;
            // the scanner's hover is checked on each call.
            if(enemyOptions.boundingBox().Contains(enemyOptions.container.GetLocalMousePosition()))
            {
                HoverInfoManager.checkIfHovering(enemyOptions.talkSprite);
                HoverInfoManager.checkIfHovering(enemyOptions.fleeSprite);

            }
            HoverInfoManager.checkIfHovering(scannerUI.hoverSprite);

            // pleaseTalk is a one-shot flag: it is cleared, then either a no-response alert or the
            // communications screen is shown, depending on whether comms data exists.
            if (enemyOptions.pleaseTalk)
            {
                enemyOptions.pleaseTalk = false;
                CommData data = EnemyShipManager.getCurrentComms();

                if(data==null)
                {
                    TextAlertManager.newSingleStringAlert("No response to our hails");
                }
                else
                {
                    CommunicationsScreen.display(this,data);
                }
            }
            // In combat the minimap, scanner and options panel are maximized if minimized, and
            // otherwise the scanner is kept in position.
            if (minimapUI.isMinimized)
            {
                minimapUI.maximize();
            }
            if (scannerUI.isMinimized)
            {
                scannerUI.maximize();
            }
            else
            {
                scannerUI.InPosition();
            }
            if (enemyOptions.isMinimized)
            {
                enemyOptions.maximize();
            }


        }
    }
}
