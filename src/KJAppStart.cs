/*
 * Bootstraps shared services when the first scene starts. Only on the first run does it initialize
 * the KJCore and KJDebug singletons, apply the inspector debug settings, and create the scene
 * transitioner from the assigned prefab or from a Resources asset named "KJTransitioner". Every
 * Start then rebuilds the object pool from poolObjects. Each loader that the pool returns is
 * handed to the transitioner and started. If any loader was started, the transitioner is put in
 * its out state unless it is already there.
 */
using UnityEngine;

public class KJAppStart : MonoBehaviour
{
    [SerializeField]
    private bool debugMode;
    [SerializeField]
    private KJDebug.DebugProfile debugProfile;
    [SerializeField]
    private KJTransitioner transitionerPrefab;
    [SerializeField]
    private Transform uiParticleParent;

    public KJPool.PoolEntry[] poolObjects;

    private void Start()
    {
        if (!KJSingleton<KJCore>.HasBeenInitialized)
        {
            KJSingleton<KJCore>.Initialize();
            KJDebug.IsActive = debugMode;
            // The profile is assigned before KJDebug is initialized.
            KJSingleton<KJDebug>.Singleton.debugProfile = debugProfile;
            KJSingleton<KJDebug>.Initialize();
            GameObject transitionerGameObject;
            if (transitionerPrefab != null)
            {
                transitionerGameObject = transitionerPrefab.gameObject;
            }
            else
            {
                transitionerGameObject = Resources.Load("KJTransitioner") as GameObject;
            }
            // The transitioner must be set before InitializePool, which registers loaders on it.
            KJSingleton<KJCore>.Singleton.Transitioner = Instantiate(transitionerGameObject).GetComponent<KJTransitioner>();
            IniScreenShot();
        }
        SetParticleParent();
        InitializePool();
    }

    private void IniScreenShot()
    {
    }

    private void InitializePool()
    {
        // Clears the pool first, so entries from an earlier scene do not carry over.
        KJSingleton<KJPool>.Singleton.Clear();
        int numberOfLoaders = 0;
        for (int i = 0; i < poolObjects.Length; i++)
        {
            KJPool.PoolEntry poolEntry = poolObjects[i];
            var loader = KJSingleton<KJPool>.Singleton.AddPoolList(poolEntry);
            if (loader != null)
            {
                KJSingleton<KJCore>.Singleton.Transitioner.AddLoader(loader);
                loader.Start();
                numberOfLoaders++;
            }
        }
        // Runs only when at least one loader started and the transitioner's fadeState is not
        // already Out.
        if (numberOfLoaders > 0 && KJSingleton<KJCore>.Singleton.Transitioner.fadeState != KJTransitioner.FadeType.Out)
        {
            KJSingleton<KJCore>.Singleton.Transitioner.SetToOut();
            KJSingleton<KJCore>.Singleton.Transitioner.OnSceneSwitched();
        }
    }

    private void SetParticleParent()
    {
        if (uiParticleParent != null)
        {
        }
    }
}
