/*
 * Tests of the sound classes: named game clips, clips played by id, track volume and pan limits,
 * fades and random clip sets. SoundData creates a camera and a KCSoundData with the given game
 * clips and one effect, coin, with two clips. Played sounds are read back as "sound: name" lines
 * from Engine.TakeTold.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FrameworkSoundTests : FrameworkTest
{
    static KCSoundData SoundData(params string[] gameClips)
    {
        new GameObject("Main Camera").AddComponent<Camera>();
        var sound = new GameObject("Sound").AddComponent<KCSoundData>();
        sound.GameClips = gameClips.Select(name => new AudioClip { name = name }).ToArray();
        sound.clips = new[] { new KCSoundData.KCSoundEffectClip { name = "coin", audioClip = new[] { new AudioClip { name = "coin1" }, new AudioClip { name = "coin2" } } } };
        return sound;
    }

    [Fact]
    public void PlaySoundPlaysTheNamedGameClip()
    {
        SoundData("click", "win");
        KJCanary.PlaySoundGameClips("win");
        KJCanary.PlaySoundGameClips("click");
        Assert.Equal(new[] { "sound: win", "sound: click" }, Engine.TakeTold());
    }

    [Fact]
    public void PlaySoundByIdPlaysOnceUntilResetAndCyclesItsClips()
    {
        KCSoundData sound = SoundData();
        sound.Initialize();
        Assert.True(sound.PlaySoundById("coin", Vector2.zero).isPlaying);
        // A second play of the same id before ResetPlayStatus returns null and plays nothing.
        Assert.Null(sound.PlaySoundById("coin", Vector2.zero));
        sound.ResetPlayStatus();
        sound.PlaySoundById("coin", Vector2.zero);
        sound.ResetPlayStatus();
        sound.PlaySoundById("coin", Vector2.zero);
        // The coin clips rotate: coin1, coin2, then coin1 again; the refused play adds no line.
        Assert.Equal(new[] { "sound: coin1", "sound: coin2", "sound: coin1" }, Engine.TakeTold());
    }

    [Fact]
    public void TrackKeepsVolumeAndPanInRange()
    {
        var track = new KCTrack(KJCanary.TrackType.Music, new GameObject("Music"));
        // Volume above 1 is held at 1 on the audio source and below 0 at 0; pan is held between -1
        // and 1 the same way.
        track.Volume = 2;
        Assert.Equal(1, track.CurrentAudioSource.volume);
        track.Volume = -1;
        Assert.Equal(0, track.Volume);
        track.Pan = 3;
        Assert.Equal(1, track.CurrentAudioSource.panStereo);
        track.Pan = -3;
        Assert.Equal(-1, track.Pan);
    }

    [Fact]
    public void TrackFadesInAndOutThenStops()
    {
        var track = new KCTrack(KJCanary.TrackType.Music, new GameObject("Music"));
        track.SetAndPlayClip(new AudioClip { name = "theme" }, true);
        track.FadeIn(1);
        Engine.Run(0.5f);
        // A one-second fade-in is about halfway at 0.5 s and full by 1.1 s; a one-second fade-out
        // reaches 0 by 1.1 s and stops the source.
        Assert.InRange(track.Volume, 0.4f, 0.6f);
        Engine.Run(0.6f);
        Assert.Equal(1, track.Volume);
        track.FadeOut(1);
        Engine.Run(1.1f);
        Assert.Equal(0, track.Volume);
        Assert.False(track.CurrentAudioSource.isPlaying);
        // The theme is told once, by SetAndPlayClip; the fades do not play it again.
        Assert.Equal(new[] { "sound: theme" }, Engine.TakeTold());
    }

    [Fact]
    public void SetPicksARandomClipOfTheTrackOrNone()
    {
        var set = new GameObject("Set").AddComponent<KCSet>();
        set.clips = new[] { "a", "b" }.Select(name => new KCSet.KCMiniClip { track = KJCanary.TrackType.Music, audioClip = new AudioClip { name = name } }).ToArray();
        Random.seed = 1;
        // Fifty picks with seed 1 must reach both music clips, and a track with no clips gives
        // null.
        var picked = Enumerable.Range(0, 50).Select(i => set.RandomClipForTrack(KJCanary.TrackType.Music).audioClip.name).Distinct();
        Assert.Equal(new[] { "a", "b" }, picked.OrderBy(name => name));
        Assert.Null(set.RandomClipForTrack(KJCanary.TrackType.Effects));
    }
}
