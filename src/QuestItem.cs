/// <summary>
/// A quest log entry being handed to the player. logIndex is its slot in the quest log (0 to 25),
/// the same index StatsAndModiferManager marks as collected.
/// </summary>
public class QuestItem
{
	public int logIndex;
}
