/// <summary>
/// Comm data for the Kaidun Dominion: loads the "Kaidun" dialogue from commdialogue.xml, with its
/// own portrait animations and music track.
/// </summary>
public class KaidunComm : CommData
{
	public KaidunComm()
	{
		this.portrait = new Portrait();
		this.portrait.setupAnimations("portrait_kaidun");
		
		this.document = "Assets/Resources/TextFiles/commdialogue.xml";
		this.path = "//NPCS/talkers/dialogue[@id='";
		this.dialoagueForId("Kaidun", this.document, this.path);
		this.name = "Kaidun Dominion";
		this.music = "kaidun_diplo";
	}	
}
