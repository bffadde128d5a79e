/*
 * Types a message out letter by letter in a small window. newMessage wraps the text into rows and
 * records each row's length. Each updateMenu call then counts down a delay and rebuilds the label
 * from the visible letters, dropping the oldest row once a fifth one completes so the text
 * scrolls. The static members act on the single current instance, which show replaces.
 */
using System.Collections.Generic;

public class ObjectiveWindow : CRobject
{
    private static ObjectiveWindow instance;
    private FLabel label;
    private int lettersToOmit;
    private int visibleLetters;
    private int currentLine;
    private int lineTracker;
    private bool finishedAllStrings=true;
    private string finalString=string.Empty;
    private string inProgressText = string.Empty;
    private List<int> linecounts = new List<int>();
    private int maxLines = 5;
    private int slowthefont = 2;
    private int slowthefontorig = 2;
    private int maxLetters = 23;
    public ObjectiveWindow() : base()
    {
        instance = this;
        setSprite("miscwindow");
        label = new FLabel("emulogic", string.Empty);
        label.alignment = FLabelAlignment.Left;
        // The label turns yellow only when crewmen exist and the game is not paused.
        if (CrewmenManager.getAllCrewmen() != null && CrewmenManager.getAllCrewmen().Count > 0 && !PauseManager.pause)
        {
            label.color = HexToColor(DByellow());
        }
        label.scale = 0.5f;
        label.x = -width / 2f + 6f;
        AddChild(label);
    }

    public static ObjectiveWindow getInstance()
    {
        return instance;
    }

    public static void show(FContainer parent)
    {
        if (instance != null)
        {
            instance.RemoveAllChildren();
            instance.RemoveFromContainer();
            instance = null;
        }
        instance = new ObjectiveWindow();
        parent.AddChild(instance);
        instance.isVisible = true;
        instance.sortZ = 100f;
    }

    public static void hide()
    {
        if (instance != null)
        {
            instance.RemoveAllChildren();
            instance.RemoveFromContainer();
            instance = null;
        }
    }

    public void updateMenu()
    {
        if (!finishedAllStrings)
        {
            typeWriterTheText();
        }
    }

    public static void update()
    {
        instance.updateMenu();
    }

    public static bool active()
    {
        if (instance == null)
        {
            return false;
        }
        return true;
    }
    private void typeWriterTheText()
    {
        // One more letter is revealed every second call, because the counter restarts at
        // slowthefontorig (2).
        slowthefont--;
        if (!finishedAllStrings && slowthefont <= 0)
        {
            slowthefont = slowthefontorig;
            inProgressText = string.Empty;
            visibleLetters++;
            lineTracker++;
            // lettersToOmit marks the first letter of the oldest row still shown. lineTracker
            // counts the letters typed on the current row, and when it matches that row's recorded
            // length, currentLine advances.
            for (int i = lettersToOmit; i < visibleLetters; i++)
            {
                inProgressText += finalString[i];
                if (currentLine < linecounts.Count && lineTracker == linecounts[currentLine])
                {
                    lineTracker = 0;
                    currentLine++;
                }
            }
            // After five completed rows, the first row's letters (newline included) are skipped
            // from then on and its count is removed, so the remaining counts shift down by one.
            if (currentLine == maxLines)
            {
                currentLine = maxLines-1;
                lettersToOmit += linecounts[0];
                linecounts.RemoveAt(0);
            }
            if (visibleLetters == finalString.Length)
            {
                finishedAllStrings = true;
            }
            label.text = inProgressText;
            float y = height/2f;
            y -= 7f;
            y -= label.textRect.height / 4;
            label.y = y;
        }
    }

    public static void newMessages(string str)
    {
        instance.newMessage(str);
    }

    public void newMessage(string datas)
    {
        // This must run before textWrap, which appends to linecounts; stale counts would put the
        // row breaks in the wrong places.
        removeOldDatas();
        finishedAllStrings = false;
        string textWrapped = textWrap(datas);
        finalString = textWrapped;
    }
    public void removeOldDatas()
    {
        finishedAllStrings = true;
        label.text = string.Empty;
        lettersToOmit = 0;
        linecounts.Clear();
        lineTracker = 0;
        lettersToOmit = 0;
        visibleLetters= 0;
        currentLine = 0;
        inProgressText = string.Empty;
        finalString=string.Empty;
    }

    private string textWrap(string str)
    {
        string ret = string.Empty;
        string[] words = str.Split(' ');
        int lettersOnRow = 0;
        foreach (string s in words)
        {
            // A word fits while its length plus the row's letters is at most 24. Example: a row of
            // 20 letters and a 5-letter word give 25, so the row closes and 21 is recorded,
            // counting the newline. The last row is never recorded.
            if (s.Length+lettersOnRow <= maxLetters+1)
            {
                string addString = s + " ";
                lettersOnRow += addString.Length;
                ret += addString;

            }
            else
            {
                lettersOnRow++;
                ret += "\n";
                linecounts.Add(lettersOnRow);
                string addString = s + " ";
                lettersOnRow = addString.Length;
                ret += addString;

            }

        }

        return ret;
    }
}
