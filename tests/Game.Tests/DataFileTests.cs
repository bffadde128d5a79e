using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using Xunit;

/// <summary>
/// The data files read through the game's own readers: the star map, the two dialogue files and the credits.
/// </summary>
public class DataFileTests
{
	const string Comms = "Assets/Resources/TextFiles/commdialogue.xml";
	const string Npcs = "Assets/Resources/Levels/npcdialogue.xml";
	const string Talkers = "//NPCS/talkers/dialogue[@id='";

	[Fact]
	public void StarMapHasTradeCoAloneAtMapLevelZeroWithItsHomebaseZone()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.Start("wait 2");
		List<CRStarSystem> systems = new StarmapManager().loadSystemsFromStarmap();
		Assert.Equal(35, systems.Select(s => s.name).Distinct().Count());
		CRStarSystem tradeCo = Assert.Single(systems, s => s.mapLevel == 0);
		Assert.Equal("Trade Co", tradeCo.name);
		Assert.Equal(1, tradeCo.startingZones);
		Assert.Equal("homebase", tradeCo.dropPoints[0].levelToGenerate);
	}

	/// <summary>
	/// Every dialogue of both files loads as CommData reads it (the tutorial's pirate hail and the first
	/// landing's captain among them), and every choice goes to a response of its own dialogue or to one of
	/// the actions CommunicationsScreen knows.
	/// </summary>
	[Fact]
	public void EveryDialogueLoadsAndItsChoicesGoToItsOwnResponsesOrToAnAction()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.Start("wait 2");
		CommData pirate = new CommData();
		pirate.dialoagueForId("tutorialcom", Comms, Talkers);
		Assert.Equal("Nice little ship you have there. Cut your engines and hand it over.", pirate.dialoguetree.getANodeByIndex(0).nodeText);
		Assert.Equal(999, Assert.Single(pirate.dialoguetree.getANodeByIndex(0).choices).indexToGoTo);
		CommData captain = new CommData();
		captain.dialoagueForId("captain", Npcs, Talkers);
		Assert.True(captain.dialoguetree.getANodeByIndex(0).choices[0].requiresPlanetLevel);
		Assert.Equal(1, captain.dialoguetree.getANodeByIndex(0).choices[0].indexToGoTo);
		int[] actions = { 987, 988, 989, 990, 991, 999 };
		foreach (string file in new[] { Comms, Npcs })
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			foreach (XmlElement dialogue in doc.SelectNodes("//NPCS/talkers/dialogue"))
			{
				string id = dialogue.GetAttribute("id");
				CommData data = new CommData();
				data.dialoagueForId(id, file, Talkers);
				List<DialogueNode> responses = data.dialoguetree.responses;
				Assert.True(responses.Count > 0, id);
				foreach (DialogueChoice choice in responses.SelectMany(r => r.choices))
				{
					int to = choice.indexToGoTo;
					Assert.True(to < responses.Count || actions.Contains(to) || to > 9980, id + ": \"" + choice.choiceText + "\" goes to " + to);
				}
			}
		}
	}

	[Fact]
	public void CreditsAreTheStarSeparatedPiecesOfCreditsTxt()
	{
		if (TestGame.Isolate())
		{
			return;
		}
		TestGame.Start("wait 2");
		Starfox credits = new Starfox();
		List<CreditObject> labels = (List<CreditObject>)typeof(Starfox).GetField("labels", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(credits);
		Assert.Equal(new[] { "Thanks for playing", "Design and code", "Art", "Music and sound", "Testing", "The end" }, labels.Select(l => l.label.text));
	}
}
