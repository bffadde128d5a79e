/*
 * Holds dialogue data: a DialogueTree keeps DialogueNode entries by index, and each node pairs its
 * text with a list of DialogueChoice options.
 */
using System.Collections.Generic;
using UnityEngine;
public class DialogueTree: FNode
{
	public List<DialogueNode> responses;
	public DialogueTree ()
	{
		responses=new List<DialogueNode>();
	}
	
	public void addAReponse(DialogueNode node){
		responses.Add(node);
	}
	public DialogueNode getANodeByIndex(int i){
		return responses[i];
	}
}


public class DialogueNode : FNode
{
	public string nodeText;
	public List<DialogueChoice> choices;
	public DialogueNode ()
	{
	}
	public void addChoice(DialogueChoice choice){
		// choices stays null until the first addChoice, so readers must check for null.
		if(choices==null){
			choices=new List<DialogueChoice>();
		}
		choices.Add(choice);
	}
}
