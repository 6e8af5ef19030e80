using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Canvas which will show debug messages at runtime.
/// </summary>
public class KJDebugCanvas : MonoBehaviour
{
    /// <summary>
    /// Text field for the debug messages.
    /// </summary>
    public Text textField;

    /// <summary>
    /// Text field for the debug fps.
    /// </summary>
    public Text fpsTextField;

    /// <summary>
    /// UI background for debug.
    /// </summary>
    public Image backer;

    /// <summary>
    /// List of messages to show.
    /// </summary>
    private List<string> _TextList;

    /// <summary>
    /// List of messages to show.
    /// </summary>
	private List<string> TextList
	{
		get
		{
            if (_TextList == null)
            {
                _TextList = new List<string>();
            }
            return _TextList;
		}
	}
	
	/// <summary>
	/// Maximum number of messages kept in the list.
	/// </summary>
	private int maxSize = 30;
	
	/// <summary>
	/// Is it currently hidden.
	/// </summary>
	private bool isHidden = true;

    /// <summary>
    /// Interval before FPS is refreshed.
    /// </summary>
    public float updateInterval = 0.5F;

    /// <summary>
    /// Accumulation of current FPS; temporay before refresh.
    /// </summary>
    private float accum = 0f;

    /// <summary>
    /// Frame of current FPS; temporay before refresh.
    /// </summary>
    private int frames = 0;

    /// <summary>
    /// Countdown before FPS refresh.
    /// </summary>
    private float timeleft;

    /// <summary>
    /// Add a message to the list to be showed.
    /// </summary>
    /// <param name="value">Message to show</param>
	public void Add(string value)
	{
		TextList.Add (value);
		if(TextList.Count>maxSize)
		{
			TextList.RemoveAt(0);
		}
		if (!isHidden)
		{
			Display();
		}
	}

    /// <summary>
    /// Updates the debug canvas and displays the contents of the TextList, newest first.
    /// </summary>
	private void Display()
	{
		string fullMessage = string.Empty;
		for(int i=TextList.Count-1; i>-1; i--)
		{
			fullMessage += TextList[i];
			if (i != 0)
			{
				fullMessage += "\n";
			}
		}
		textField.text = fullMessage;
	}
	
	/// <summary>
	/// Displays only the badge instead of the message list.
	/// </summary>
	public void HideCanvas()
	{
        textField.text = "D";
		isHidden = true;
        backer.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 40);
        backer.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 40);
        backer.rectTransform.anchoredPosition = new Vector2(-290, 70);
    }

    /// <summary>
	/// Displays the message list.
	/// </summary>
	public void ShowCanvas()
	{
		Display ();
		isHidden = false;
        backer.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 620);
        backer.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 200);
        backer.rectTransform.anchoredPosition = new Vector2(0, -10);
    }
	
	/// <summary>
	/// Switches between showing and hiding the canvas.
	/// </summary>
	public void ToggleCanvas()
	{
		if (isHidden) 
		{
			ShowCanvas ();
		}
		else
		{
			HideCanvas();
		}
	}

    // ---------------------------------------------------------------------

    /// <summary>
    /// Unity event function for component. Initializes the variables.
    /// </summary>
    void Start()
    {
        timeleft = updateInterval;
    }

    /// <summary>
    /// Unity event function for component. Called every frame. Updates the FPS text on a certain interval.
    /// </summary>
    void Update()
    {
        timeleft -= Time.deltaTime;
        accum += Time.timeScale / Time.deltaTime;
        ++frames;

        // Interval ended - update GUI text and start new interval
        if (timeleft <= 0.0)
        {
            // display two fractional digits (f2 format)
            float fps = accum / frames;
            string format = string.Format("{0:F2} FPS", fps) + " / " + Application.targetFrameRate;
            fpsTextField.text = format;

            if (fps < 10)
            {
                fpsTextField.color = Color.red;
            }
            else if (fps < 30)
            {
                fpsTextField.color = Color.yellow;
            }
            else
            {
                fpsTextField.color = Color.green;
            }
            timeleft = updateInterval;
            accum = 0f;
            frames = 0;
        }
    }
}
