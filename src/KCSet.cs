/*
 * Holds the settings for one music set and its clips tagged by track, and picks a clip for a
 * requested track from the clips assigned to it.
 */
using UnityEngine;

public class KCSet : MonoBehaviour 
{
    public string name;
    public KJCanary.SetType type;
    public KJCanary.SetType[] setsToGoTo;
    public bool canGoToAllSets;
    public float lengthInSeconds;
    public KCMiniClip[] clips;
    [HideInInspector]
    public KCMiniClip currentClip;
    [System.Serializable]
    public class KCMiniClip
    {
        public KJCanary.TrackType track;
        public AudioClip audioClip;
    }

    /// <summary>
    /// Gathers the clips whose track equals trackType and passes them to TrueRandomMemberOf; if
    /// nothing matches, it returns null without making that call.
    /// </summary>
    public KCMiniClip RandomClipForTrack(KJCanary.TrackType trackType)
    {
        System.Collections.Generic.List<KCMiniClip> miniClips = new System.Collections.Generic.List<KCMiniClip>();
        foreach (KCMiniClip miniClip in clips)
        {
            if(miniClip.track == trackType)
                miniClips.Add(miniClip);
        }
        if (miniClips.Count > 0)
        {
            return miniClips.TrueRandomMemberOf();
        }
        else
            return null;
    }
   
}
