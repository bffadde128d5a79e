/*
 * Drives every transient effect through static lists. updater runs each frame: it creates the
 * instance on first use, advances sparks, flashes, tweens, animations, bubbles, smoke and labels,
 * then removes finished ones, then updates ExplosionManager. Most effect types are collected into
 * a finished list during iteration and detached only afterward. Flashes swap the target to the
 * SolidColored shader and later restore the Basic shader and the saved colour.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpecialFX : FContainer
{
    /// <summary>
    /// Each active list is paired with a finished list: updateAnimations only appends to the
    /// finished side, and removeFinishedAnimations drops those entries from the active side and
    /// clears it.
    /// </summary>
    private static List<FXObject> activeAnimations;
    private static List<FXObject> finishedAnimation;
    private static List<SmokeFX> activeSmoke;
    private static List<SmokeFX> finishedSmoke;
    private static List<TextFX> activeLabels;
    private static List<TextFX> finishedLabels;
    private static List<TalkBubble> finishedBubbles;
    private static List<TalkBubble> talkBubbles;
    private static List<FlashObject> flashers;
    private static List<Spark> sparks;
    /// <summary>
    /// The container returned by getSpecialEffectLayerAsFContainer; removeFinishedAnimations also
    /// calls RemoveChild on it.
    /// </summary>
    private static SpecialFX instance;
    private static List<TweenedObject> tweens;

    /// <summary>
    /// Replaces every static list, so effects registered earlier stop being tracked; nothing here
    /// detaches their nodes from their containers.
    /// </summary>
    public SpecialFX()
    {
        activeAnimations = new List<FXObject>();
        finishedAnimation = new List<FXObject>();
        activeLabels = new List<TextFX>();
        finishedLabels = new List<TextFX>();
        activeSmoke = new List<SmokeFX>();
        finishedSmoke = new List<SmokeFX>();
        talkBubbles = new List<TalkBubble>();
        finishedBubbles = new List<TalkBubble>();
        flashers = new List<FlashObject>();
        sparks = new List<Spark>();
        tweens = new List<TweenedObject>();
        instance = this;
    }

    public static void QuickFlashWhite(CRobject ob) // For flashing- general objects
    {
        // Skipping objects that already use SolidColored, together with the parentObject check,
        // keeps one flash per object. A second flash would otherwise save the flash colour as
        // previousColor.
        if (ob.GetShader() != null && ob.GetShader() == FShader.SolidColored)
        {
            return;
        }
        if (flashers == null)
        {
            flashers = new List<FlashObject>();
        }
        foreach (FlashObject flashers2 in flashers)
        {
            if (flashers2.parentObject == ob)
            {
                return;
            }
        }
        FlashObject flashOb = new FlashObject();
        flashOb.parentObject = ob;
        // The flash ends once 0.1 × modspeed × deltaTime has summed to 2 in FlashObject.Update.
        flashOb.timer = 2f;
        flashers.Add(flashOb);
        flashOb.previousColor = ob.currentColor();
        ob.setShader(FShader.SolidColored);
        ob.setColor(Color.white);
        flashers.Add(flashOb);
    }

    /// <summary>
    /// Unlike the flash methods, this does not create its list, so the SpecialFX constructor must
    /// have run first.
    /// </summary>
    public static void TweenMovement(CRobject ob, Vector2 end, float speed)
    {
        TweenedObject newTween = new TweenedObject();
        newTween.startPosition = ob.GetPosition();
        newTween.endPosition = end;
        newTween.parentObject = ob;
        newTween.speed = speed;
        tweens.Add(newTween);
    }

    /// <summary>
    /// Works like QuickFlashWhite, but the caller picks the colour and the timer, and a null object
    /// is ignored.
    /// </summary>
    public static void FlashObject(CRobject ob, Color color, float time)
    {
        if (ob == null)
        {
            return;
        }
        if (ob.GetShader() != null && ob.GetShader() == FShader.SolidColored)
        {
            return;
        }
        if (flashers == null)
        {
            flashers = new List<FlashObject>();
        }
        foreach (FlashObject flashers2 in flashers)
        {
            if (flashers2.parentObject == ob)
            {
                return;
            }
        }
        FlashObject flashOb = new FlashObject();
        flashOb.parentObject = ob;
        flashOb.timer = time;
        flashers.Add(flashOb);
        flashOb.previousColor = ob.currentColor();
        ob.setShader(FShader.SolidColored);
        ob.setColor(color);
        flashers.Add(flashOb);
    }

    public static void runTextEffect(TextFX ob)
    {
        if (activeLabels == null)
        {
            activeLabels = new List<TextFX>();
        }
        activeLabels.Add(ob);
        // sortZ 100 and MoveToFront draw the text above its siblings; the label must already be in
        // a container for updateAnimations to keep it visible.
        ob.sortZ = 100f;
        ob.MoveToFront();
    }

    public static void NewSpeechBubble(FContainer containerToUse, CRobject parentToFollow, Vector2 offset, string message)
    {
        // Before the constructor has run, the call does nothing; a null container also creates no
        // bubble.
        if (talkBubbles == null)
        {
            return;
        }
        if (containerToUse != null)
        {
            TalkBubble tB = new TalkBubble();
            tB.newMessage(message);
            containerToUse.AddChild(tB);
            tB.sortZ = 100f;
            tB.parent = parentToFollow;
            tB.offset = offset;
            // Older bubbles for the same parent are only marked done, so they disappear at the
            // next removal pass and the newest bubble is the only one left.
            foreach (TalkBubble talkBubble in talkBubbles)
            {
                if (talkBubble.parent == parentToFollow)
                {
                    talkBubble.done = true;
                }
            }
            talkBubbles.Add(tB);
        }
    }

    /// <summary>
    /// Needs a non-null container and the sparks list created by the constructor.
    /// </summary>
    public static void GenerateSpark(Vector2 v, FContainer container, float speed, bool inSpace, string otherString = null)
    {
        Spark newFx = new Spark(speed, inSpace, otherString);
        newFx.setTotallyAtPosition(v);
        container.AddChild(newFx);
        sparks.Add(newFx);
    }

    public static void generateSmokePuff(Vector2 v, Vector2 goal, float speed, FContainer parent, float xvariable = 0f, float yvariable = 0f, string image = null)
    {
        SmokeFX newFx = new SmokeFX();
        newFx.SetPosition(v);
        newFx.startpoint = v;
        newFx.direction = goal;
        newFx.speed = speed;
        parent.AddChild(newFx);
        newFx.sortZ = 100;
        newFx.MoveToFront();
        // A non-empty image name switches the puff to single-image fade mode after the default
        // frames were set up.
        if (image != null && image != string.Empty)
        {
            newFx.SetAsUsesImage(image);
        }
        activeSmoke.Add(newFx);
    }

    /// <summary>
    /// Only registers the puff; the caller must place it in a container and set startpoint,
    /// direction and speed.
    /// </summary>
    public static void addSmokeToList(SmokeFX fx)
    {
        activeSmoke.Add(fx);
    }

    public static void generateExplosions(Vector2 v, FContainer parent, float amt, float width)
    {
        ExplosionObject expOb = new ExplosionObject(v, parent, amt, width);
        ExplosionManager.runSpecialEffect(expOb);
    }

    public static FContainer getSpecialEffectLayerAsFContainer()
    {
        return instance;
    }

    public static void runSpecialEffect(FXObject ob)
    {
        // Animations passed in before the constructor has run are dropped.
        if (activeAnimations == null)
        {
            return;
        }
        activeAnimations.Add(ob);
        ob.sortZ = 100f;
        ob.MoveToFront();
    }

    public static void updater()
    {
        // The first call builds the lists through the constructor, so effects requested before
        // then may have been ignored.
        if (instance == null)
        {
            instance = new SpecialFX();
        }
        updateAnimations();
        removeFinishedAnimations();
        ExplosionManager.update();
    }

    private static void updateAnimations()
    {
        // Spent sparks are detached right away but removed from the list only after the loop,
        // which keeps the indices valid.
        List<Spark> tempRemove = new List<Spark>();
        for (int i = 0; i < sparks.Count; i++)
        {
            sparks[i].Update();
            if (sparks[i].done)
            {
                sparks[i].RemoveAllChildren();
                sparks[i].RemoveFromContainer();
                tempRemove.Add(sparks[i]);
            }
        }
        if (flashers != null)
        {
            List<FlashObject> tempRemove2 = null;
            for (int j = 0; j < flashers.Count; j++)
            {
                flashers[j].Update();
                if (flashers[j].done)
                {
                    // Restores the Basic shader and the colour saved when the flash started.
                    flashers[j].parentObject.setShader(FShader.Basic);
                    flashers[j].parentObject.setColor(flashers[j].previousColor);
                    if (tempRemove2 == null)
                    {
                        tempRemove2 = new List<FlashObject>();
                    }
                    tempRemove2.Add(flashers[j]);
                }
            }
            if (tempRemove2 != null)
            {
                for (int k = 0; k < tempRemove2.Count; k++)
                {
                    flashers.Remove(tempRemove2[k]);
                }
                tempRemove2.Clear();
            }
        }
        if (tweens != null)
        {
            List<TweenedObject> tempRemove2 = null;
            for (int l = 0; l < tweens.Count; l++)
            {
                // Each tween moves its object; a finished tween leaves the object snapped to
                // endPosition.
                tweens[l].Update();
                if (tweens[l].done)
                {
                    if (tempRemove2 == null)
                    {
                        tempRemove2 = new List<TweenedObject>();
                    }
                    tempRemove2.Add(tweens[l]);
                }
            }
            if (tempRemove2 != null)
            {
                for (int m = 0; m < tempRemove2.Count; m++)
                {
                    tweens.Remove(tempRemove2[m]);
                }
                tempRemove2.Clear();
            }
        }
        for (int n = 0; n < tempRemove.Count; n++)
        {
            sparks.Remove(tempRemove[n]);
        }
        tempRemove.Clear();
        // The foreach loops only append to finished lists, because removing from the list being
        // enumerated would throw InvalidOperationException.
        foreach (FXObject fxob in activeAnimations)
        {
            fxob.animate();
            if (fxob.isComplete)
            {
                finishedAnimation.Add(fxob);
            }
        }
        foreach (TalkBubble talkbub in talkBubbles)
        {
            talkbub.update();
            if (talkbub.done)
            {
                finishedBubbles.Add(talkbub);
            }
        }
        foreach (SmokeFX smoke in activeSmoke)
        {
            smoke.update();
            if (smoke.isComplete)
            {
                finishedSmoke.Add(smoke);
            }
        }
        foreach (TextFX label in activeLabels)
        {
            if (label.container != null)
            {
                // Copying the container's horizontal flip onto the label cancels the mirroring, so
                // a label inside a flipped container still reads left to right.
                if (label.container.scaleX == -1 && label.scaleX != -1)
                {
                    label.scaleX = -1;
                }
                else
                {
                    if (label.container.scaleX == 1 && label.scaleX != 1)
                    {
                        label.scaleX = 1;
                    }
                }
            }
            else
            {
                // A label whose container is gone is hidden and pushed to y 100 until it reaches
                // its finish height.
                label.isVisible = false;
                label.y = 100;
            }
            // The label rises 0.2 and fades in 0.04 per unit of scaled time. Example: with start.y
            // at 0, it finishes at y 22 after 110 units.
            label.y += 0.2f * SettingsManager.modspeed * Time.deltaTime;
            if (label.alpha < 1)
            {
                label.alpha += 0.04f * SettingsManager.modspeed * Time.deltaTime;
            }
            if (label.y >= (label.start.y + 22f))
            {
                finishedLabels.Add(label);
            }
        }
    }

    /// <summary>
    /// Returns true only while a bubble for this object is still playing text; a bubble waiting out
    /// its cooldown returns false.
    /// </summary>
    public static bool IsObjectTalking(CRobject ob)
    {
        foreach (TalkBubble talkBubbles2 in talkBubbles)
        {
            if (talkBubbles2.parent == ob)
            {
                if (talkBubbles2.isTalking())
                {
                    return true;
                }
            }
        }
        return false;
    }

    private static void removeFinishedAnimations()
    {
        // Each group is detached from its container and dropped from its active list, then the
        // finished list is cleared so nothing is handled twice.
        if (finishedAnimation.Count > 0)
        {
            foreach (FXObject fio in finishedAnimation)
            {
                fio.RemoveFromContainer();
                activeAnimations.Remove(fio);
                instance.RemoveChild(fio);
            }
            finishedAnimation.Clear();
        }
        if (finishedLabels.Count > 0)
        {
            foreach (TextFX fio in finishedLabels)
            {
                activeLabels.Remove(fio);
                fio.RemoveAllChildren();
                fio.RemoveFromContainer();
            }
            finishedLabels.Clear();
        }
        if (finishedSmoke.Count > 0)
        {
            foreach (SmokeFX fio in finishedSmoke)
            {
                fio.RemoveAllChildren();
                fio.RemoveFromContainer();
                activeSmoke.Remove(fio);
            }
            finishedSmoke.Clear();
        }
        if (finishedBubbles.Count > 0)
        {
            foreach (TalkBubble fio in finishedBubbles)
            {
                fio.newMessage(string.Empty);
                fio.RemoveAllChildren();
                fio.RemoveFromContainer();
                talkBubbles.Remove(fio);
            }
            finishedBubbles.Clear();
        }
    }
}
