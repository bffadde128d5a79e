using Xunit;

/// <summary>
/// The start: SceneManager's two passes, the splash screens and the title, to the main menu.
/// </summary>
public class BootTests
{
	[Fact]
	public void SplashesAndTitleLeadToTheMainMenu()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.Start("wait 30", "key Space", "wait 30", "key Space", "wait 30", "key Space", "wait 2", "key Space", "wait 60");
		Assert.Contains("scene: TitleScreen", TestGame.Screen());
		Assert.Contains("Press Any Key To Begin", TestGame.Screen());
		Assert.DoesNotContain("New Game", TestGame.Screen());
		TestGame.Play("key Return", "wait 40");
		string screen = TestGame.Screen();
		Assert.Contains("\"New Game\"", screen);
		Assert.Contains("\"options\"", screen);
		Assert.Contains("\"Quit\"", screen);
		// No save yet, so no Load Game.
		Assert.DoesNotContain("Load Game", screen);
	}
}
