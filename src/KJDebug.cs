using UnityEngine;

/// <summary>
/// Called when debugging is needed, accessible throughout all the scenes.
/// </summary>
public class KJDebug : KJSingleton<KJDebug>
{
    /// <summary>
    /// Whether to show debug or not
    /// </summary>
    private static bool isActive = true;
    
    /// <summary>
    /// Instance of debug canvas
    /// </summary>
    private static KJDebugCanvas debugCanvas;

    /// <summary>
    /// Debug profile to use
    /// </summary>
    public DebugProfile debugProfile = DebugProfile.None;

    /// <summary>
    /// Predefine debug profiles
    /// </summary>
    public enum DebugProfile
    {
        None,
        Profile1,
        Profile2,
        Profile3,
        Profile4,
        Profile5
    }

    protected override void OnInitialize()
    {
        if (isActive)
        {
            debugCanvas = ((GameObject)Instantiate(Resources.Load("KJDebugCanvas"))).GetComponent<KJDebugCanvas>();
            DontDestroyOnLoad(debugCanvas.gameObject);
            debugCanvas.gameObject.name = "Debug Canvas";
        }
    }

    // ---------------------------------------------------------------------
    // PUBLIC INTERFACE
    // ---------------------------------------------------------------------

    /// <summary>
    /// Adds the string defined by message to the viewable text list.
    /// </summary>
    /// <param name="message">String to add</param>
    public static void AddToDebugCanvas(string message)
    {
        if (debugCanvas != null)
        {
            debugCanvas.Add(message);
        }
    }

    /// <summary>
    /// Whether the debug canvas is created on initialization.
    /// </summary>
    public static bool IsActive
    {
        get
        {
            return isActive;
        }
        set
        {
            isActive = value;
        }
    }

    /// <summary>
    /// The current debug profile is Debug Profile 1.
    /// </summary>
    public static bool IsProfile1
    {
        get
        {
            return Singleton.debugProfile == DebugProfile.Profile1;
        }
    }

    /// <summary>
    /// The current debug profile is Debug Profile 2.
    /// </summary>
    public static bool IsProfile2
    {
        get
        {
            return Singleton.debugProfile == DebugProfile.Profile2;
        }
    }

    /// <summary>
    /// The current debug profile is Debug Profile 3.
    /// </summary>
    public static bool IsProfile3
    {
        get
        {
            return Singleton.debugProfile == DebugProfile.Profile3;
        }
    }
    
    /// <summary>
    /// The current debug profile is Debug Profile 4.
    /// </summary>
    public static bool IsProfile4
    {
        get
        {
            return Singleton.debugProfile == DebugProfile.Profile4;
        }
    }

    /// <summary>
    /// The current debug profile is Debug Profile 5.
    /// </summary>
    public static bool IsProfile5
    {
        get
        {
            return Singleton.debugProfile == DebugProfile.Profile5;
        }
    }
}
