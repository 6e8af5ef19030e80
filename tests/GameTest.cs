using System.Linq;
using UnityEngine;

/// <summary>Base of the game's tests: starts on a known word, spells the answer, reads the screen.</summary>
public abstract class GameTest : EngineTest
{
    protected static GameController2AREGHE Game => GameController2AREGHE.Instance;

    /// <summary>Starts normal mode on that word (questions shuffled by seed 1) with those coins.</summary>
    protected static void StartAt(string word, int coins = 0)
    {
        PlayerPrefsX.SetBool("isSetSeed", true);
        PlayerPrefs.SetInt("seed", 1);
        NFile.rng = new System.Random(1);
        var list = NFile.TextAssetToList(Resources.Load<TextAsset>("answers"));
        NFile.Shuffle(list);
        PlayerPrefs.SetInt("currentQuestionIndex", list.FindIndex(l => l.StartsWith(word + ",")));
        PlayerPrefs.SetInt("coin", coins);
        Host.Start(false);
    }

    /// <summary>The name of a tile on the screen showing that letter.</summary>
    protected static string TileOf(string letter)
    {
        return Game.alphabetFrames.First(t => t.alphabet.text == letter && t.gameObject.activeInHierarchy).name;
    }

    /// <summary>Taps the tiles that spell the empty boxes' letters, all but the last few.</summary>
    protected static void Spell(int leftEmpty = 0)
    {
        var empty = Game.frameAnswer.answerFrames.Where(b => b.alphabet.text.Length == 0).ToList();
        foreach (var box in empty.Take(empty.Count - leftEmpty))
        {
            Host.Tap(TileOf(box.alphabetAnswer));
        }
        Host.Settle();
    }

    /// <summary>Taps a button, then opens the help popup's button and taps it.</summary>
    protected static void TapThen(string button, string then)
    {
        Host.Tap(button);
        Host.Settle();
        Host.Tap(then);
        Host.Settle();
    }

    /// <summary>The screen's line starting with that text ("" when none).</summary>
    protected static string Line(string screen, string start)
    {
        return screen.Split('\n').FirstOrDefault(l => l.TrimStart().StartsWith(start)) ?? string.Empty;
    }

    protected static string Choice(bool isTrue)
    {
        return Game.buttonC.First(b => b.isTrue == isTrue).name;
    }
}
