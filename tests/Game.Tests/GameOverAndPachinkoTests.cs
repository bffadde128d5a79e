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
	public void PachinkoTakesHundredABallPaysTheBumpersAndRefusesWithoutMoney()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		PlanetLevel level = PlanetTests.LandAt("Lucky Station", 250);
		Assert.Equal("station_casino", level.area.saveString);
		specialTile machine = level.area.getSpecialTiles().Find(t => t.callsPanchinko);
		Crewmen iris = PlanetTests.StandOnPlanet(level, 0, machine.x);
		iris.itemToUse = machine.id;
		TestGame.Play("wait 30");
		Assert.True(Pachinko.Active());
		// The ball button (pressed, not released) sits left of centre above the return button.
		TestGame.Play("mouse 494 410", "click", "wait 2");
		Assert.Equal(150, StatsAndModiferManager.getDY());
		// With placeholder art the glass is 16 px wide and every peg overlaps the ball; the plain pegs
		// (no score) are moved aside, and the 120 bumper is put in the middle, under the falling ball.
		FContainer board = (FContainer)Find(level.area.map.container, n => n is Pachinko);
		CRactor ball = null;
		Pachinko_Peg bumper = null;
		for (int i = 0; i < board.GetChildCount(); i++)
		{
			FNode n = board.GetChildAt(i);
			if (n.GetType() == typeof(CRactor) && n.sortZ == 5)
			{
				ball = (CRactor)n;
			}
			else if (n is Pachinko_Peg && ((Pachinko_Peg)n).score == 0)
			{
				n.x += 1000;
			}
			else if (n is Pachinko_Peg && ((Pachinko_Peg)n).score == 120)
			{
				bumper = (Pachinko_Peg)n;
			}
		}
		Assert.NotNull(ball);
		bumper.x = 0;
		bumper.y = 0;
		TestGame.Play("wait 3");
		Assert.Equal(270, StatsAndModiferManager.getDY());
		StatsAndModiferManager.removeDY(200);
		TestGame.Play("mouse 494 410", "click", "wait 2");
		Assert.Equal(70, StatsAndModiferManager.getDY());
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
