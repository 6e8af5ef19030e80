/*
 * Drives one music track with two AudioSources that take turns: each new clip goes to the other
 * source, so the source playing before keeps going until it is stopped. Volume and pan are always
 * applied to both sources. Fades compute a per-second rate and register RunVolumeChange and
 * EndVolumeChange with KJTime. EndVolumeChange then sets the exact target, runs the optional
 * callback and removes the stepping callback.
 */
using UnityEngine;

public class KCTrack 
{
    private AudioSource audioSource1;
    private AudioSource audioSource2;

    private AudioSource _currentAudioSource;
    public AudioSource CurrentAudioSource
    {
        get
        {
            // Falls back to audioSource1 until a switch has happened.
            if (_currentAudioSource == null)
            {
                _currentAudioSource = audioSource1;
            }
            return _currentAudioSource;
        }
    }

    public KJCanary.TrackType type;

    float volumeTarget;
    float volumeChangePerSecond;

    PELVODEX.VoidDelegate onChangeComplete;

    private float _Volume = 1;
    public float Volume
    {
        get
        {
            return _Volume;
        }
        set
        {
            // The value is clamped to 0–1 and then written to both sources, so the idle source
            // stays matched.
            _Volume = value;
            if (_Volume > 1) _Volume = 1;
            if (_Volume < 0) _Volume = 0;
            audioSource1.volume = _Volume;
            audioSource2.volume = _Volume;
        }
    }
    private float _Pan;
    public float Pan
    {
        get
        {
            return _Pan;
        }
        set
        {
            // The value is clamped to -1 (left) through 1 (right) on both sources.
            _Pan = value;
            if (_Pan > 1) _Pan = 1;
            if (_Pan < -1) _Pan = -1;
            audioSource1.panStereo = _Pan;
            audioSource2.panStereo = _Pan;
        }
    }
    
    public KCTrack(KJCanary.TrackType type, GameObject gameObject)
    {
        this.type = type;
        audioSource1 = gameObject.AddComponent<AudioSource>();
        audioSource2 = gameObject.AddComponent<AudioSource>();
    }

    public void SetAndPlayClip(AudioClip audioClip, bool loop = false, float delay = 0)
    {
        SetClip(audioClip, loop);
        if (CurrentAudioSource.clip != null)
        {
            // A delay of zero plays at once. Any other value is passed to PlayDelayed in seconds.
            if (delay == 0)
            {
                CurrentAudioSource.Play();
            }
            else
            {
                CurrentAudioSource.PlayDelayed(delay);
            }
        }
    }

    public void SetClip(AudioClip audioClip, bool loop = false)
    {
        // Switches before stopping, so only the newly chosen source is stopped and reloaded. The
        // first call picks audioSource2, because a null current source is not equal to
        // audioSource2.
        SwitchAudioSource();
        CurrentAudioSource.Stop();
        CurrentAudioSource.loop = loop;
        CurrentAudioSource.clip = audioClip;
    }

    public void Play()
    {
        if (CurrentAudioSource.clip != null)
        {
            CurrentAudioSource.Play();
        }
    }

    public void FadeIn(float time, float startVolume = 0f)
    {
        Volume = startVolume;
        SetVolumeTarget(1, time);
    }

    public void FadeOut(float time = 3f)
    {
        // StopAll runs as the completion callback once the volume reaches 0.
        SetVolumeTarget(0, time, StopAll);
    }

    public void StopAll()
    {
        audioSource1.Stop();
        audioSource2.Stop();
    }

    private void SwitchAudioSource()
    {
        // Any value other than audioSource2, null included, switches to audioSource2.
        _currentAudioSource = _currentAudioSource == audioSource2 ? audioSource1 : audioSource2;
    }

    private void RunVolumeChange()
    {
        // Scaled by the frame's deltaTime, so repeated calls change the volume by
        // volumeChangePerSecond for each second that passes.
        Volume += volumeChangePerSecond * Time.deltaTime;
    }

    private void EndVolumeChange()
    {
        Volume = volumeTarget;
        if (onChangeComplete != null)
        {
            onChangeComplete();
        }
        KJTime.Remove(RunVolumeChange);
    }

    public void  SetVolumeTarget(float volumeTarget, float timeToChange = 5f, PELVODEX.VoidDelegate onChangeComplete = null)
    {
        this.volumeTarget = volumeTarget;
        this.onChangeComplete = onChangeComplete;
        if (timeToChange == 0)
        {
            Volume = volumeTarget;
            KJTime.Remove(RunVolumeChange);
            KJTime.Remove(EndVolumeChange);
        }
        else
        {
            // Example: Volume 0.2, target 1, time 4 gives a distance of 0.8 and a rate of 0.2 per
            // second. A negative distance fades down.
            float distance = (volumeTarget - Volume);
            volumeChangePerSecond = distance / timeToChange;
            //note we overlaping, but it does not effect results
            KJTime.Add(KJTime.TimeSpaceType.System, RunVolumeChange, 0, 0);
            KJTime.Add(KJTime.TimeSpaceType.System, EndVolumeChange, timeToChange, 1);
        }
    }
}
