/// <summary>
/// Plain data for one dialogue option: its text, the node index it leads to, flags for
/// requirements, rewards and reputation changes, and the values those flags use.
/// </summary>
public class DialogueChoice : FNode
{
	public bool deleate;
	public string choiceText;
	public bool requiresPlanetComplete;
	public bool requiresPlanetLevel;
	public bool requiresMapLevel;
	public bool requiresItem;
	public bool alert;
	/// <summary>
	/// DialogueButton copies this value into its own indexToGoTo.
	/// </summary>
	public int indexToGoTo;
	public FLabel label;
	public int maplevel;
	public bool givesMoney;
	public bool dropsItem;
	public bool givesQuestItem;

	public bool adjustsHumanRep;
	public bool adjustsAnoaRep;
	public bool adjustsSunaRep;
	public bool adjustsKursahRep;
	public bool adjustskaidunRep;
	public bool adjustsPirateRep;
	public bool adjustsRep;

	public bool givesNewPlanetLevel;
	public int amountToGive;
	public string hexValue=string.Empty;
	public string requirement=string.Empty;
	public int amount=99;
	public string itemToDrop=string.Empty;
	public string planetToUpgrade=string.Empty;
	public DialogueChoice ()
	{
	}

}
