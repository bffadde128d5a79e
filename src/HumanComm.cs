/// <summary>
/// Comm data for the human faction: loads the "Human" dialogue from commdialogue.xml, with its own
/// portrait animations, display name and music.
/// </summary>
public class HumanComm : CommData
{
	public HumanComm()
	{
		this.portrait = new Portrait();
		this.portrait.setupAnimations("portrait_human");
		
		this.document = "Assets/Resources/TextFiles/commdialogue.xml";
		this.path = "//NPCS/talkers/dialogue[@id='";
		this.dialoagueForId("Human", this.document, this.path);
		this.name = "United Human Col.";
		this.music = "diplo_human";
	}	
}
