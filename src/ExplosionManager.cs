/*
 * Keeps a static list of running explosion effects, advances each one whenever update is called,
 * and then drops those that report complete. Effects join through runSpecialEffect, which also
 * calls MoveToFront on them. Finished effects are gathered in a second list during the pass and
 * removed only after it ends, so the active list is never changed while it is being iterated.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExplosionManager : MonoBehaviour
{
	static List<ExplosionObject> activeAnimations;
	static List<ExplosionObject> finishedAnimation;



	public ExplosionManager ()
	{
	}

	public static void runSpecialEffect(ExplosionObject ob)
	{
		if(activeAnimations == null)
		{
			activeAnimations = new List<ExplosionObject>();
		}
		
		activeAnimations.Add(ob);
		ob.MoveToFront();
	}

	public static void update()
	{
		updateAnimations ();
		removeFinishedAnimations ();
	}

	static void updateAnimations()
	{
		if(activeAnimations!= null && activeAnimations.Count>0)
		{
			foreach (ExplosionObject ob in activeAnimations)
			{
				ob.update();
				if(ob.complete)
				{
					if(finishedAnimation==null)
					{
						finishedAnimation = new List<ExplosionObject>();
					}
					
					finishedAnimation.Add(ob);
				}
			}
		}
	}

	static void removeFinishedAnimations()
	{
		if(finishedAnimation!=null&&finishedAnimation.Count>0)
		{
			foreach(ExplosionObject ob in finishedAnimation)
			{
				activeAnimations.Remove(ob);
			}
			
			finishedAnimation.Clear();
		}
	}
}
