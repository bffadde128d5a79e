/*
 * Scene container whose deallocScene empties it, stops its updates and detaches it.
 */
using UnityEngine;

public class CRScene : FContainer
{
	
	public CRScene ()
	{
		
	}
	public void deallocScene()
	{
		RemoveAllChildren();
		RemoveListenForUpdate ();
		RemoveFromContainer ();
	}
	
}
