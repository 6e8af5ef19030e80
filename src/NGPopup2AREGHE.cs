/*
 * Shows or hides a popup by activating or deactivating its object.
 */
using UnityEngine;

public class NGPopup2AREGHE : MonoBehaviour
{
    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
