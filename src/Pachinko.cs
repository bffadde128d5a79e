/*
 * Runs a pachinko minigame with a single live board held in a static field. Display builds the
 * board into a container, Hide tears it down and unloads the minigames atlas, and StaticUpdate
 * forwards to Update. Update holds off layout until every atlas reports loaded, and then Initilize
 * builds the buttons, the score label, a circular glass, a launcher and the peg field in one pass.
 * Each ball press spends 100 dy and spawns a ball at the sweeping launcher, and UpdateBalls then
 * moves every ball through gravity, wall clamping, drain detection and peg collision. Peg hits add
 * their score to the dy balance, and the label shows that balance again whenever it changes.
 */
using System;
using MilatiaAPI.UI;
using MilatiaAPI.Sound;
using UnityEngine;

public class Pachinko : CRobject
{
    /// <summary>
    /// The one live board, which the constructor and Hide both detach and clear, so only the most
    /// recently created board stays attached.
    /// </summary>
    private static Pachinko instance;
    
    /// <summary>
    /// The last dy balance written to the label; Update rewrites the label text only when the
    /// balance differs from this value.
    /// </summary>
    private int prevScore = 0;
    private FLabel scoreLabel;
    private CRobject glass;
    
    /// <summary>
    /// Stays false until Update has run Initilize, which happens on the first frame in which all
    /// atlases are loaded.
    /// </summary>
    private bool initialized;
    
    /// <summary>
    /// The live balls, grown and shrunk by copying into a new array each time; the field is null
    /// rather than empty when there are no balls.
    /// </summary>
    CRactor[] balls;
    
    /// <summary>
    /// Every peg and bumper in the order they were added, which is the order the collision pass
    /// checks them in.
    /// </summary>
    Pachinko_Peg[] pegs;
    
    CRactor launcher;
    
    /// <summary>
    /// The launcher's horizontal step per frame. Its sign flips near the rim, and each new ball
    /// takes this value as its starting xspeed, so a ball leaves in the launcher's current
    /// direction.
    /// </summary>
    float launcherspeed = 4.3f;
    
    FSprite bg2;
    FSprite frame;
    
    FButton BallButton,returnButton;
    
    public Pachinko()
    {
        this.shouldSortByZ = true;
        
        // Detaching an earlier board first means only one board is ever attached. The atlas load
        // starts here, but layout waits until Update sees every atlas loaded.
        if (instance != null) {
            instance.RemoveAllChildren();
            instance.RemoveFromContainer();
            instance = null;
        }
        
        AtlasLoader.LoadAnAtlas("Atlases/", "minigames");
        
        instance = this;
    }
    
    
    public static void Display(FContainer c)
    {
        // The constructor already dismisses any earlier board; the new board is given sortZ 1000
        // so it is drawn above the container's other children.
        instance = new Pachinko();
        c.AddChild(instance);
        instance.sortZ = 1000;
    }
    
    private void Initilize()
    {
        // The width and height used for all placement below are read after this sprite is set, and
        // glass.width defines the circular play area, whose radius is half of it.
        setSprite("pachinko_bg");
        
        BallButton = new FButton("pachinko_ballBTNUP", "pachinko_ballBTNDOWN");
        // The ball button sits at the bottom right, inset 5 from the right edge and raised by its
        // own height plus 5 from the bottom edge.
        BallButton.x = (width / 2) - (BallButton.sprite.width / 2) - 5;
        BallButton.y = -(height / 2) + (BallButton.sprite.height) + 5;
        AddChild(BallButton);
        // This fires on press, and the handler spawns exactly one ball.
        BallButton.SignalPress += HandleBallSignalRelease;
        BallButton.sortZ = 2;
        
        returnButton = new FButton("pachinko_returnBTNUP", "pachinko_returnBTNDOWN");
        // The return button mirrors the ball button at the bottom left, using the ball button's
        // sprite width for its inset.
        returnButton.x = -(width / 2) + (BallButton.sprite.width / 2) + 5;
        returnButton.y = BallButton.y;
        AddChild(returnButton);
        returnButton.SignalPress += HandleReturnSignalPress;
        returnButton.sortZ = 2;
        
        scoreLabel = new FLabel("emulogic", "$: 0dy");
        scoreLabel.scale = .5f;
        scoreLabel.color = HexToColor(DBwhite());
        scoreLabel.alignment = FLabelAlignment.Left;
        scoreLabel.y = (height / 2) - 17;
        scoreLabel.x = -(width / 2) + 8;
        AddChild(scoreLabel);
        scoreLabel.sortZ = 3;
        
        frame = new FSprite("pachinko frame");
        AddChild(frame);
        frame.sortZ = 2;
        
        bg2 = new FSprite("pachinko_blue");
        AddChild(bg2);
        bg2.sortZ = 1;
        
        glass = new CRobject();
        glass.setSprite("pachinko_glass");
        glass.sortZ = 10;
        AddChild(glass);
        
        launcher = new CRactor();
        launcher.setSprite("pachinko_catcher");
        // The launcher starts at the top of the glass, and Update then sweeps it from side to side
        // along the rim.
        launcher.y = glass.height / 2;
        launcher.desiredPosition.y = launcher.y;
        AddChild(launcher);
        launcher.sortZ = 3;
        launcher.SetAtDesiredPosition();
        
        initialized = true;
        
        // Layout example with a glass width of 120: initialOffset is 20 and startX is -50, so both
        // fine rows step by 10 from -50 to 60. The bumper row uses x -30, -10, 10 and 30, and any
        // spot outside the circle of radius 60 is skipped.
        int totalNumber = 6;
        int totalrows = 4;
        float startX = -(glass.width / 2);
        
        float initialOffset = glass.width / totalNumber;
        
        startX += initialOffset / 2;
        
        float yAdjust = 5;
        
        // This is the fine row at y 35. In the width-120 example a spot at x -50 lies about 61
        // from the center, beyond the radius of 60, so pegs at the ends near the rim drop out.
        for(int i =0;i<totalNumber*2;i++){
            Vector2 pos = new Vector2(startX + (i * (glass.width / (totalNumber*2))), 35);
            if(!IsVectorOutOfBounds(pos)){
                Pachinko_Peg p = new Pachinko_Peg();
                p.SetAsPeg();
                p.x	 = pos.x;
                p.y	 = pos.y;
                p.sortZ = 1;
                AddChild(p);
                AddPegToArray(p);
            }
        }
        
        for(int i =0;i<totalNumber*2;i++){
            Vector2 pos = new Vector2(startX + (i * (glass.width / (totalNumber*2))), 50);
            if(!IsVectorOutOfBounds(pos)){
                Pachinko_Peg p = new Pachinko_Peg();
                p.SetAsPeg();
                p.x	 = pos.x;
                p.y	 = pos.y;
                p.sortZ = 1;
                AddChild(p);
                AddPegToArray(p);
            }
        }
        
        // White bumpers at y 20 skip the first and last columns, so only the four inner spots are
        // tried.
        for(int k =0;k<totalNumber;k++){
            Vector2 pos = new Vector2(startX + (k * (glass.width / (totalNumber))), 20);
            if(k == 0 || k == totalNumber -1)
                continue;
            if(!IsVectorOutOfBounds(pos)){
                Pachinko_Peg p = new Pachinko_Peg();
                p.SetAsWhiteBumper();
                p.x	 = pos.x;
                p.y	 = pos.y;
                p.sortZ = 1;
                AddChild(p);
                AddPegToArray(p);
            }
        }
        
        // Staggered grid with rows at y 3, -7, -17 and -27, since each row steps down by yAdjust
        // times 2. Odd rows shift right so that their pegs interleave with the rows above and
        // below.
        for(int j=0;j<totalNumber;j++){
            for(int i = 0;i<totalrows;i++){
                Vector2 pos = new Vector2(startX + (j * (glass.width / (totalNumber))), 3 - (i * (yAdjust * 2)));
                // Evaluated left to right, (i%2) times width, divided by 6 and then by 2, gives 0
                // on even rows and width/12 on odd rows, which is 10 when the width is 120.
                pos.x += i%2 * glass.width / totalNumber / 2;
                if(!IsVectorOutOfBounds(pos)){
                    Pachinko_Peg p = new Pachinko_Peg();
                    p.SetAsPeg();
                    p.sortZ = 1;
                    p.x	 = pos.x;
                    p.y	 = pos.y;
                    AddChild(p);
                    AddPegToArray(p);
                }
            }
        }

        
        //Red bumper
        Pachinko_Peg peg = new Pachinko_Peg();
        peg.SetAsRedBumper();
        // The red bumper sits at x 0 and y -54, directly above the bottom-center drain.
        peg.y = -54;
        peg.sortZ = 1;
        AddChild(peg);
        AddPegToArray(peg);
        
        //Green bumper
        Pachinko_Peg peg2 = new Pachinko_Peg();
        peg2.SetAsGreenBumper();
        // The two green bumpers sit half their height above the red one and mirror each other left
        // and right, each inset from the rim by the red bumper's width plus half a column.
        peg2.y = peg.y + peg2.height / 2;
        peg2.x = glass.width / 2 - peg.width - initialOffset / 2;
        peg2.sortZ = 1;
        AddChild(peg2);
        AddPegToArray(peg2);
        
        Pachinko_Peg peg3 = new Pachinko_Peg();
        peg3.SetAsGreenBumper();
        peg3.y = peg2.y;
        peg3.x = -(glass.width / 2) + peg.width + initialOffset / 2;
        peg3.sortZ = 1;
        AddChild(peg3);
        AddPegToArray(peg3);
        
    }
    
    private void HandleReturnSignalPress(FButton button)
    {
        // Hide also unloads the minigames atlas, so the board cannot be reused after a return.
        if (instance != null) {
            Pachinko.Hide();
        }
    }
    
    private void HandleBallSignalRelease(FButton button)
    {
        GenerateBalls(1);
    }
    
    /// <summary>
    /// The play area is a circle of radius glass.width/2 around the board's center, and a point
    /// lying exactly on that circle counts as inside.
    /// </summary>
    bool IsVectorOutOfBounds(Vector2 v)
    {
        if(Vector2.Distance( Vector2.zero, v) > glass.width / 2)
            return true;
        return false;
    }
    
    /// <summary>
    /// Appends by allocating an array one longer and copying every existing entry, so each add
    /// costs a full copy.
    /// </summary>
    void AddBallToArray(CRactor newBall)
    {
        if(balls == null){
            balls = new CRactor[1];
            balls[0] = newBall;
        }else{
            CRactor[] something = new CRactor[balls.Length +1];
            for(int i =0;i<balls.Length;i++){
                something[i] = balls[i];
            }
            something[balls.Length] = newBall;
            balls = something;
        }
    }
    
    public void GenerateBalls(int amt)
    {
        
        // When the balance is below 100, this shows a red notice at the label and spawns nothing.
        // Otherwise each ball costs 100 dy, which is removed after the ball is spawned and shown
        // as a red -$100dy text.
        if(StatsAndModiferManager.getDY() < 100)
        {
            TextFX tex = new TextFX("Insufficient funds", scoreLabel.GetPosition(), HexToColor(DBred()));
            tex.SetPosition(scoreLabel.GetPosition());
            tex.sortZ = 11;
            AddChild(tex);
            SpecialFX.runTextEffect(tex);
            return;
        }
        
        
        for(int i =0;i<amt;i++){
            CRSoundManager.playSoundEffect("pachinko_peg");
            CRactor ball = new CRactor();
            ball.setSprite("pachinko_ball");
            ball.x = launcher.x;
            ball.y = launcher.y;
            ball.xspeed = launcherspeed;
            ball.desiredPosition.x = ball.x;
            ball.desiredPosition.y = ball.y;
            // The spawn point is clamped to the circle at once. isMoving is reset afterward so the
            // first real wall contact still plays the collide sound.
            AdjustActorToScreenBounds(ball);
            ball.sortZ = 5;
            AddChild(ball);
            ball.SetAtDesiredPosition();
            AddBallToArray(ball);
            ball.isMoving = false;
            TextFX tex = new TextFX("-$100dy", scoreLabel.GetPosition(), HexToColor(DBred()));
            tex.SetPosition(scoreLabel.GetPosition());
            AddChild(tex);
            tex.sortZ = 11;
            SpecialFX.runTextEffect(tex);
            StatsAndModiferManager.removeDY(100);
        }
    }
    
    
    /// <summary>
    /// Removes the ball at the given index and detaches it from the display, and the index must lie
    /// inside the array. When only one ball is left, ClearBalls sets balls to null.
    /// </summary>
    public void RemoveBallFromArray(int index)
    {
        if(balls != null && balls.Length > 0){
            if(balls.Length == 1){
                ClearBalls();
                return;
            }
            CRactor[] oldballs = new CRactor[balls.Length-1];
            int oldindex =0;
            for(int i =0;i<balls.Length;i++){
                if(i != index){
                    oldballs[oldindex] = balls[i];
                    oldindex ++;
                }else{
                    balls[i].RemoveAllChildren();
                    balls[i].RemoveFromContainer();
                    balls[i] = null;
                }
            }
            balls = oldballs;
        }
    }
    
    /// <summary>
    /// Detaches every ball and sets balls to null, which UpdateBalls treats as having no balls.
    /// </summary>
    public void ClearBalls()
    {
        if(balls != null){
            for(int i =0;i<balls.Length;i++){
                balls[i].RemoveAllChildren();
                balls[i].RemoveFromContainer();
                balls[i] = null;
            }
            balls = null;
        }
    }
    
    void AddPegToArray(Pachinko_Peg newpeg)
    {
        if(pegs == null){
            pegs = new Pachinko_Peg[1];
            pegs[0] = newpeg;
        }else{
            Pachinko_Peg[] something = new Pachinko_Peg[pegs.Length +1];
            for(int i =0;i<pegs.Length;i++){
                something[i] = pegs[i];
            }
            something[pegs.Length] = newpeg;
            pegs = something;
        }
    }
    
    void CheckCollisionActorToPegs(CRactor actor)
    {
        if(pegs != null){
            // onGround starts false on every pass, and only a peg contact below sets it true.
            actor.onGround = false;
            for (int i = 0; i < pegs.Length; i++) {
                
                // Each peg's box is tested against the ball's next position. The first peg that
                // contains it is handled and the method returns, so at most one peg affects a ball
                // per frame.
                if(pegs[i].boundingBox().Contains(actor.desiredPosition)){ 
                    
                    // Only a ball with negative yspeed gets a bounce; any other containing contact
                    // still ends the loop without changing the ball.
                    if (actor.yspeed < 0) {
                        // GotHit is true only on the first frame of a contact, so score and
                        // cooldownMod count once per touch. gotHit is cleared on pegs that the
                        // loop passes without finding the ball inside.
                        if(pegs[i].GotHit()){
                            if(pegs[i].score>0){
                                StatsAndModiferManager.addDy(pegs[i].score);
                                TextFX tex = new TextFX("+$"+ pegs[i].score + "dy", scoreLabel.GetPosition(),HexToColor(DBlime()));
                                tex.x = scoreLabel.x;
                                tex.sortZ = 11;
                                tex.y =scoreLabel.y;
                                AddChild(tex);
                                SpecialFX.runTextEffect(tex);
                                
                                TextFX tex2 = new TextFX("+$"+ pegs[i].score + "dy", pegs[i].GetPosition(),HexToColor(DBlime()));
                                tex2.x = pegs[i].x;
                                tex2.y = pegs[i].y;
                                tex2.sortZ = 11;
                                AddChild(tex2);
                                SpecialFX.runTextEffect(tex2);
                            }
                            actor.cooldownMod ++;
                        }
                        // Plain pegs return zero, which halves yspeed below, while bumpers return
                        // a positive random kick instead.
                        float speedmod = pegs[i].GetYBounce();

                        if(speedmod == 0){
                            actor.yspeed = actor.yspeed / 2;
                        }

                        actor.onGround = true;
                        // Rests the ball on top of the peg by placing its center half the peg
                        // height plus half the ball height above the peg's center.
                        actor.desiredPosition.y = pegs[i].y + pegs[i].height / 2 + actor.height / 2;
                        
                        if(speedmod != 0){
                            // With positive sprite heights the ball was just placed above the peg,
                            // so this branch sets yspeed to the kick.
                            if(actor.desiredPosition.y > pegs[i].y){
                                actor.yspeed = speedmod;
                            }else{
                                actor.yspeed -= speedmod;
                            }
                        }
                        
                        
                        // Pushes the ball sideways, away from the peg's center. For example, a
                        // plain peg returns 2, so a ball to the right of center with xspeed 0
                        // leaves with xspeed 2.
                        float speedAmt = pegs[i].GetXBounce();
                        if (actor.desiredPosition.x > pegs[i].x) {
                            actor.xspeed += speedAmt;
                        } else if (actor.desiredPosition.x < pegs[i].x) {
                            actor.xspeed -= speedAmt;
                        } else {
                            //dead center
                            int flip = UnityEngine.Random.Range(0,100);
                            if(flip > 50){
                                actor.xspeed += 1;
                            }else{
                                actor.xspeed -= 1;
                            }
                        }
                        
                        // After ten fresh contacts, the ball is damped to a yspeed of 0 and an
                        // xspeed of 1 in its current direction, and the count starts again.
                        if(actor.cooldownMod >= 10){
                            actor.yspeed = 0;
                            
                            if(actor.xspeed > 0)
                                actor.xspeed = 1;
                            else
                                actor.xspeed = -1;
                            
                            actor.cooldownMod = 0;
                        }
                        
                    }
                    return;	
                }else{
                    pegs[i].gotHit = false;
                    continue;
                }
            }
        }
    }
    
    public void UpdateBalls()
    {
        if(balls != null){
            for(int i =0;i<balls.Length;i++){
                CRactor ball = balls[i];
                // Each ball goes through this order: Gravity, the circle clamp and drain test, peg
                // collision, the horizontal move and then the commit of desiredPosition.
                ball.Gravity();
                AdjustActorToScreenBounds(ball);
                // A ball tagged d by the bounds check has reached the drain. After it is removed
                // the method returns at once, so the loop never indexes the shorter array, and the
                // remaining balls wait until the next frame.
                if(ball.id == "d"){
                    RemoveBallFromArray(i);
                    return;
                }
                CheckCollisionActorToPegs(ball);
                ball.moveByXSpeed();
                ball.SetAtDesiredPosition();
                if(ball.xspeed != 0){
                    // xspeed keeps 90 percent of its value each frame and snaps to 0 once it falls
                    // below 0.5. Starting from 4.3 it goes 3.87, then 3.48 and so on, and stops
                    // after 21 frames.
                    ball.xspeed = ball.xspeed / 10 * 9;
                    if(Mathf.Abs(ball.xspeed) < .5){
                        ball.xspeed =0;
                    }
                }
            } 
        }
    }
    
    public void AdjustActorToScreenBounds(CRactor actor)
    {
        float dist = Vector2.Distance(actor.desiredPosition, Vector2.zero);
        
        // The drain is a small zone at the bottom center, within 2 of the glass bottom and within
        // 1 of x 0. A ball there is only tagged here, and UpdateBalls removes it.
        if(actor.desiredPosition.y <= -(glass.height / 2) + 2 && Mathf.Abs(actor.desiredPosition.x) <= 1){
            actor.id = "d";
            Debug.Log("hit it");
        }
        
        // An actor beyond radius width/2 - 2 loses its xspeed and is pulled back onto that circle.
        // The collide sound plays only when isMoving is still false, which stops it from repeating
        // on every frame spent against the rim.
        if(dist > (glass.width / 2) - 2.0f){
            actor.xspeed = 0;
            actor.desiredPosition =	Vector2.ClampMagnitude(actor.desiredPosition, (glass.width / 2) -2.0f);
            
            if(!actor.isMoving){
                
                actor.isMoving = true;
                
                CRSoundManager.playSoundEffect("pachinko_collide");
                
                
            }
        }
    }
    
    public void Update()
    {
        // Nothing runs until every atlas is loaded. The first loaded frame only builds the board
        // and returns, so launcher and ball logic start on the next frame.
        if(AtlasLoader.LoadedAllAtlases){
            
            if(!initialized){
                Initilize();
                return;
            }
            
            // The launcher climbs by half its step on every frame while sliding sideways, and the
            // circle clamp below pulls it back, so it rides along the upper rim.
            launcher.desiredPosition.x += launcherspeed; 
            launcher.desiredPosition.y += Mathf.Abs(launcherspeed) / 2; 
            
            // Reversal checks the committed x against points 25 inside each edge, and the sign
            // test makes it flip only once per turn.
            if(launcher.x > (glass.width / 2) - 25 && launcherspeed > 0) {
                launcherspeed = -launcherspeed;
                
            }else if(launcher.x < -(glass.width / 2) + 25 && launcherspeed < 0){
                launcherspeed = -launcherspeed;
            }
            
            AdjustActorToScreenBounds(launcher);
            launcher.SetAtDesiredPosition();
            
            UpdateBalls();
            
            SpecialFX.updater();
            if(prevScore !=  StatsAndModiferManager.getDY()){
                prevScore =  StatsAndModiferManager.getDY();
                scoreLabel.text = "$: " + prevScore + "dy";
            }
            
        }
        
    }
    
    //generic call
    public static void StaticUpdate()
    {
        instance.Update();
    }
    
    public static void Hide()
    {
        // Calling this with no board does nothing; otherwise it detaches the board and unloads the
        // minigames atlas.
        if (instance != null) {
            instance.RemoveAllChildren();
            instance.RemoveFromContainer();
            instance = null;
            
            AtlasLoader.RemoveAnAtlas("minigames");
        }
    }

    public static bool Active()
    {
        // True from Display until Hide.
        if (instance != null) {
            return true ;
        }
        return false;
    }
	
	Vector2 IntermediatePoint(Vector2 p0, Vector2 p1, float t)
    {
		// Returns the point a fraction t along the line from p0 to p1; for example, p0 (0,0), p1
		// (4,0) and t 0.25 give (1,0). A zero-length segment returns p0 rather than dividing by
		// zero.
		Vector2 pointTo = p1 - p0;

		// Apply proportion to our vector
		var length = pointTo.magnitude;
		if(length == 0)
        {
			return p0;	
		}
		Vector2 unitVector = pointTo / length;
		return p0 + unitVector*(length*t);
	}
}
