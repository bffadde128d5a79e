using UnityEngine;

//to make a new race create a class similar to this and place it in the textFiles folder
//the string value set to the path variable MUST match the name of the document tag in the xml file
public class AnoaComm : CommData
{
	public AnoaComm()
	{
        //setting the protrait to the one we have used in the comm screen buttons
        portrait = new Portrait();
        portrait.setupAnimations("portrait_anoa");

        document = "Assets/Resources/TextFiles/commdialogue.xml";
        // The XPath is left open at id=' and is completed with the "Anoa" id passed below.
        path = "//NPCS/talkers/dialogue[@id='";
        dialoagueForId("Anoa", document, path);

        this.name = "Clans of Anoa";
        music = "diplo_anoa";
	}
}
