using UnityEngine;

/// <summary>
/// Custom scene transitioner. It contains a base simple fade in and fade out transition. It can be override to create different scene changes.
/// </summary>
public class KJTransitioner : MonoBehaviour
{
    /// <summary>
    /// Fade type to apply on next fade call.
    /// </summary>
	private FadeType fadeType;

    /// <summary>
    /// Fade type currently applied.
    /// </summary>
    public FadeType fadeState;

    /// <summary>
    /// Progress of the current fade in.
    /// </summary>
    protected float fadeProgress;

    /// <summary>
    /// Speed of the scene change blend.
    /// </summary>
    private const float convergeFactor = 0.15f;

    /// <summary>
    /// List of loaders used during the transition. Empty if no loaders given.
    /// </summary>
    private System.Collections.Generic.List<KJLoader> loaderList;

    /// <summary>
    /// Scene ID (Scene order in File Menu -> Building Settings)
    /// </summary>
	protected int targetSceneId = -1;

    /// <summary>
    /// Target scene's name
    /// </summary>
	protected string targetSceneName = string.Empty;

    //---------------------------------------------------------------------
    // PUBLIC INTERFACE
    //---------------------------------------------------------------------

    /// <summary>
    /// Order the scene to play a Fade Out, then switch scenes.
    /// </summary>
    /// <param name="sceneId">Scene ID (Scene order in File Menu -> Building Settings)</param>
	public virtual void FadeToScene(int sceneId = -1)
	{
		targetSceneId = sceneId;
		FadeOut();
	}

    /// <summary>
    /// Order the scene to play a Fade Out, then switch scenes.
    /// </summary>
    /// <param name="sceneName">Target scene's name</param>
    public virtual void FadeToScene(string sceneName = "")
    {
        Debug.Log("Fade Order " +sceneName);
        targetSceneId = -1;
        targetSceneName = sceneName;
        FadeOut();
    }

    //---------------------------------------------------------------------

    /// <summary>
    /// Scene is considered faded in.
    /// </summary>
    public virtual void SetToIn()
	{
		fadeProgress = 0f;
		Render();
		gameObject.SetActive(false);
        fadeState = FadeType.In;
	}
	
	/// <summary>
	/// Scene is considered faded out.
	/// </summary>
	public virtual void SetToOut()
	{
		fadeProgress = 1f;
		Render();
		gameObject.SetActive(true);
        fadeState = FadeType.Out;
	}

	/// <summary>
	/// Play the Fade In transition.
	/// </summary>
	public virtual void FadeIn()
	{
		fadeType = FadeType.In;
		fadeState = FadeType.Transition;
        KJTime.Add(KJTime.TimeSpaceType.System, Run, 0, 0);
    }

    /// <summary>
    /// Play the Fade Out transition.
    /// </summary>
    public virtual void FadeOut()
    {
		fadeType = FadeType.Out;
        fadeState = FadeType.Transition;
		KJTime.Add(KJTime.TimeSpaceType.System, Run, 0, 0);
		gameObject.SetActive (true);
	}

	/// <summary>
	/// Default state at the end of the Fade In transition. (Scene shows game view)
	/// </summary>
	protected virtual void OnFadedIn()
	{
		gameObject.SetActive(false);
        fadeState = FadeType.In;
	}

	/// <summary>
	/// Default state at the end of the Fade Out transition. (Scene shows a completely transparent view)
	/// </summary>
	protected virtual void OnFadedOut()
	{
        KJSingleton<KJPool>.Singleton.Clear();
        KJTime.RemoveGameAndUITimers();
        ExecuteSceneSwitch();
        fadeState = FadeType.Out;
	}

	/// <summary>
	/// Change to the new scene.
	/// </summary>
	protected virtual void ExecuteSceneSwitch()
	{
		loaderList = new System.Collections.Generic.List<KJLoader> ();
        Debug.Log("Scene Switch: "+targetSceneName);
        if (targetSceneId == -1)
        {
            Application.LoadLevel(targetSceneName);
        }
        else
        {
            Application.LoadLevel(targetSceneId);
        }
		targetSceneId = -1;
        targetSceneName = string.Empty;
    }

    /// <summary>
    /// Unity event function for components. Called when a scene switch is done.
    /// </summary>
    private void OnLevelWasLoaded()
    {
        OnSceneSwitched();
    }

    /// <summary>
    /// Called when a scene switching is done using the framework.
    /// </summary>
    public virtual void OnSceneSwitched()
    {
        KJTime.Add(KJTime.TimeSpaceType.System, CheckForLoad, 0, 0);
    }

    /// <summary>
    /// Called when the scene is loading something, frequently.
    /// </summary>
    protected virtual void OnLoadUpdate()
    {

    }

    //---------------------------------------------------------------------

    /// <summary>
    /// Check if there will be loaders needed to load between the faded out and the faded in. If not, just go directly to the fade in.
    /// </summary>
    private void CheckForLoad()
    {
        KJTime.Remove(CheckForLoad);
        if (LoadProgress == 1f)
        {
            FadeIn();
        }
        else
        {
            LoaderIn();
        }
    }

    /// <summary>
    /// Checks when the loading is completed, in frequent intervals.
    /// </summary>
    private void RunLoad()
    {
        if (LoadProgress == 1f)
        {
            KJTime.Remove(RunLoad);
            LoaderOut();
        }
        OnLoadUpdate();
    }
	/// <summary>
	/// Start the timer which will check loading progress of loaders.
	/// </summary>
	protected virtual void LoaderIn()
	{
        OnLoaderIn();
	}
	/// <summary>
	/// Start the timer which will check loading progress of loaders.
	/// </summary>
	protected virtual void OnLoaderIn()
	{
        KJTime.Add(KJTime.TimeSpaceType.System, RunLoad, 0, 0);
    }

	/// <summary>
	/// When the loading is completed
	/// </summary>
	protected virtual void LoaderOut()
	{
        OnLoaderOut();
	}
	/// <summary>
	/// When the loading is completed
	/// </summary>
	protected virtual void OnLoaderOut()
	{
        FadeIn();
	}

	//---------------------------------------------------------------------

    /// <summary>
    /// Calculates the total progress of all loaders that were added through AddLoaders method.
    /// </summary>
	protected float LoadProgress
	{
		get
		{
			if(loaderList == null || loaderList.Count==0)
			{
				return 1f;
			}

			float sum = 0f;
			foreach(KJLoader loader in loaderList)
			{
				sum += loader.Progress;
			}

            return sum/(float)loaderList.Count;
		}
	}

    /// <summary>
    /// Adds a loader to the load list.
    /// </summary>
    /// <param name="loader">Added loader.</param>
	public void AddLoader(KJLoader loader)
	{
		if(loaderList==null)
		{
			loaderList = new System.Collections.Generic.List<KJLoader>();
		}
		
		loaderList.Add (loader);
	}

	//---------------------------------------------------------------------

    /// <summary>
    /// Override function of scene transition visual. May be called frequently.
    /// </summary>
    protected virtual void Render() { }

    /// <summary>
    /// Main transitioning function, will check and drive the fadeProgress based on current fade in or out.
    /// </summary>
    private void Run()
	{
		if(fadeType == FadeType.In)
		{
			KJMath.ConvergeToTarget (ref fadeProgress, 0f, convergeFactor, .01f);
		}
		else if(fadeType == FadeType.Out)
		{
			KJMath.ConvergeToTarget (ref fadeProgress, 1f, convergeFactor, .01f);
		}
		
		if(fadeProgress == 0f || fadeProgress == 1f)
		{
			if(fadeType == FadeType.In)
			{
				OnFadedIn();
			}
			else
			{
				OnFadedOut();
			}
            KJTime.Remove(Run);
        }
		
		Render();
	}


    /// <summary>
    /// Transition State.
    /// </summary>
	public enum FadeType
	{
		In,
		Out,
        Transition
	}
}
