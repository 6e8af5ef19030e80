using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Component which will display UI pixels in the editor, through the Gizmo system. Must be attatched at Scaler canvases' children.
/// </summary>
public class KJUIGizmo : MonoBehaviour
{
    /// <summary>
    /// Canvas instance of this interface.
    /// </summary>
    [SerializeField]
	protected Canvas canvas;

    /// <summary>
    /// Color of the frame pixel display.
    /// </summary>
    [SerializeField]
    private Color frameColor = new Color(0.0f, 1.0f, 0.2f, 1.0f);
	
	/// <summary>
	/// Canvas scale.
	/// </summary>
	protected float ratio = 1f;
	
	//---------------------------------------------------------------------
    // PROTECTED INTERFACE
    //---------------------------------------------------------------------

    /// <summary>
    /// Switch color and find ratio.
    /// </summary>
    protected void OnPreDrawGizmo()
	{
		Gizmos.color = frameColor;
        FindRatio();
	}

    /// <summary>
    /// Find the canvas instance and read its scale factor.
    /// </summary>
    protected void FindRatio()
    {
        if (canvas == null)
        {
            canvas = FindObjectOfType<Canvas>();
        }
        ratio = canvas.scaleFactor;
    }

    /// <summary>
    /// Draws a rectagle outline using the Gizmo system.
    /// </summary>
    protected void DrawRect(Vector3 center, float width, float height)
	{
        float halfWidth = width * .5f;
        float halfHeight = height * .5f;

        Vector3 a = center + new Vector3(-halfWidth, -halfHeight);
        Vector3 b = center + new Vector3(halfWidth, -halfHeight);
        Vector3 c = center + new Vector3(-halfWidth, halfHeight);
        Vector3 d = center + new Vector3(halfWidth, halfHeight);

        // Draw horizontal lines
        Gizmos.DrawLine(a, b);
        Gizmos.DrawLine(c, d);

        // Draw vertical lines
        Gizmos.DrawLine(a, c);
        Gizmos.DrawLine(b, d);
    }
}
