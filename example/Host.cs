/*
 * Drives the game from text commands read from standard input, one per line, printing the screen
 * after each. A tap finds its button through Buttons, the same naming that Render shows, so a name
 * printed on screen is a name a tap accepts. After every command except wait, Settle steps frames
 * until nothing changes. The told list gathers messages from Engine.TakeTold and from Say until
 * Screen prints and clears it. lastRow carries state between Render calls so that sibling buttons
 * share one line.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host: starts the game in normal or challenge mode, runs its frames (1/60 s of game time, without
/// waiting), taps buttons by the name the screen shows, and prints the screen.
/// Commands: tap NAME, key U|I, wait SECONDS, quit.
/// </summary>
public static class Host
{
    /// <summary>
    /// One step is 1/60 s, so Settle's one second of stillness is about 60 unchanged steps and its
    /// 30 s cap is about 1800 steps.
    /// </summary>
    const float Frame = 1f / 60;
    static readonly List<string> told = new List<string>();
    static Transform lastRow;

    public static void Main(string[] args)
    {
        // Only an exact first argument "challenge" picks challenge mode; any other argument, or
        // none, gives normal mode.
        Start(args.Length > 0 && args[0] == "challenge");
        Console.WriteLine(Screen());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // A count of 2 keeps everything after the first space as one argument, so "wait 2.5"
            // gives "wait" and "2.5".
            string[] words = line.Trim().Split(new[] { ' ' }, 2);
            string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
            // Quit returns before settling or printing, so nothing more is shown.
            if (words[0] == "quit") return;
            if (words[0] == "tap") Say(Tap(argument));
            else if (words[0] == "key" && Enum.TryParse(argument, true, out KeyCode key)) Engine.PressKey(key);
            else if (words[0] == "wait" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) Engine.Run(seconds);
            else if (words[0].Length > 0) Say("commands: tap NAME, key U|I, wait SECONDS, quit");
            // A wait has already run its time through Engine.Run, so it is not settled further.
            // Every other command settles first, including an empty line, which prints the screen
            // without the usage message.
            if (words[0] != "wait") Settle();
            Console.WriteLine(Screen());
        }
    }

    /// <summary>Picks the mode (PlayerPrefsX "isC", the menu's choice), registers the scenes and loads the game.</summary>
    public static void Start(bool isChallenge)
    {
        told.Clear();
        // This must be set before the level loads, because BuildGame reads "isC" when it builds
        // the scene.
        PlayerPrefsX.SetBool("isC", isChallenge);
        Scenes.Register();
        Application.LoadLevel("Game");
        Settle();
    }

    /// <summary>Taps the button shown under that name (a script's error is logged, as Unity's event system does); says why not when it can't.</summary>
    public static string Tap(string name)
    {
        // A repeated name must be given with its number, e.g. "box2" for the second answer box.
        Button button = Buttons().Where(b => b.Key == name).Select(b => b.Value).FirstOrDefault();
        if (button == null) return "no button " + name + " on the screen";
        // A disabled button, such as a free-coin button during its cooldown, gives a message
        // instead of a click.
        if (!button.interactable) return name + " can't be tapped";
        try
        {
            button.onClick.Invoke();
        }
        catch (Exception exception)
        {
            // The exception is logged rather than rethrown, so the command loop goes on and the
            // screen is still printed.
            Debug.LogException(exception);
        }
        // Null means there is nothing to say; Say ignores it.
        return null;
    }

    /// <summary>Runs on until the screen (clocks aside) and the sounds have been still for a second, 30 s at most.</summary>
    public static void Settle()
    {
        string last = Render(false);
        for (float still = 0, total = 0; still < 1 && total < 30; total += Frame)
        {
            int heard = Step();
            string now = Render(false);
            // Any change in the clock-free render, or any message told during the step, resets
            // stillness to zero. For example, a tween moving for 0.4 s keeps the loop running for
            // about 1.4 s in all.
            still = now == last && heard == 0 ? still + Frame : 0;
            last = now;
        }
    }

    /// <summary>The screen: the active texts, pictures, buttons and popups, then what was told since the last look.</summary>
    public static string Screen()
    {
        told.AddRange(Engine.TakeTold());
        var heard = new List<string>();
        // Equal consecutive messages collapse into one line. For ["click","click","win"]: at i=1
        // the run ends and "> click (x2)" is added, count is reset to 0 and then raised to 1, and
        // at i=2 "> win" is added.
        for (int i = 0, count = 1; i < told.Count; i++, count++)
        {
            if (i + 1 == told.Count || told[i + 1] != told[i])
            {
                heard.Add("> " + told[i] + (count > 1 ? " (x" + count + ")" : "") + "\n");
                count = 0;
            }
        }
        string screen = "--- " + Engine.SceneName + " ---\n" + Render(true) + string.Concat(heard);
        // Cleared so that each message is printed only once.
        told.Clear();
        return screen;
    }

    static int Step()
    {
        Engine.Step(Frame);
        List<string> heard = Engine.TakeTold();
        told.AddRange(heard);
        // The count lets Settle treat any sound or message as activity.
        return heard.Count;
    }

    static void Say(string message)
    {
        if (message != null) told.Add(message);
    }

    /// <summary>The active buttons with the names the screen shows (a name that repeats gets its number).</summary>
    static List<KeyValuePair<string, Button>> Buttons()
    {
        var buttons = Engine.Walk().Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Button>()).Where(b => b != null).ToList();
        // Clones lose their "(Clone)" suffix, so every instance of a prefab shares the prefab's
        // name.
        var names = buttons.Select(b => b.name.Replace("(Clone)", string.Empty)).ToList();
        var shown = new List<KeyValuePair<string, Button>>();
        for (int i = 0; i < buttons.Count; i++)
        {
            // The number is the button's 1-based place among buttons with the same name, in Walk
            // order, and it is added only when the name repeats. Three "box" clones become box1,
            // box2 and box3, while a lone "next" stays "next".
            int number = names.Take(i + 1).Count(n => n == names[i]);
            bool repeats = names.Count(n => n == names[i]) > 1;
            shown.Add(new KeyValuePair<string, Button>(repeats ? names[i] + number : names[i], buttons[i]));
        }
        return shown;
    }

    static string Render(bool withClocks)
    {
        var lines = new List<string>();
        // Reset on each render, so a button is never joined to a row left over from an earlier
        // render.
        lastRow = null;
        Dictionary<Button, string> names = Buttons().ToDictionary(b => b.Value, b => b.Key);
        foreach (GameObject root in Engine.Roots) Render(root, string.Empty, withClocks, names, lines);
        return string.Concat(lines.Select(l => l + "\n"));
    }

    static void Render(GameObject gameObject, string indent, bool withClocks, Dictionary<Button, string> names, List<string> lines)
    {
        // An inactive object is skipped together with its whole subtree. Without clocks, any
        // object holding an NTimer is skipped too, so ticking countdown text cannot keep Settle
        // from finding stillness.
        if (!gameObject.activeInHierarchy || (!withClocks && gameObject.GetComponent<NTimer>() != null)) return;
        var button = gameObject.GetComponent<Button>();
        var text = gameObject.GetComponent<Text>();
        var image = gameObject.GetComponent<Image>();
        // A transitioner hides everything below it behind a single line and breaks any row of
        // buttons.
        if (gameObject.GetComponent<KJTransitioner>() != null)
        {
            lastRow = null;
            lines.Add("~ transition ~");
            return;
        }
        if (button != null)
        {
            // The label is the sprite name when a sprite is set, otherwise the text of the first
            // Text found by GetComponentInChildren. With neither, the label is null and nothing
            // follows the name. An empty text shows as "_".
            string label = image.sprite != null ? "picture " + image.sprite.name : gameObject.GetComponentInChildren<Text>()?.text;
            string shown = "[" + names[button] + "]" + (label == null ? "" : " " + (label.Length == 0 ? "_" : label))
                + Scale(gameObject) + ColorName(image.color) + (button.interactable ? "" : " (can't tap)");
            // Consecutive buttons under the same parent join the last line, separated by three
            // spaces. Any other rendered object clears lastRow, which starts a new line.
            bool besideLast = lines.Count > 0 && lastRow == gameObject.transform.parent;
            if (besideLast) lines[lines.Count - 1] += "   " + shown;
            else lines.Add(indent + shown);
            lastRow = gameObject.transform.parent;
            // A button's children are not rendered, since its label is already on its line.
            return;
        }
        lastRow = null;
        // Only popups deepen the indent: their children are indented two more spaces, while
        // children of other objects keep their parent's indent.
        if (gameObject.GetComponent<NGPopup2AREGHE>() != null)
        {
            lines.Add(indent + "== " + gameObject.name + " ==");
            indent += "  ";
        }
        else if (text != null && text.text.Length > 0) lines.Add(indent + gameObject.name + ": " + text.text.Replace("\n", " "));
        else if (image != null && image.sprite != null) lines.Add(indent + gameObject.name + ": picture " + image.sprite.name);
        for (int i = 0; i < gameObject.transform.childCount; i++)
        {
            Render(gameObject.transform.GetChild(i).gameObject, indent, withClocks, names, lines);
        }
    }

    static string Scale(GameObject gameObject)
    {
        float scale = gameObject.transform.localScale.x;
        // A scale of 1 adds nothing; 1.5 gives " x1.5" and 0.333 gives " x0.33".
        return scale == 1 ? "" : " x" + scale.ToString("0.##", CultureInfo.InvariantCulture);
    }

    static string ColorName(Color color)
    {
        // Exact equality is used, so only exactly these colours get names. White, the default,
        // adds nothing, and any other colour is shown as hex.
        if (color.Equals(Color.white)) return "";
        if (color.Equals(Color.green)) return " (green)";
        if (color.Equals(Color.red)) return " (red)";
        if (color.Equals(Color.black)) return " (black)";
        return " (" + KJColor.ColorToHex(color) + ")";
    }
}
