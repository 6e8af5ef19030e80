/*
 * Checks the first screen of normal mode as StartAt sets it up: saved level and coins, the picture
 * and empty answer boxes. It also checks how Thai letters with their vowel and tone marks are
 * split into boxes and tiles.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameStartTests : GameTest
{
    [Fact]
    public void NormalModeShowsTheSavedLevelCoinsAndQuestion()
    {
        StartAt("หนังสือ", 42);
        string screen = Host.Screen();
        Assert.Contains("level: 3\ncoins: 42\n", screen);
        Assert.Contains("[picture] picture nangsue", screen);
        Assert.Contains("hint: 2 พยางค์", screen);
        Assert.Equal("[box1] _   [box2] _   [box3] _   [box4] _   [box5] _", Line(screen, "[box1]"));
        string tiles = Line(screen, "[tile1]");
        Assert.Contains("[tile12] ", tiles);
        // Each of the five letters shows among the twelve tiles; a trailing space is added so the
        // last tile also matches.
        Assert.All(new[] { "ห", "นั", "ง", "สื", "อ" }, letter => Assert.Contains("] " + letter + " ", tiles + " "));
    }

    [Fact]
    public void MarksJoinTheirLetterAndThanthakhatIsPrefilled()
    {
        StartAt("โทรศัพท์");
        string boxes = Line(Host.Screen(), "[box1]");
        // The final consonant with the mark ์ comes prefilled in green and locked, so only five
        // boxes are spelled.
        Assert.EndsWith("[box5] _   [box6] ท์ (green) (can't tap)", boxes);
        Assert.Equal("box6 can't be tapped", Host.Tap("box6"));
        Assert.Contains(Game.alphabetFrames, t => t.alphabet.text == "ศั");

        foreach (string[] word in new[] { new[] { "ผี", "เ", "สื้", "อ" }, new[] { "ภู", "เ", "ข", "า" } })
        {
            Engine.Reset();
            StartAt(string.Concat(word));
            // A leading vowel such as เ takes a box of its own, and each mark stays with the
            // letter before it.
            Assert.Equal(word, Game.frameAnswer.answerFrames.Select(b => b.alphabetAnswer));
            Assert.Contains("] " + word[0] + " ", Line(Host.Screen(), "[tile1]") + " ");
        }
    }
}
