/*
 * Draws one dialogue choice as a left-aligned label with a "> " prefix. It switches to a highlight
 * colour and plays a hover sound when the pointer enters its box, and it reports clicks against
 * that same box.
 */
using System;
using UnityEngine;

public class DialogueButton : FContainer
{
	FLabel label;
	public int indexToGoTo;
	public float width;
	public float height;
	public DialogueChoice choice;
	UnityEngine.Color color;
	public DialogueButton (DialogueChoice choiceo,UnityEngine.Color c,int index)
	{
		index++;
		color=c;
		// Pure white is replaced by dark grey, so the resting colour is never white.
		if(color==UnityEngine.Color.white){
			color=HexToColor(DBdarkgrey());
		}
		string choicetext=string.Empty;
		// Only one leading space is dropped, so "  go" becomes " go".
		for(int i=0;i<choiceo.choiceText.Length;i++){
			if(i==0&&choiceo.choiceText[i]==' '){
				continue;
			}
			choicetext+=choiceo.choiceText[i];
		}
		label=new FLabel("emulogic","> "+choicetext);
		label.scale=.5f;
		label.alignment=FLabelAlignment.Left;
		label.color=color;
		AddChild(label);
		height=label.textRect.height/2f;
		width=label.textRect.width/2f;
		indexToGoTo=choiceo.indexToGoTo;
		choice=choiceo;

	}
	public void hovering(Vector2 v){
		if(boundingBox().Contains(v)){
			// The highlight and sound fire only on the change from the resting colour, so they
			// happen once per entry and not on every call.
			if(label.color==color){
				label.color=HexToColor(DBlime());
				CRSoundManager.playSoundEffect("hoveroption");
			}
		}else{
			if(label.color!=color){
				label.color=color;
			}
		}
	}
	public Rect boundingBox(){
		// The box starts at the node's x and is centred vertically on y.
		Rect r=new Rect(x,y-(height/2), width, height);
		return r;
	}
	public bool clicked(Vector2 v){
		if(boundingBox().Contains(v)){
			return true;
		}
		return false;
	}
}
