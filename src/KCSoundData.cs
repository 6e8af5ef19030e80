/*
 * Plays one-shot sound effects through a fixed pool of 35 child AudioSources that are reused in
 * turn. Initialize must run first, because it builds the name lookup and the source pool that both
 * play methods use. PlaySound finds a clip by its asset name in GameClips. PlaySoundById plays a
 * named entry from clips at most once until ResetPlayStatus clears the flags, and it moves through
 * that entry's clip variants in turn.
 */
using UnityEngine;
using System.Collections.Generic;

public class KCSoundData : MonoBehaviour 
{
    [System.Serializable]
    public class KCSoundEffectClip
    {
        public string name;
        public AudioClip[] audioClip;
        /// <summary>
        /// Index of the variant that PlaySoundById plays next. It wraps back to zero after the last
        /// clip.
        /// </summary>
        [HideInInspector]
        public int currentIndex;
        /// <summary>
        /// Set on the first PlaySoundById call for this entry, and cleared only by ResetPlayStatus.
        /// </summary>
        [HideInInspector]
        public bool hasBeenPlayed;
    }
    public KCSoundData.KCSoundEffectClip[] clips;
    private Dictionary<string,KCSoundEffectClip> soundDictionary;

    public AudioClip[] GameClips;
    
    private AudioSource[] audioSources;
    private int currentSourceIndex;

    public void Initialize()
    {
        soundDictionary = new Dictionary<string, KCSoundEffectClip>();
        foreach (var clip in clips)
		{
            // Dictionary.Add throws an exception if two entries share a name.
            soundDictionary.Add(clip.name,clip);
		}
        int numParalell = 35;
        audioSources = new AudioSource[numParalell];
        for (int i = 0; i < numParalell; i++)
        {
            GameObject gameObject = new GameObject("Sound Effect Source " + i);
            audioSources[i] = gameObject.AddComponent<AudioSource>();
            gameObject.transform.parent = transform;
            // Each source uses no doppler, half 2D/half 3D blend and linear falloff to 800 units.
            audioSources[i].dopplerLevel = 0;
            audioSources[i].maxDistance = 800;
            audioSources[i].spatialBlend = 0.5f;
            audioSources[i].rolloffMode = AudioRolloffMode.Linear;
        }
    }

    private AudioSource CurrentAudioSource
    {
        get { return audioSources[currentSourceIndex]; }
    }

    public AudioSource PlaySound(string soundName, Vector2 position,bool randomPitch = false)
    {
		AudioClip clip01 = null;
        // Linear search by asset name. The first match wins.
        foreach (AudioClip clip in GameClips)
        {
            if (clip.name == soundName)
            {
                clip01 = clip;
                break;
            }
        }

		AudioSource currentSource = CurrentAudioSource;
        currentSource.volume = 1;
		currentSource.clip = clip01;
        if (randomPitch)
        {
            // Random.value lies in [0,1], so the pitch falls between 0.75 and 1.25.
            currentSource.pitch = (Random.value * 0.5f) + 0.75f;
        }
        else
        {
            currentSource.pitch = 1;
        }
		currentSource.Play();
		currentSource.transform.position = new Vector3(position.x,position.y,Camera.main.transform.position.z);

		// Round-robin over the pool. The 36th call reuses source 0 and replaces whatever it was
		// playing.
		if (++currentSourceIndex == audioSources.Length)
        {
			currentSourceIndex = 0;
        }
        return currentSource;
    }

    public AudioSource PlaySoundById(string soundName, Vector2 position, bool randomPitch = false)
    {
        // An unknown name throws KeyNotFoundException.
        var soundEffectClip = soundDictionary[soundName];
        if (soundEffectClip.hasBeenPlayed)
        {
            return null;
        }
        soundEffectClip.hasBeenPlayed = true;
        AudioSource currentSource = CurrentAudioSource;
        currentSource.volume = 1;
        currentSource.clip = soundEffectClip.audioClip[soundEffectClip.currentIndex];
        if (randomPitch)
        {
            currentSource.pitch = (Random.value * 0.5f) + 0.75f;
        }
        else
        {
            currentSource.pitch = 1;
        }
        currentSource.Play();
        currentSource.transform.position = new Vector3(position.x, position.y, Camera.main.transform.position.z);

        // Example with 3 variants: the calls play 0, 1, 2, then 0 again. Because of hasBeenPlayed,
        // each advance needs a ResetPlayStatus call in between.
        if (++soundEffectClip.currentIndex == soundEffectClip.audioClip.Length)
        {
            soundEffectClip.currentIndex = 0;
        }

        if (++currentSourceIndex == audioSources.Length)
        {
            currentSourceIndex = 0;
        }
        return currentSource;
    }

    public void ResetPlayStatus()
    {
        foreach (var soundEffectClip in clips)
        {
            soundEffectClip.hasBeenPlayed = false;
        }
    }
}
