/// <summary>
/// Comm data for Bashien Traders: loads the "Bashien" dialogue from commdialogue.xml and sets its
/// own portrait animations and music.
/// </summary>
public class BashienComm : CommData
{
	public BashienComm()
	{
		this.portrait = new Portrait();
		this.portrait.setupAnimations("portrait_bashien");
		
		this.document = "Assets/Resources/TextFiles/commdialogue.xml";
		this.path = "//NPCS/talkers/dialogue[@id='";
		this.dialoagueForId("Bashien", this.document, this.path);
		this.name = "Bashien Traders";
		this.music = "diplo_nice";
	}	
}
