using System.Linq;
using UnityEngine;
using Xunit;

public class GameAnswerTests : GameTest
{
    [Fact]
    public void RightAnswerOpensTheWinPopupAndSavesLevelAndCoins()
    {
        StartAt("หนังสือ", 10);
        string tile = TileOf("ห");
        Host.Tap(tile);
        Assert.Null(GameObject.Find(tile));
        // Tapping the tile fills box1 with its letter and hides the tile; tapping box1 empties it
        // and brings the tile back.
        Assert.StartsWith("[box1] ห   [box2] _", Line(Host.Screen(), "[box1]"));
        Host.Tap("box1");
        Assert.StartsWith("[box1] _", Line(Host.Screen(), "[box1]"));
        Assert.NotNull(GameObject.Find(tile));

        Spell();
        string screen = Host.Screen();
        // The reward is read from the last word of the winCoins line and must be 5 to 9; the saved
        // coin total is the starting 10 plus that reward.
        int coins = int.Parse(Line(screen, "winCoins:").Split(' ').Last());
        Assert.InRange(coins, 5, 9);
        Assert.Contains("== win ==", screen);
        Assert.Contains("winLevel: 4", screen);
        Assert.Contains("> sound: collect coin (x" + coins + ")", screen);
        Assert.Equal(4, PlayerPrefs.GetInt("currentQuestionIndex"));
        Assert.Equal(10 + coins, PlayerPrefs.GetInt("coin"));
        Assert.Contains("> score server: level 4, high score 0 sent", screen);
        Assert.Contains("> leaderboard: score 4 reported", screen);
        Assert.Contains("> new game: promotion of another game shown", screen);
    }

    [Fact]
    public void FullWrongAnswerShakesAndPlaysTheErrorSound()
    {
        StartAt("ร่ม");
        // Two tiles that hold neither answer letter fill both boxes with a wrong answer.
        var decoys = Game.alphabetFrames.Where(t => t.alphabet.text != "ร่" && t.alphabet.text != "ม").Take(2).ToList();
        decoys.ForEach(t => Host.Tap(t.name));
        Host.Settle();
        string screen = Host.Screen();
        Assert.Contains("> animation: answer Play", screen);
        Assert.Contains("> sound: error", screen);
        Assert.DoesNotContain("== win ==", screen);
        // A wrong answer leaves the saved question index unchanged.
        Assert.Equal(4, PlayerPrefs.GetInt("currentQuestionIndex"));
    }

    [Fact]
    public void NextQuestionShowsTheNextWordTheInvitationTheAdAndTheRateBox()
    {
        StartAt("ร่ม");
        Spell();
        Host.Screen();
        Assert.Null(Host.Tap("next"));
        Host.Settle();
        string screen = Host.Screen();
        Assert.DoesNotContain("== win ==", screen);
        // The newline after 5 keeps a level such as 50 from matching.
        Assert.Contains("level: 5\n", screen);
        Assert.Contains("[picture] picture khrueangbin", screen);
        Assert.Contains("== challengeInvite ==", screen);
        Assert.Contains("> ad: interstitial shown", screen);
        Assert.Contains("> rate box: would decide whether to show itself", screen);
    }

    [Fact]
    public void NextQuestionOffersTheShopEveryFourthLevelPastEightAndTellsTheLastQuestion()
    {
        PlayerPrefsX.SetBool("isShowC", false);
        StartAt("ดอกไม้");
        // Each round, U wins at once. Counting from level 12, the shop is expected only at 12 and
        // the last-question notice only at 15.
        for (int level = 12; level <= 15; level++)
        {
            Engine.PressKey(KeyCode.U);
            Host.Settle();
            Host.Tap("next");
            Host.Settle();
            string screen = Host.Screen();
            Assert.Equal(level == 12, screen.Contains("== shop =="));
            Assert.Equal(level == 15, screen.Contains("== lastQuestion =="));
            // shopClose is tapped every round, whether or not the shop is open.
            Host.Tap("shopClose");
        }
    }

    [Fact]
    public void KeysWinTheQuestionAndPlaceALetter()
    {
        StartAt("หนังสือ", 15);
        Engine.PressKey(KeyCode.I);
        Host.Settle();
        Assert.Equal(1, Game.frameAnswer.answerFrames.Count(b => b.alphabet.text.Length > 0));
        Assert.Equal(0, Header.Instance.coinCCC);
        Engine.PressKey(KeyCode.U);
        Host.Settle();
        Assert.Contains("== win ==", Host.Screen());
        Assert.Equal(4, PlayerPrefs.GetInt("currentQuestionIndex"));
    }
}
