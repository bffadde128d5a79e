/*
 * Checks that crew built by CrewGenerator come back from a save to slot one and a load through the
 * in-game menu, and that each Trait subclass is rebuilt from its own save string. Crew are
 * compared through a text summary, because the load creates new objects.
 */
using System.Linq;
using Xunit;

/// <summary>
/// Crew made by CrewGenerator go through a save and a load whole, and the traits a save names come back.
/// </summary>
public class CrewGeneratorTests
{
	/// <summary>
	/// Sums up a crewman as its type, race, names, sex flags and colours, so crew can be compared
	/// by value across a load.
	/// </summary>
	static string Look(Crewmen c)
	{
		return c.GetType().Name + " " + c.race + " " + c.firstName + " " + c.lastName + " " + (c.isMale ? "m" : "") + (c.isFemale ? "f" : "") + " " + c.skinColor + " " + c.hairColor;
	}

	[Fact]
	public void ACrewmanOfEachRaceIsSavedToSlotOneAndLoadsBackTheSame()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.StartInSpace();
		Crewmen[] made = { CrewGenerator.generateRandomHuman(), CrewGenerator.generateRandomAnoa(), CrewGenerator.generateRandomKaidun(), CrewGenerator.generateRandomKursha(), CrewGenerator.generateRandomSuna(), CrewGenerator.GenerateRandomDroneCopter() };
		foreach (Crewmen c in made)
		{
			CrewmenManager.addCrewmanToGame(c);
		}
		SaveDataManager.saveGameDataToNewFile(1, UIManager.GetInstance());
		// Escape, "Load Game", slot 1, "load".
		TestGame.Play("key Escape", "wait 30");
		TestGame.Play(TestGame.Over("Load Game"), "click", "wait 30", "mouse 512 554", "click", "wait 10", "mouse 152 234", "click", "wait 120");
		Assert.Contains("scene: SpaceManager", TestGame.Screen());
		string[] loaded = CrewmenManager.getAllCrewmen().Select(Look).ToArray();
		foreach (Crewmen c in made)
		{
			Assert.Contains(Look(c), loaded);
			// The loaded list holds new instances, so none of the original objects may remain in
			// it.
			Assert.DoesNotContain(c, CrewmenManager.getAllCrewmen());
		}
		Assert.Equal(new[] { "Human", "Anoa", "Kaidun", "Kursha", "Suna", "Quad" }, made.Select(c => c.GetType().Name));
	}

	[Fact]
	public void EveryTraitComesBackFromItsSaveString()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		System.Type[] traits = typeof(Trait).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(Trait))).ToArray();
		// Adding or removing a Trait subclass changes this count, and the expected value must then
		// be updated.
		Assert.Equal(42, traits.Length);
		foreach (System.Type type in traits)
		{
			Trait trait = (Trait)System.Activator.CreateInstance(type);
			Trait back = CrewGenerator.generateTraitFromString(trait.saveString);
			Assert.True(back != null && back.GetType() == type, type.Name + " saves as \"" + trait.saveString + "\"");
		}
	}
}
