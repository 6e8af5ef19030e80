/*
 * Exposes PlaySound, which plays the clip named in soundName.
 */
using UnityEngine;
using UnityEngine.UI;



public class NPlaySound : MonoBehaviour
{
    public string soundName = string.Empty;


    public void PlaySound()
    {
        KJCanary.PlaySoundGameClips(soundName, false);
    }
}
