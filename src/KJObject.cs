using UnityEngine;

/// <summary>
/// Base of the pooled components: gets called when its pool object is activated or deactivated.
/// </summary>
public class KJObject : MonoBehaviour
{
    /// <summary>
    /// Hands OnActivate and OnDeactivate to the KJPoolObject on the same object.
    /// </summary>
    public void InitializeDelegates()
    {
        GetComponent<KJPoolObject>().AddDelegates(OnActivate, OnDeactivate);
    }

    /// <summary>
    /// Called when the object is taken from the pool.
    /// </summary>
    protected virtual void OnActivate()
    {
    }

    /// <summary>
    /// Called when the object goes back to the pool.
    /// </summary>
    protected virtual void OnDeactivate()
    {
    }
}
