/// <summary>
/// Human faction setup, but the tree is reloaded from the "hunters" dialogue and the music is
/// different.
/// </summary>
public class HunterComm : HumanComm
{
	public HunterComm()
	{		
		this.dialoagueForId("hunters", this.document, this.path);
		this.music = "diplo_mean";
	}
}
