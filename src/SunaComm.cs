/// <summary>
/// Comm data for the Suna Collective: loads the "Suna" dialogue from commdialogue.xml, with its own
/// portrait and the Kursha music track.
/// </summary>
public class SunaComm : CommData
{
	public SunaComm()
	{
		this.portrait = new Portrait();
		this.portrait.setupAnimations("portrait_suna");
		
		this.document = "Assets/Resources/TextFiles/commdialogue.xml";
		this.path = "//NPCS/talkers/dialogue[@id='";
		this.dialoagueForId("Suna", this.document, this.path);
		this.name = "Suna Collective";
		this.music = "diplo_kursha";
	}	
}
