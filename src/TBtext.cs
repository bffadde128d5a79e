using System;
using System.Collections.Generic;

/// <summary>
/// The individual Boxes of information.
/// </summary>
public class TBtext: FNode
{
    //what it eventually becomes
    public string finalString = string.Empty;
    //what it comes from, in order
    public string inProgressText = string.Empty;
    //list of counts for lines, text wap desicions
    public List<int> linecounts = new List<int>();
    //same thing
    public List<int> lineCountsOriginal = new List<int>();
    //numbers to ommit on further line updates
    private int lettersToOmit = 0;
    //amnt of letters to update
    private int visibleLetters = 0;
    //current linne number
    private int currentLine = 0;
    //how long the current line is at the moment
    private int lineTracker = 0;
    //max lines to let  string pass through
    private int maxLines = 5;
    //overall, if it completed string pass through
    public bool finishedAllStrings;
    public TBtext(int maximumLines)
    {
        maxLines = maximumLines;
    }

    public void removeOldDatas()
    {
        // This leaves the text marked finished, so update does nothing until reset is called.
        finishedAllStrings = true;
        lettersToOmit = 0;
        linecounts.Clear();
        lineTracker = 0;
        lettersToOmit = 0;
        visibleLetters = 0;
        currentLine = 0;
        inProgressText = string.Empty;
        finalString = string.Empty;

    }


    public void update()
    {
        if (!finishedAllStrings)
        {
            typeWriterTheText();
        }
    }

    /// <summary>
    /// Resets entire string
    /// </summary>
    public void reset()
    {
        // Line lengths are restored from lineCountsOriginal, because typing removes entries from
        // linecounts as lines scroll off.
        finishedAllStrings = false;
        linecounts.Clear();
        foreach (int val in lineCountsOriginal)
        {
            linecounts.Add(val);
        }
        visibleLetters = 0;
        lettersToOmit = 0;
        currentLine = 0;
        lineTracker = 0;
        inProgressText = string.Empty;
    }

    /// <summary>
    /// Adds one more visible letter per call. When the line count reaches maxLines, the oldest
    /// line's letters are dropped from the front, so at most maxLines lines stay visible. Finishes
    /// once the shown letters plus the dropped ones equal finalString's length.
    /// </summary>
    private void typeWriterTheText()
    {
        if (!finishedAllStrings)
        {
            inProgressText = string.Empty;
            visibleLetters++;
            lineTracker++;
            for (int i = lettersToOmit; i < visibleLetters; i++)
            {
                if (i < finalString.Length)
                {
                    inProgressText = inProgressText + finalString[i];
                    if (currentLine < linecounts.Count)
                    {
                        if (lineTracker == linecounts[currentLine])
                        {
                            lineTracker = 0;
                            currentLine++;
                        }
                    }
                }
                
            }
            if (currentLine == maxLines)
            {
                currentLine = maxLines - 1;
                // lettersToOmit grows by the length of the line that scrolled off, e.g. 12 for a
                // 12-letter first line, so the next pass starts drawing at letter 12.
                lettersToOmit += linecounts[0];
                linecounts.RemoveAt(0);
            }
            if (visibleLetters == finalString.Length)
            {
                finishedAllStrings = true;
            }
        }
    }


}
