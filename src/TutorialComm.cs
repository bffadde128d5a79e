/// <summary>
/// Comm data for Trade Co: loads the "tutorial" dialogue from commdialogue.xml, with the tradeco
/// portrait animations and the human music.
/// </summary>
public class TutorialComm : CommData
{
	public TutorialComm()
	{
		this.portrait = new Portrait();
		this.portrait.setupAnimations("portrait_tradeco");
		
		this.document = "Assets/Resources/TextFiles/commdialogue.xml";
		this.path = "//NPCS/talkers/dialogue[@id='";
		this.dialoagueForId("tutorial", this.document, this.path);
		this.name = "Trade Co";
		this.music = "diplo_human";
	}	
}
