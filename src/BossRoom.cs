/*
 * Area preset flagged as a boss room, queued with primus_X.xml and cave1 at Xorder 3.
 */
using UnityEngine;

public class BossRoom : Area
{
	public BossRoom ()
	{
		isBossRoom = true;
		getDataForLater("Levels/","primus_X.xml","cave1",false,false);
		Xorder = 3;
	}
}
