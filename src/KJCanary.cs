using UnityEngine;

/// <summary>
/// The sound manager: plays the game's sound clips through the scene's KCSoundData.
/// </summary>
public class KJCanary
{
    /// <summary>
    /// Kinds of sound sets.
    /// </summary>
    public enum SetType
    {
        Menu,
        Game
    }

    /// <summary>
    /// Kinds of tracks.
    /// </summary>
    public enum TrackType
    {
        Music,
        Effects
    }

    /// <summary>
    /// The scene's sound data, found and initialized on first use.
    /// </summary>
    private static KCSoundData soundData;

    /// <summary>
    /// Plays the game clip named soundName (nothing when the scene has no KCSoundData).
    /// </summary>
    public static void PlaySoundGameClips(string soundName, bool randomPitch = false)
    {
        if (soundData == null)
        {
            soundData = Object.FindObjectOfType<KCSoundData>();
            if (soundData == null)
            {
                return;
            }
            soundData.Initialize();
        }
        soundData.PlaySound(soundName, Vector2.zero, randomPitch);
    }
}
