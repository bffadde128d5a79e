/// <summary>
/// Things a level can drop. Levels put the names, as strings, in their loot list, and each name is
/// one MasterItemGenerator.generateDropItemByString makes a dropped item from.
/// </summary>
public class PickUp
{
	public enum PickUpTypes
	{
		ammo,
		healthpack,
		drop_standardarmor_head,
		drop_standardarmor_chest,
		drop_standardarmor_legs,
		drop_spacesuit_head,
		drop_spacesuit_chest,
		drop_spacesuit_legs,
		drop_rocketlauncher,
		drop_mechsuit,
		drop_healthpack20
	}
}
