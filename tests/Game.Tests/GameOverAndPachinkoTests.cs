using UnityEngine;
using Xunit;

/// <summary>
/// The end of a mission when the whole crew is lost, and the pachinko machine of the casino station.
/// </summary>
public class GameOverAndPachinkoTests
{
	[Fact]
	public void WhenTheCrewDiesMissionOverShowsAndAClickLoadsTheSaveAgain()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		PlanetLevel level = PlanetTests.LandAt("Trade Co", 1000);
		foreach (Crewmen c in CrewmenManager.getAllCrewmen().ToArray())
		{
			PlanetTests.StandOnPlanet(level, CrewmenManager.getAllCrewmen().IndexOf(c), 120).setHealth(0);
		}
		TestGame.Play("wait 200");
		Assert.Empty(CrewmenManager.getAllCrewmen());
		Assert.Contains("All crewmen have died", TestGame.Screen());
		// The "Dead Crew" notice comes first; the click on its answer is also the one that ends the mission.
		FLabel understood = (FLabel)Find(Futile.stage, n => n is FLabel && ((FLabel)n).text == "> Understood.", true);
		Vector2 p = understood.LocalToScreen(Vector2.zero);
		TestGame.Play("mouse " + p.x + " " + p.y, "click", "wait 60");
		Assert.Contains("scene: GameOverScreen", TestGame.Screen());
		Assert.Contains("MISSION OVER", TestGame.Screen());
		// The landing wrote the temp save in use, so the game resumes on the planet with both crewmen.
		TestGame.Play("click", "wait 300");
		Assert.Contains("scene: PlanetManager", TestGame.Screen());
		Assert.Equal(2, CrewmenManager.getAllCrewmen().Count);
		Assert.All(CrewmenManager.getAllCrewmen(), c => Assert.Equal(30, c.getHealth()));
	}

	[Fact]
	public void RightClickOnTheMachineOpensPachinkoAndBallsPayTheBumpersTheyHit()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		PlanetLevel level = PlanetTests.LandAt("Lucky Station", 250);
		Assert.Equal("station_casino", level.area.saveString);
		// Right clicks on the machine take the crew out of the ship, walk them to it (it lies under the
		// fog until they come near), and, standing there, open the board.
		TestGame.Play("key Tab", "wait 5");
		for (int i = 0; i < 3; i++)
		{
			TestGame.Play(TestGame.Over("pachinko"), "rclick", "mouse 512 384", "wait 400");
		}
		Assert.True(Pachinko.Active());
		Assert.Contains("\"$: 250dy\"", TestGame.Screen());
		// Each ball costs 100 at once; once it has run down the board and out of the drain, the bumpers
		// it hit have paid their score, until the money is under 100 and the next one is refused.
		string ball = TestGame.Over("pachinko_ballBTNUP");
		int money = 250;
		int paid = 0;
		for (int i = 0; i < 10 && money >= 100; i++)
		{
			TestGame.Play(ball, "click", "wait 2");
			Assert.Equal(money - 100, StatsAndModiferManager.getDY());
			TestGame.Play("wait 600");
			Assert.DoesNotContain("\"pachinko_ball\"", Program.FindText("pachinko_ball"));
			paid += StatsAndModiferManager.getDY() - (money - 100);
			money = StatsAndModiferManager.getDY();
		}
		Assert.True(paid > 0);
		TestGame.Play(ball, "click", "wait 2");
		Assert.Equal(money, StatsAndModiferManager.getDY());
		Assert.Contains("Insufficient funds", TestGame.Screen());
	}

	static FNode Find(FContainer c, System.Predicate<FNode> match, bool deep = false)
	{
		for (int i = 0; i < c.GetChildCount(); i++)
		{
			FNode n = c.GetChildAt(i);
			if (match(n))
			{
				return n;
			}
			FNode inner = deep && n is FContainer ? Find((FContainer)n, match, true) : null;
			if (inner != null)
			{
				return inner;
			}
		}
		return null;
	}
}
