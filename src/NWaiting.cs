/*
 * Keeps one lazily created, scene-persistent object that shows a "Waiting" prefab from Resources
 * as a screen-space canvas overlay. The overlay hides when HideWaiting is called or after ten
 * seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class NWaiting : MonoBehaviour
{
	static GameObject parentObject;
	static NWaiting _Singleton;

	public GameObject waiting;

	public static NWaiting Instance
	{
		get
		{
			// Unity's overloaded check also treats a destroyed component as missing, so it gets
			// recreated.
			if (!_Singleton)
			{
				parentObject = new GameObject ("NWaiting");
				DontDestroyOnLoad (parentObject);
				_Singleton = parentObject.AddComponent<NWaiting> ();
			}

			return _Singleton;
		}
	}

	public void DeployWaiting()
	{
		// Built once and then reused by every later show.
		if (waiting == null)
		{
			waiting = (GameObject)Instantiate(Resources.Load("Waiting"));
			waiting.transform.localScale = new Vector3(1,1,1);

			Canvas canvas = waiting.AddComponent<Canvas>();
			canvas.renderMode = RenderMode.ScreenSpaceCamera;

			waiting.AddComponent<GraphicRaycaster>();

			// Zero offsets stretch the rect to fill its anchors.
			waiting.GetComponent<RectTransform>().offsetMax = new Vector2(0,0);
			waiting.GetComponent<RectTransform>().offsetMin = new Vector2(0,0);
		}
	}
	
	public void HideWaiting()
	{
		waiting.SetActive(false);
		// Clears any pending timer so the next show starts a fresh ten seconds.
		CancelInvoke("HideWaiting");
	}
	
	public void ShowWaiting()
	{
		DeployWaiting();
		waiting.SetActive(true);
		// Repeated shows don't extend the timer, so the overlay hides ten seconds after the first
		// show.
		if (IsInvoking("HideWaiting") == false)
		{
			Invoke("HideWaiting", 10);
		}
	}
}
