/// <summary>
/// Planet-phase state shared by the areas of a landing: the name of the dropped item whose pickup
/// completes the current area. Empty when no item is wanted, so nameless drops (name null) never
/// match.
/// </summary>
public class PlanetPhase
{
	public static string objectiveToFind = string.Empty;
}
