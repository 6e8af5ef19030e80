/*
 * Asks Unity to unload unreferenced assets every frame, from Update.
 */
using UnityEngine;

public class NMemory : MonoBehaviour {

    void Start () {
    }

    void Update()
    {
        Resources.UnloadUnusedAssets();

    }
}
