/*
 * Covers screen details in normal mode: the picture zoom toggled by tapping, the rate dialog, the
 * once-a-day reminder saved under the "Nnofi" key, and sounds from buttons and from an NPlaySound
 * component.
 */
using UnityEngine;
using Xunit;

public class GameScreenTests : GameTest
{
    [Fact]
    public void TappingThePictureZoomsItToOneAndAHalfAndBack()
    {
        StartAt("หนังสือ");
        Host.Tap("picture");
        // The zoom grows by 0.25 every quarter second and reaches 1.5 after half a second.
        Engine.Run(0.25f);
        Assert.Contains("[picture] picture nangsue x1.25\n", Host.Screen());
        Engine.Run(0.25f);
        Assert.Contains("[picture] picture nangsue x1.5\n", Host.Screen());
        Host.Tap("picture");
        Host.Settle();
        Assert.Contains("[picture] picture nangsue\n", Host.Screen());
    }

    [Fact]
    public void RateButtonOpensTheRateDialog()
    {
        StartAt("หนังสือ");
        Host.Tap("rate");
        Assert.Contains("> rate box: rate dialog shown", Host.Screen());
    }

    [Fact]
    public void DailyReminderIsScheduledOnceADay()
    {
        StartAt("หนังสือ");
        Assert.Contains("> notification: ", Host.Screen());
        Engine.Reset();
        Host.Start(false);
        // An immediate restart schedules nothing again. Once the saved time is set a minute in the
        // past, the next start schedules the reminder 1440 minutes (a day) ahead.
        Assert.DoesNotContain("> notification: ", Host.Screen());
        PlayerPrefs.SetString("Nnofi", System.DateTime.Now.AddMinutes(-1).ToBinary().ToString());
        Engine.Reset();
        Host.Start(false);
        Assert.Contains("> notification: \"ทายเนื้อคู่\" - \"มาดูดวงกันสิ อาจจะเจอเนื้อคู่วันนี้ก็ได้นะ\" in 1440 min", Host.Screen());
    }

    [Fact]
    public void ButtonsClickAndNPlaySoundPlaysItsSound()
    {
        StartAt("หนังสือ");
        Host.Tap("rate");
        Host.Settle();
        Assert.Contains("> sound: click", Host.Screen());
        var player = new GameObject("player").AddComponent<NPlaySound>();
        player.soundName = "win";
        player.PlaySound();
        Assert.Contains("> sound: win", Host.Screen());
    }
}
