using System.Linq;
using UnityEngine;
using Xunit;

public class GameStartTests : EngineTest
{
    [Fact]
    public void NormalModeShowsTheSavedLevelAndTheQuestion()
    {
        PlayerPrefs.SetInt("currentQuestionIndex", 3);
        PlayerPrefs.SetInt("coin", 42);
        Host.Start(false);
        string screen = Host.Screen();
        Assert.Contains("level: 3", screen);
        Assert.Contains("coins: 42", screen);
        Assert.Contains("พยางค์", screen);
        Assert.Contains("[picture] picture ", screen);
    }
}
