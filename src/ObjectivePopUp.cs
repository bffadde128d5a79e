/*
 * Slides an objective panel up from below the screen, types a queued objective message into it one
 * letter at a time, then slides it back down after a pause. update drives everything once per
 * frame. maximize and minimize move the panel toward their targets while their request flags are
 * set. typeWriterTheText reveals text only once the panel is fully up, and a new objective is
 * taken from TextAlertManager only while the panel is not fully up. newMessage wraps the text with
 * textWrap, which fills linecounts with the length of each finished line; the typewriter uses
 * those counts to scroll older lines out of view.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectivePopUp : FContainer
{
	FSprite sprite;
	public float width;
	public float height;
	public bool pleaseMinimize;
	public bool pleaseMaximize;
	public bool isMaximized;
	public bool isMinimized;
	/// <summary>
	/// Distance the panel moves on each update call while it slides in either direction.
	/// </summary>
	public float transferspeed = 3f;
	
		
	bool finishedAllStrings = true;
	string finalString;
	string inProgressText;
	/// <summary>
	/// Number of leading characters of finalString that have scrolled out of view; the label shows
	/// finalString from here up to visibleLetters.
	/// </summary>
	int lettersToOmit;
	int visibleLetters;
	int currentLine;
	int lineTracker;
	/// <summary>
	/// Each entry is the character count of one completed line, including its trailing newline; the
	/// last line of a message is never recorded.
	/// </summary>
	List<int> linecounts = new List<int>(); 
	int maxLines = 5;
	/// <summary>
	/// Counts down once per typing call, and a letter is added each time it reaches zero, so with 3
	/// a letter appears every third update.
	/// </summary>
	int slowthefont = 3;
	int slowthefontorig = 3;
	int maxLetters = 17;
	/// <summary>
	/// Update calls to wait, after typing finishes, before the panel starts sliding down.
	/// </summary>
	int delayMinimize;
	
	FLabel label;
	/// <summary>
	/// False from a new message, and while the panel rises, until that message has fully typed out.
	/// </summary>
	public bool moveOn = true;
	public ObjectivePopUp () : base() {
		
		
		sprite = new FSprite("objective");
		AddChild(sprite);
		
		width = sprite.width;
		height = sprite.height;
		
		label = new FLabel("emulogic", string.Empty);
		label.alignment = FLabelAlignment.Left;
		
		AddChild(label);
		label.scale = .5f;
		
		label.x = - sprite.width/2f + 16f;
		label.y = this.height/2f - label.textRect.height/2f + 16f - 4f;
		
		// The panel starts in the hidden state, so the first maximize request is acted on.
		isMinimized = true;
		
	}
	
	public void update()
	{
		maximize();
		minimize();
		if(isMaximized)
		{
			if(!finishedAllStrings)
			{
				typeWriterTheText();
			}
		}
		if(!isMaximized && TextAlertManager.hasPlatObjectiveString())
		{
			string str = TextAlertManager.takePlatObjectiveString();
			// Objectives that arrive while the popup is shown stay in the queue until it is
			// hidden.
			if(!isMaximized)
			{
				newMessage(str);
			}
		}	
	}
	
	public void typeWriterTheText(){
		
		slowthefont--;
		if(!finishedAllStrings){
			if(slowthefont <= 0){
				if(lineTracker == maxLines)
				{
					Debug.Log("max lines");
				}
				
				slowthefont = slowthefontorig;
				
				visibleLetters++;
				lineTracker++;
				inProgressText = string.Empty;
				
				// The visible text is rebuilt from scratch each tick, starting after any lines
				// that have scrolled off.
				for(int i = lettersToOmit; i < visibleLetters; i++){
					inProgressText += finalString[i];
					
					if((linecounts.Count > maxLines) && (lineTracker == linecounts[currentLine]))
					{
						
						lineTracker = 0;
						currentLine++;
					}
					
					if(linecounts.Count ==  maxLines)
					{
						lineTracker = 0;
						currentLine = maxLines;
					}
				}
				//clean up each line value
				if(currentLine >= maxLines)
				{
					lettersToOmit += linecounts[0];
					linecounts.RemoveAt(0);
					currentLine = maxLines -1;
				}
				
				//reset all of the linebreak values and finish the loop
				if((linecounts.Count + 1 <= maxLines) && (visibleLetters == finalString.Length))
				{
					finishedAllStrings = true;
					moveOn = true;
					
					// The pause before hiding is three update calls per character of the whole
					// message, so a 30-character message waits 90 calls.
					int delay = 0;
					foreach(char letters in finalString){
						delay+=3;	
					}
					
					delayMinimize = delay;
					pleaseMinimize = true;
					
					// The wrapped text is replaced by what is on screen, so from here on the state
					// describes only the visible window.
					finalString = inProgressText;
					visibleLetters = inProgressText.Length;
					lettersToOmit = 0;
					lineTracker = 0;
					currentLine = linecounts.Count;
				}
				
				
				
				label.text = inProgressText;
				
				
				
				// Subtracting part of the text height moves the label down as the text grows
				// taller, so the text stays anchored below the panel's top edge.
				float yValue = this.height/2f ;
				
				yValue -= 16f;
				
				yValue -= label.textRect.height/4f;
				
				
				
				label.y = yValue;
				
			}
			
		}
	}	

	public void newMessage(string str){
		pleaseMaximize = true;
		
		removeOldDatas();
		delayMinimize = 0;
		
		finishedAllStrings = false;
		moveOn = false;
	
		// textWrap appends a space after every chunk, so even an empty string becomes one space
		// and the typewriter always has at least one letter.
		string passedStr  = textWrap(str);
		
		finalString = passedStr;
	}	
	
	
	
	
	
	public void newMessageWithSprite(string str, FSprite spr){
		
		
		maxLines = 3;
		
	}
	
	
	
	public void removeOldDatas(){
		
		maxLines = 5;
		
		finishedAllStrings = true;
		label.text = string.Empty;
		lettersToOmit = 0;
		linecounts.Clear();
		lineTracker = 0;
		lettersToOmit = 0;
		visibleLetters = 0;
		inProgressText = string.Empty;
		finalString = string.Empty;
		
	}
	
	
	
	
	
	
	
	
	/// <summary>
	/// A word joins the current line while its length plus the line so far is at most maxLetters.
	/// Otherwise a newline closes the line, and the line's length, newline included, goes into
	/// linecounts. With maxLetters 17, "Collect three power cells" becomes "Collect three \npower
	/// cells " and linecounts becomes [15].
	/// </summary>
	private string textWrap(string str){
		string wraptext = string.Empty;
		
		string[] chunks = str.Split(' ');
		int addsize = 0;
		foreach(string chunk in chunks){
			bool boundaryPlaced = false;
			
			////basic formatting
			if(!boundaryPlaced && (((chunk.Length + addsize) < (maxLetters +1))))//if the word can fit on a line
			{
				string chunkAddspace = chunk + " ";
				addsize+=chunkAddspace.Length;//with stuff appended
				wraptext+=chunkAddspace;
				boundaryPlaced = true;
			}
			
			
			
			//breaking a word
			if(!boundaryPlaced)
			{
				
				if((chunk.Length + addsize) >= (maxLetters + 1))//if it needs to break early because the word cant fit 
				{
					boundaryPlaced = true;
					wraptext+="\n";
					addsize+=1;
					
					linecounts.Add(addsize);
					
					
					string chunkAddspace = chunk + " ";
					addsize = chunkAddspace.Length;//with stuff appended
					
					wraptext+=chunkAddspace;
					
				}
			}
			
			
			//multiple breaks
			if(!boundaryPlaced){
				
				string beforeBreak = string.Empty;
				string afterBreak = string.Empty;
				int tracking = 0;
				
				if(chunk.Length > maxLetters){
					
					foreach(char letter in chunk){
						
						if(tracking <= (maxLetters - 2)){
							beforeBreak += letter;
						}else{
							afterBreak+=letter;
						}
						
						tracking++;
						
						
					}
					
					
					
					//add spaces and lines next
					beforeBreak+="\n";
					afterBreak += " ";
					
					int beforeSize = addsize + beforeBreak.Length;
					int afterSize = afterBreak.Length;
					
					wraptext += beforeBreak + afterBreak;
					linecounts.Add(beforeSize);//pass the word with the linebreak to the linecount as element 1
					addsize = afterSize;//add the rest of the size without the line break to the next word
					
				}
				
			}
			
			
		}
		return wraptext;
	}
	
	/// <summary>
	/// While a hide is requested, this first counts delayMinimize down by one per call. It then
	/// slides the panel down until it is entirely below the screen's bottom edge, where it snaps
	/// into place and is marked hidden.
	/// </summary>
	public void minimize()
	{
		
			if(pleaseMinimize)
			{	
				if(!isMinimized)
				{
					if(delayMinimize <= 0)
					{
						y -= transferspeed;
			
						
						if(y <= -Futile.screen.halfHeight - height/2)
						{
							
							pleaseMinimize = false;
							isMinimized = true;
							isMaximized = false;
							y = -Futile.screen.halfHeight - height/2f;
						}	
						
					}else{
						delayMinimize--;
					}
				}
			}
			
	}
	
	/// <summary>
	/// isMinimized stays true during the rise, which keeps this branch running each call until the
	/// panel's bottom edge reaches the screen's bottom edge. The panel then snaps into place and is
	/// flagged as shown, which lets typing start.
	/// </summary>
	public void maximize(){
		if(pleaseMaximize)
		{	
			if(isMinimized)
			{
				moveOn = false;
				y += transferspeed;
	
				
				if(y >= -Futile.screen.halfHeight + height/2)
				{
					
					pleaseMaximize = false;
					isMinimized = false;
					isMaximized = true;
					y = -Futile.screen.halfHeight + height/2f;
				}	
				
			}
		}
		
		
		
	}
	
	
	
	
}
