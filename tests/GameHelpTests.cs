/*
 * Checks the in-game helps and the coin economy in normal mode. Cutting wrong tiles, revealing a
 * letter and solving the word each cost coins from the saved "coin" balance, and a help the player
 * cannot afford opens the no-coins shop instead. Coins also come from rewarded ads and from free
 * and daily grants. The cooldowns on those grants carry over a restart or time in the background,
 * and the shown balance counts up toward its new value.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameHelpTests : GameTest
{
    /// <summary>
    /// The row of letter tiles, compared before and after a help to see whether the tiles changed.
    /// </summary>
    static string TilesLine => Line(Host.Screen(), "[tile1]");

    [Fact]
    public void HelpsCostTheirCoins()
    {
        StartAt("หนังสือ", 100);
        string[] answer = { "ห", "นั", "ง", "สื", "อ" };
        TapThen("cut", "cutOk");
        // 100 - 20 for the cut; the letter help below costs 15, leaving 65.
        Assert.Equal(80, PlayerPrefs.GetInt("coin"));
        Assert.Contains(Game.alphabetFrames, t => !t.gameObject.activeSelf);
        Assert.All(Game.alphabetFrames.Where(t => !t.gameObject.activeSelf), t => Assert.DoesNotContain(t.alphabet.text, answer));

        TapThen("letter", "letterOk");
        Assert.Equal(65, PlayerPrefs.GetInt("coin"));
        Assert.Single(Game.frameAnswer.answerFrames, b => b.alphabet.text.Length > 0);
        // Box names are 1-based, hence the index plus one; a box filled by the letter help is
        // locked.
        Assert.EndsWith("can't be tapped", Host.Tap("box" + (Game.frameAnswer.answerFrames.FindIndex(b => b.alphabet.text.Length > 0) + 1)));

        TapThen("solve", "solveOk");
        Assert.Contains("== win ==", Host.Screen());
        Assert.Equal(answer, Game.frameAnswer.answerFrames.Select(b => b.alphabet.text));
        // Solving costs 50, leaving 15, and the win then adds a reward between 5 and 9.
        Assert.InRange(PlayerPrefs.GetInt("coin"), 15 + 5, 15 + 9);
    }

    [Fact]
    public void LetterHelpFillsTheLastEmptyBox()
    {
        StartAt("หนังสือ", 100);
        Assert.True(Game.frameAnswer.PutOneChar('น'));
        Assert.Equal("นั", Game.frameAnswer.answerFrames[1].alphabet.text);
        // With one box left empty, the letter help has to fill that box, which completes the word.
        Spell(1);
        Random.seed = 1;
        TapThen("letter", "letterOk");
        Assert.Contains("== win ==", Host.Screen());
    }

    [Fact]
    public void HelpsWithTooFewCoinsOpenTheCoinShop()
    {
        // 14 is one short of the cheapest help (15), so every help is refused and the balance
        // stays put.
        StartAt("หนังสือ", 14);
        foreach (string help in new[] { "solve", "cut", "letter" })
        {
            TapThen(help, help + "Ok");
            Assert.Contains("== shopNoCoins ==", Host.Screen());
            Assert.Equal(14, Header.Instance.coinCCC);
            Host.Tap("shopNoCoinsClose");
        }
        Assert.DoesNotContain(Game.frameAnswer.answerFrames, b => b.alphabet.text.Length > 0);
    }

    [Fact]
    public void CutChargesOnlyOnceAQuestion()
    {
        StartAt("หนังสือ", 100);
        TapThen("cut", "cutOk");
        string tiles = TilesLine;
        TapThen("cut", "cutOk");
        Assert.Equal(80, Header.Instance.coinCCC);
        // A second cut in the same question neither charges again nor removes more tiles.
        Assert.Equal(tiles, TilesLine);
    }

    [Fact]
    public void CoinsComeFromAdsAndFreeCoinsAndCountUp()
    {
        StartAt("หนังสือ");
        TapThen("letter", "letterOk");
        TapThen("shopFree", "shopDaily");
        Assert.Contains("> notification: \"ถอดรหัสภาพ\" - \"ถึงเวลารับเงินฟรีแล้ว !!!\" in 1444 min", Host.Screen());
        Assert.Equal("shopFree can't be tapped", Host.Tap("shopFree"));
        Assert.Equal("shopDaily can't be tapped", Host.Tap("shopDaily"));
        // The shop's free and daily grants add 10 and 100, matching the buttons' labels.
        Assert.Equal(110, Header.Instance.coinCCC);
        Host.Tap("shopNoCoinsClose");

        foreach (string help in new[] { "solve", "cut", "letter" })
        {
            Host.Tap(help);
            Host.Settle();
            Host.Tap(help + "Ad");
            Host.Tap(help + "Close");
        }
        Engine.Run(1);
        // One second after the three ad rewards the balance is still counting up, somewhere
        // between 110 and its end value of 260.
        Assert.InRange(int.Parse(Line(Host.Screen(), "coins:").Substring(7)), 111, 259);
        Engine.Run(5);
        TapThen("free", "daily");
        // 260 plus another free 10 and daily 100 gives 370, so the three ads added 150 between
        // them.
        Assert.Contains("coins: 370\n", Host.Screen());
        Assert.Equal("free can't be tapped", Host.Tap("free"));
        Assert.Equal("daily can't be tapped", Host.Tap("daily"));
        Assert.Equal(370, PlayerPrefs.GetInt("coin"));
    }

    [Fact]
    public void FreeCoinCooldownEndsAfterAMinuteAndGoesOnAfterARestartOrTheBackground()
    {
        StartAt("หนังสือ");
        Host.Tap("free");
        Host.Settle();
        Assert.Equal("free can't be tapped", Host.Tap("free"));
        Engine.Reset();
        Host.Start(false);
        Engine.Run(55);
        Assert.Equal("free can't be tapped", Host.Tap("free"));
        Engine.Run(5);
        Assert.Contains("[free] +10   [daily] +100", Host.Screen());
        Assert.Null(Host.Tap("free"));
        // Two free grants of 10 each.
        Assert.Equal(20, Header.Instance.coinCCC);
        Engine.Pause(true);
        // Away past the cooldown's saved end, with no frame run meanwhile.
        PlayerPrefs.SetString("free", System.DateTime.Now.Ticks.ToString());
        // After resuming, a single frame is enough for the button to unlock.
        Engine.Pause(false);
        Engine.Step(1f / 60);
        Assert.Null(Host.Tap("free"));
    }
}
