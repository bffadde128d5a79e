/*
 * Shows word-wrapped messages as a stack of CRText labels that scroll upward as their lines are
 * revealed. SplitMessageIntoLines cuts a string into lines, the lines go into one CRTextEntry, and
 * that entry reveals them one at a time while exposing a window of at most maxLInes lines. Each
 * update() call advances the current entry with currentColor. When the window's first line or
 * length changes, it detaches the old labels with RemovEntry and stacks the new ones downward from
 * top with ShowEntries. NewMessage and NewMessageList replace the content, while
 * AddMessageToBottom appends lines to the entry already showing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The New TEXT BOX
/// </summary>
public class CRTextBox : FContainer
{
    //a certain point for the text to scroll off off
    public float top;
    //x center of the text box
    public float middle;
    //the entries in order descending, 0 being the first added thing
    public CRTextEntry[] entries;
    //entry pieces
    private CRText[] toShow;
    //maximum number of entries to retain
    private int maxEntries;
    //maximum number of stacked lines allowed in a single textentry
    private int maxLInes;
    //font anchor
    private FLabelAlignment align;
    /// <summary>
    /// Passed to the current entry's Update on each update() call, which applies it to the line
    /// being typed; the constructor replaces the white default with the DBblack palette value when
    /// endInBlack is set.
    /// </summary>
    public Color currentColor = Color.white;
    //actual num of letters defining the hotspot for cutoff
    private int maxLetters;
    //how quickly, 0-1 inclusive
    private float fadeSpeed;


    /// <summary>
    /// While this is null, update() checks the visibility of up to four ancestor containers before
    /// doing any work.
    /// </summary>
    private FContainer prevContainer;

    /// <summary>
    /// Index used by Completed, AddMessageToBottom and update() to read entries; AddEntryToEntries
    /// leaves entries with one element, so those reads need this to be 0.
    /// </summary>
    private int currentEntry;
    /// <summary>
    /// Forwarded to every CRText that SplitMessageIntoLines creates.
    /// </summary>
    private bool isBlack;
    /// <summary>
    /// Clamps its inputs: fade 1.5 becomes 1 and -0.2 becomes 0, while zero or negative counts for
    /// retained entries, lines or letters become 1, so later array sizes and wrap widths are at
    /// least one.
    /// </summary>
    public CRTextBox(int maxRetainedLines, int maximumLines, int maximumLetters, float fade, FLabelAlignment alignment, bool endInBlack)
    {
        isBlack = endInBlack;
        if (isBlack) currentColor = HexToColor(DBblack());
        fadeSpeed = fade;
        if (fadeSpeed > 1)
        {
            fadeSpeed = 1;
        }
        else if (fadeSpeed < 0)
        {
            fadeSpeed = 0;
        }

        maxEntries = maxRetainedLines;
        if (maxEntries <= 0)
        {
            maxEntries = 1;
        }

        maxLInes = maximumLines;
        if (maxLInes <= 0)
        {
            maxLInes = 1;
        }

        maxLetters = maximumLetters;
        if (maxLetters <= 0)
        {
            maxLetters = 1;
        }

        align = alignment;
    }


    public Color GetCurrentColor()
    {
        return currentColor;
    }

    public void SetColor(Color color)
    {
        if (currentColor != color)
        {
            currentColor = color;
        }
    }

    /// <summary>
    /// Unlike the constructor, this stores the value without clamping, and SplitMessageIntoLines
    /// uses it on the next message.
    /// </summary>
    public void SetMaxletters(int i)
    {
        maxLetters = i;
    }

    /// <summary>
    /// With no entries the box counts as done; otherwise it reports the current entry's own
    /// completion flag.
    /// </summary>
    public bool Completed()
    {
        if (entries == null)
        {
            return true;
        }
        return entries[currentEntry].Completed();
    }



    /// <summary>
    /// Detaches the labels of the lines on screen but leaves toShow set, so update() can still
    /// compare against it.
    /// </summary>
    public void RemovEntry()
    {
        if (toShow != null)
        {
            foreach (CRText crTxt in toShow)
            {
                crTxt.GetLabel().RemoveFromContainer();
            }
        }
    }

    /// <summary>
    /// Stacks the window downward from top using each line's own height; with top 100 and lines of
    /// height 10, labels land at y 100, 90 and 80, all centred on x middle.
    /// </summary>
    public void ShowEntries()
    {
        if (toShow != null)
        {
            for (int i = 0; i < toShow.Length; i++)
            {
                toShow[i].GetLabel().y = top - (toShow[i].height * i);
                toShow[i].GetLabel().x = middle;
                AddChild(toShow[i].GetLabel());
            }
        }
    }


    /// <summary>
    /// Each entry removes its labels and drops its lines; setting entries to null makes Completed
    /// return true and stops update() from driving any entry.
    /// </summary>
    public void ClearAllEntries()
    {
        if (entries != null)
        {
            foreach (CRTextEntry entry in entries)
            {
                entry.Clear();
            }
        }
        entries = null;
    }

    /// <summary>
    /// Appends to whatever is showing instead of replacing it, so earlier lines keep their typed
    /// state.
    /// </summary>
    public void AddMessageToBottom(string str)
    {
        // The dash prefix marks each appended message and keeps the input non-empty, so the split
        // below always yields at least one line.
        str = "-" + str;
        CRText[] oldTExts = SplitMessageIntoLines(str);
        if (oldTExts != null)
        {
            CRTextEntry entry = new CRTextEntry(maxLInes, oldTExts);
        
            // When an entry exists, the new lines go into it and the freshly built entry is not
            // used; only an empty box gets a new entry.
            if (entries != null)
            {
                entries[currentEntry].AddMoreTexts(oldTExts);
            }
            else
            {
                AddEntryToEntries(entry);
            }
        }

    }

    /// <summary>
    /// Replaces everything with one entry; an empty string splits into null lines, which leaves the
    /// box cleared and empty.
    /// </summary>
    public void NewMessage(string str)
    {
        ClearAllEntries();
        CRText[] oldTExts = SplitMessageIntoLines(str);
        if (oldTExts != null)
        {
            CRTextEntry entry = new CRTextEntry(maxLInes, oldTExts);
            AddEntryToEntries(entry);
            
        }
 
    }

    /// <summary>
    /// Each string is split on its own, so each starts on a fresh line, and all resulting lines are
    /// joined into a single entry; an empty list leaves the box cleared.
    /// </summary>
    public void NewMessageList(List<string> strings)
    {
        ClearAllEntries();
        CRText[] oldTExts = null;
        for (int i = 0; i < strings.Count; i++)
        {
            string str = strings[i];
            CRText[] short1 = SplitMessageIntoLines(str);
            oldTExts = CombineTextEntries(oldTExts, short1);
        }

        if (oldTExts != null)
        {
            CRTextEntry entry = new CRTextEntry(maxLInes, oldTExts);
            AddEntryToEntries(entry);
        }
    }

    private void AddEntryToBottomOfEntries(CRTextEntry newEntry)
    {
        if (entries == null)
        {
            // With no entries yet, the new entry becomes the only element.
            entries = new CRTextEntry[1]; 
            entries[0] = newEntry; 
            return;
        }
        else
        {
            CRTextEntry[] oldEntries = new CRTextEntry[maxEntries];
            for (int i = 0; i < entries.Length + 1; i++)
            {
                int index = i + 1;
                if (i == 0)
                {
                    oldEntries[i] = newEntry;
                }
                else 
                {
                    if (index < maxEntries)
                    {
                        oldEntries[index] = entries[i - 1];
                    }
                   
                }
            }

        }
    }

    private void AddEntryToEntries(CRTextEntry newEntry)
    {
        // ClearAllEntries nulls entries first, so the first branch runs and entries ends up
        // holding only newEntry at index 0.
        ClearAllEntries();
        if (entries == null)
        {
            entries = new CRTextEntry[1];
            entries[0] = newEntry;
            return;
        }
        else
        {
            CRTextEntry[] oldEntries = new CRTextEntry[maxEntries];
            for (int i = 0; i < entries.Length + 1; i++)
            {
                int index = i + 1;
                if (i == 0)
                {
                    oldEntries[i] = newEntry;
                }
                else
                {
                    if (index < maxEntries)
                    {
                        oldEntries[index] = entries[i - 1];
                    }
                }
            }
        }
    }


    /// <summary>
    /// Greedy word wrap on spaces: words stay whole, and a line is emitted when adding the next
    /// word would pass maxLetters or when the last word is reached. With maxLetters 10, "aa bbb
    /// cccc dd" gives "aa bbb " and "cccc dd". Returns null when nothing was emitted.
    /// </summary>
    public CRText[] SplitMessageIntoLines(string str)
    {
        CRText[] split = null;

        string[] strs = str.Split(' ');
        int letters = 0;
        string maxLenstr = string.Empty;
        for (int i = 0; i < strs.Length; i++)
        {
            // maxLenstr is the line being built and keeps a trailing space after each word it
            // holds.
            string newAdd = maxLenstr  + strs[i];
            // Empty pieces from leading or doubled spaces are skipped only while the line buffer
            // is still empty.
            if (newAdd == string.Empty || newAdd == " ")
            {
                continue;
            }
            
            // With maxLetters 8 and "aa bbb cccc", "cccc" would make 11 letters, so "aa bbb " is
            // emitted and "cccc " starts the next buffer.
            if (newAdd.Length > maxLetters || i == strs.Length - 1)
            {

                CRText text = null;
                // The last word is emitted together with the buffer only if the combined text
                // still fits; otherwise the buffer is emitted alone.
                if (i == strs.Length - 1 && newAdd.Length <= maxLetters)
                {
                    text = new CRText(newAdd, align, fadeSpeed, isBlack);
                }
                else
                {
                    text = new CRText(maxLenstr, align, fadeSpeed, isBlack);
                }

                // The word that did not fit starts the next line.
                maxLenstr = strs[i]  +" ";
                // When the piece that did not fit is empty, the emitted line is kept but no
                // leftover line is started from it.
                if (maxLenstr == string.Empty || maxLenstr == " ")
                {
                    split = AddEntryToTexts(split, text);
                    continue;
                }
                letters = maxLenstr.Length;
                split = AddEntryToTexts(split, text);
                // An overflowing last word would otherwise be lost, so it gets its own line; in
                // the 8-letter example this adds "cccc ".
                if (i == strs.Length - 1 && newAdd.Length > maxLetters && newAdd != string.Empty && newAdd != " ")
                {
                    if (maxLenstr == string.Empty || maxLenstr == " ")
                    {
                        continue;
                    }
                    CRText anotherText = new CRText(maxLenstr, align, fadeSpeed, isBlack);
                    split = AddEntryToTexts(split, anotherText);
                }
            }
            else
            {
                maxLenstr = newAdd + " ";
                letters = newAdd.Length;
            }
            
        }
        return split;
    }

    /// <summary>
    /// Returns a new array one longer with newText last; a null input starts a one-element array.
    /// </summary>
    private CRText[] AddEntryToTexts(CRText[] oldTExts, CRText newText)
    {
        if (oldTExts == null)
        {
            oldTExts = new CRText[1];
            oldTExts[0] = newText;
            return oldTExts;
        }
        else
        {
            CRText[] newTexts = new CRText[oldTExts.Length + 1];
            for (int i = 0; i < oldTExts.Length; i++)
            {
                newTexts[i] = oldTExts[i];
            }

            newTexts[newTexts.Length - 1] = newText;
            return newTexts;
        }
    }

    /// <summary>
    /// Concatenates old lines before new ones; if either side is null the other array is returned
    /// as it is.
    /// </summary>
    private CRText[] CombineTextEntries(CRText[] oldTExts, CRText[] newText)
    {
        if (newText == null)
        {
            return oldTExts;
        }
        if (oldTExts == null)
        {
            oldTExts = newText;
            return oldTExts;
        }
        

        CRText[] newTexts = new CRText[oldTExts.Length + newText.Length];
        for (int i = 0; i < oldTExts.Length; i++)
        {
            newTexts[i] = oldTExts[i];
        }

        int n = oldTExts.Length;

        for (int x = 0; x < newText.Length; x++)
        {
            newTexts[n] = newText[x];
            n++;
        }
        return newTexts;

    }

    /// <summary>
    /// Work is needed when the current entry is still revealing, when it is done but later entries
    /// exist, or when the first shown line is not yet complete.
    /// </summary>
    public void update()
    {
        bool anythingToUpdate = false;
        if (entries != null)
        {
            if (!entries[currentEntry].Completed())
            {
                anythingToUpdate = true;
            }
            if (currentEntry != entries.Length - 1)
            {
                if (entries[currentEntry].Completed())
                {
                    anythingToUpdate = true;
                }
            }
            
        }
        if (toShow != null)
        {
            if (toShow.Length > 0)
            {
                if (!toShow[0].Complete())
                {
                    anythingToUpdate = true;
                }
            }
        }


        if (anythingToUpdate)
        {
            // If any of up to four ancestor containers is hidden while entries exist, the whole
            // update is skipped, so text does not advance while it is out of view.
            if (prevContainer == null)
            {
                if (container != null)
                {
                    if (!container.isVisible)
                    {
                        if (entries != null)
                        {
                            return;
                        }
                    }
                    if (container.container != null)
                    {
                        if (!container.container.isVisible)
                        {
                            if (entries != null)
                            {
                                return;
                            }
                        }
                        if (container.container.container != null)
                        {
                            if (!container.container.container.isVisible)
                            {
                                if (entries != null)
                                {
                                    return;
                                }
                            }
                            if (container.container.container.container != null)
                            {
                                if (!container.container.container.container.isVisible)
                                {
                                    if (entries != null)
                                    {
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }

            }

            if (entries != null)
            {
                if (entries.Length > 0)
                {
                    // Index and null checks guard the call, so an empty or short entries array
                    // does not throw here.
                    if (currentEntry < entries.Length)
                    {
                        if (entries[currentEntry] != null)
                        {
                            entries[currentEntry].Update(currentColor);
                        }
                    }


                }
            }

            if (entries != null)
            {
                // The on-screen labels are rebuilt when the visible window changes: its first line
                // as it scrolls forward, or its length as lines are added below a short entry.
                if (toShow == null || entries[currentEntry].GetCurrentVisibleEntries()[0] != toShow[0] || entries[currentEntry].GetCurrentVisibleEntries().Length != toShow.Length)
                {
                    RemovEntry();
                    toShow = entries[currentEntry].GetCurrentVisibleEntries();
                    ShowEntries();
                }
            }
        }
    }

}



/// <summary>
/// The specific message
/// </summary>
public class CRTextEntry : FNode
{
    //the text container
    private CRText[] texts;
    //is this fully shown and done with its job
    private bool complete;
    //for lines that can be shown
    private int currentLIne = 0;
    //how long to wait after a finished commenct showing a new textentry
    private float cooldown = 1f;
    private float cooldownOG = 1f;
    //max line to show at a time
    private int maxLines = 4;
    /// <summary>
    /// Resets every given line so typing starts from the beginning and keeps the same array; a null
    /// array makes the entry complete at once and leaves texts null.
    /// </summary>
    public CRTextEntry(int maximumLines, CRText[] newTexts)
    {
        maxLines = maximumLines;
        if (newTexts == null)
        {
            complete = true;
        }
        else
        {
            for (int i = 0; i < newTexts.Length; i++)
            {
                newTexts[i].Reset();
            }
            texts = newTexts;
        }
    }

    public void AddMoreTexts(CRText[] newTexts)
    {
        // Once the entry already holds maxLines lines, only the newest maxLines are kept, and the
        // read position moves back by the number of dropped lines but never below 0.
        if (texts.Length >= maxLines)
        {

            CRText[] newText = new CRText[maxLines];
            // With maxLines 4 and 6 lines held, texts[5..2] are copied into slots 3..0 and num
            // ends at 1, so currentLIne moves back by 2.
            int num = texts.Length - 1;
            for (int i = maxLines - 1; i >= 0; i--)
            {
                newText[i] = texts[num];
                num--;

            }
            texts = newText;
            currentLIne -= num + 1;
            if (currentLIne < 0)
            {
                currentLIne = 0;
            }
        }

        // Builds old lines followed by new ones, reusing nums as the read index and restarting it
        // at 0 on the switch; 2 old and 3 new lines fill slots 0-1 from texts and 2-4 from
        // newTexts.
        CRText[] newTexts1 = new CRText[newTexts.Length + texts.Length];
        int nums = 0;
        bool doingNew = false;
        int start = 0;
        for (int i = start; i < newTexts1.Length; i++)
        {
            if (!doingNew)
            {
                newTexts1[i] = texts[nums];
            }
            else
            {
                newTexts1[i] = newTexts[nums];
            }
            
            nums++;

            if(!doingNew)
            {
                if (nums >= texts.Length)
                {
                    nums = 0;
                    doingNew = true;
                }
            }
            
        }

        texts = newTexts1;

        // Scanning downward, the first unfinished line found below currentLIne becomes the read
        // position, so older unfinished lines are revealed before the new ones.
        for (int i = texts.Length - 1; i >= 0; i--)
        {
            if (!texts[i].Complete())
            {
                if (i < currentLIne)
                {
                    currentLIne = i;
                    break;
                }
            }
        }
        // A finished entry has currentLIne one past its old last line, which is the index of the
        // first appended line, so clearing complete lets Update continue there.
        complete = false;
    }

    /// <summary>
    /// Rewinds every line and restores the pause so the entry replays from its first line.
    /// </summary>
    public void Reset()
    {
        if (texts != null)
        {
            for (int i = 0; i < texts.Length; i++)
            {
                texts[i].Reset();
            }
        }
        currentLIne = 0;
        cooldown = cooldownOG;
        complete = false;
    }

    public bool Completed()
    {
        return complete;
    }

    /// <summary>
    /// Detaches every line's label and drops the array; GetCurrentVisibleEntries then returns null.
    /// </summary>
    public void Clear()
    {
        if (texts != null)
        {
            for (int i = 0; i < texts.Length; i++)
            {
                CRText text = texts[i];
                text.GetLabel().RemoveFromContainer();
                text = null;
            }
            texts = null;
        }
    }

    /// <summary>
    /// Types the current line and colours it; once that line is complete, a pause runs before
    /// moving to the next line.
    /// </summary>
    public void Update(Color color)
    {
        if (!complete)
        {
            if (texts != null)
            {
                if (currentLIne < texts.Length)
                {
                    if (texts[currentLIne].Complete())
                    {
                        // With modspeed at 1 the pause of 1 drains at 0.1 per second, which takes
                        // 10 seconds of frame time.
                        cooldown -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
                        if (cooldown <= 0)
                        {
                            cooldown = cooldownOG;
                            // After the last line's pause the entry is marked complete and
                            // currentLIne moves one past the end, where AddMoreTexts expects it.
                            if (currentLIne >= texts.Length - 1)
                            {
                                complete = true;
                                currentLIne++;
                            }
                            else
                            {
                                currentLIne++;
                            }

                        }
                    }
                    else
                    {
                        texts[currentLIne].Update();
                        texts[currentLIne].SEtColor(color);
                    }
                }
                else
                {
                      // A read position already past the last line, for example after lines were
                      // dropped, also ends the entry.
                      complete = true;
                }
            }
        }
        }

    /// <summary>
    /// Returns a fresh array on each call, which is why update() compares its elements rather than
    /// the arrays.
    /// </summary>
    public CRText[] GetCurrentVisibleEntries()
    {
        CRText[] toShow = null;
        if (texts == null)
        {
            return null;
        }
        int begin = 0;
        int end = maxLines;
        if (texts.Length < maxLines)
        {
            end = texts.Length;
        }


        int num = currentLIne + 1;
        if (num > texts.Length)
        {
            num = texts.Length;
        }
        // After completion currentLIne is past the end, and the clamp above keeps the window on
        // the last maxLines lines.
        if (num >= maxLines)
        {
            int c = num - maxLines;
            begin += c;
            end = maxLines + c;
            if (end > texts.Length)
            {
                end = texts.Length;
            }
        }
        toShow = new CRText[Mathf.Abs(end - begin)];
        int tows = 0;
        for (int i = begin; i < end; i++)
        {
            if (tows < toShow.Length)
            {
                if (texts[i] != null)
                {
                    toShow[tows] = texts[i];
                    tows++;
                }
            }
        }
        return toShow;
    }

}
