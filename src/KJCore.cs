/*
 * Core singleton. It sets a 60 fps target, keeps the screen awake, holds the persistent
 * transitioner and forwards scene fades to it.
 */
using UnityEngine;

public class KJCore : KJSingleton<KJCore>
{
    #region KJSingleton Methods
    protected override void OnInitialize()
    {
        Application.targetFrameRate = 60;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        KJSingleton<KJCore>.Initialize();
    }
    #endregion

    #region Transitioner
    KJTransitioner _Transitioner;
    public KJTransitioner Transitioner
    {
        get { return _Transitioner; }
        set
        {
            // The setter renames the object and marks it DontDestroyOnLoad, so one transitioner
            // survives scene loads.
            _Transitioner = value;
            _Transitioner.gameObject.name = "Transitioner";
            DontDestroyOnLoad(_Transitioner.gameObject);
        }
    }
    /// <summary>
    /// Transitioner must be assigned first, as KJAppStart does. Otherwise this throws
    /// NullReferenceException.
    /// </summary>
    public void FadeToScene(int sceneId)
    {
        Transitioner.FadeToScene(sceneId);
    }
    public void FadeToScene(string sceneId)
    {
        Transitioner.FadeToScene(sceneId);
    }

    #endregion
}
