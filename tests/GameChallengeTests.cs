/*
 * Drives challenge mode (Host.Start(true)) through the shared GameTest helpers and reads the
 * rendered screen text. That text holds a countdown clock, a level that counts right answers,
 * multiple-choice buttons marked green or red, and a skip button. The game ends at the last
 * question or when time runs out, and the score keys in PlayerPrefs are checked once the clock has
 * expired.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameChallengeTests : GameTest
{
    [Fact]
    public void ChallengeCountsRightAnswersAgainstTheClock()
    {
        Host.Start(true);
        string screen = Host.Screen();
        Assert.Contains("clock: 02:5", screen);
        Assert.Contains("level: 0\n", screen);
        var boxes = Game.frameAnswer.answerFrames;
        // Challenge questions start with at least half of their answer boxes already filled, so
        // Spell only has the rest to tap.
        Assert.True(boxes.Count(b => b.alphabet.text.Length > 0) >= boxes.Count / 2);

        Spell();
        screen = Host.Screen();
        Assert.Contains("textEnd: ถูกต้อง\n", screen);
        Assert.Contains("level: 1\n", screen);
        // Skipping scores nothing: the right choice tapped next takes the level from 1 to 2.
        Host.Tap("skip");
        Host.Settle();
        string right = Choice(true);
        Host.Tap(right);
        Host.Settle();
        screen = Host.Screen();
        Assert.Contains("[" + right + "] " + Game.buttonC.First(b => b.isTrue).text.text + " (green)", screen);
        Assert.Contains("level: 2\n", screen);
    }

    [Fact]
    public void WrongChoiceShowsTheAnswerAndTheScoreStaysAtZero()
    {
        Host.Start(true);
        string answer = Game.buttonC.First(b => b.isTrue).text.text;
        var wrong = Game.buttonC.First(b => !b.isTrue);
        Host.Tap(wrong.name);
        Host.Settle();
        string screen = Host.Screen();
        Assert.Contains("[" + wrong.name + "] " + wrong.text.text + " (red) (can't tap)", screen);
        Assert.Contains("] " + answer + " (green) (can't tap)", screen);
        Assert.Contains("textEnd: คุณตอบผิด คำตอบคือ  " + answer, screen);
        Assert.Contains("> sound: error", screen);
        Assert.Contains("level: 0\n", screen);
    }

    [Fact]
    public void ChallengeEndsAtItsLastQuestion()
    {
        Host.Start(true);
        // Starting on the first question, Count - 1 skips reach the last one, whose end offers the
        // score screen.
        for (int i = 1; i < Game.answerAndImageUrlList.Count; i++) Host.Tap("skip");
        Host.Settle();
        Assert.Contains("[endGame] ดูคะแนน", Host.Screen());
    }

    [Fact]
    public void TimeUpTellsTheScoreAndKeepsOnlyTheBestScore()
    {
        PlayerPrefs.SetInt("HightScore", 5);
        Host.Start(true);
        Host.Tap(Choice(true));
        // The clock starts just under 03:00, so 181 seconds runs it down to 00:00.
        Engine.Run(181);
        string screen = Host.Screen();
        Assert.Contains("textEnd: หมดเวลา !!  คุณทำคะแนนได้ 1\n", screen);
        Assert.Contains("clock: 00:00", screen);
        Assert.Contains("[endGame] ดูคะแนน", screen);
        Assert.Contains("> sound: loseC", screen);
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentScore"));
        // The single right answer is stored as the current score, while the preset best of 5 is
        // kept because 1 does not beat it.
        Assert.Equal(5, PlayerPrefs.GetInt("HightScore"));
    }

    [Fact]
    public void EndScreenShowsTheBestAndLastScore()
    {
        Host.Start(true);
        Host.Tap(Choice(true));
        Engine.Run(181);
        // Host.Tap returns null when the tap went through, and a message when it did not.
        Assert.Null(Host.Tap("endGame"));
        Host.Settle();
        string screen = Host.Screen();
        Assert.Equal("EndGame", Engine.SceneName);
        Assert.Contains("best: คะแนนสูงสุด 1\nlast: คะแนนล่าสุด 1\n", screen);
        Assert.Contains("> score server: level 0, high score 1 sent", screen);
        Assert.Contains("> ad: native ad hidden", screen);
        Assert.Contains("> ad: interstitial shown (forced)", screen);
    }
}
