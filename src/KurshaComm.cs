/// <summary>
/// Comm data for the Kursha Empire: loads the "Kursha" dialogue from commdialogue.xml, with its own
/// portrait animations and music track.
/// </summary>
public class KurshaComm : CommData
{
	public KurshaComm()
	{
		this.portrait = new Portrait();
		this.portrait.setupAnimations("portrait_kursha");
		
		this.document = "Assets/Resources/TextFiles/commdialogue.xml";
		this.path = "//NPCS/talkers/dialogue[@id='";
		this.dialoagueForId("Kursha", this.document, this.path);
		this.name = "Kursha Empire";
		this.music = "diplo_kursha";
	}	
}
