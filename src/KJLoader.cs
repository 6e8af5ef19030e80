/// <summary>
/// Manages the progress of loading of any given process. Only calls a custom function.
/// </summary>
public class KJLoader
{
    private PELVODEX.IntDelegate onIntExecute;
    private PELVODEX.VoidDelegate onVoidExecute;

    private float timePerLoad;
    private float executePerLoad;
    private int maxOrders;

    private int currentOrder;

    /// <summary>
    /// Progress of the load.
    /// </summary>
    public float Progress
    {
        get
        {
            return maxOrders > 0 ? currentOrder / (float)maxOrders : 1f;
        }
    }
    /// <summary>
    /// Sets up the load before it is started.
    /// </summary>
    public void Set(float timePerLoad = 0f, int executePerLoad = 1, int maxOrders = 10, PELVODEX.VoidDelegate onExecute = null)
    {
        this.timePerLoad = timePerLoad;
        this.executePerLoad = executePerLoad;
        this.maxOrders = maxOrders;
        onVoidExecute = onExecute;
        onIntExecute = null;
    }
    /// <summary>
    /// Sets up the load before it is started.
    /// </summary>
    public void Set(float timePerLoad = 0f, int executePerLoad = 1, int maxOrders = 10, PELVODEX.IntDelegate onExecute = null)
    {
        this.timePerLoad = timePerLoad;
        this.executePerLoad = executePerLoad;
        this.maxOrders = maxOrders;
        onIntExecute = onExecute;
        onVoidExecute = null;
    }
    /// <summary>
    /// Called when the loading has started.
    /// </summary>
    public void Start()
	{
		currentOrder = 0;
        if (maxOrders > 0)
        {
            KJTime.Add(KJTime.TimeSpaceType.System, Step, timePerLoad,0);
        }
    }
	
	/// <summary>
	/// Execute an order
	/// </summary>
	private void Step()
    {
        for (int i = 0; i < executePerLoad; i++)
        {
            if (onIntExecute != null)
            {
                onIntExecute(currentOrder);
            }
            else if(onVoidExecute != null)
            {
                onVoidExecute();
            }

            currentOrder++;

            if (currentOrder == maxOrders)
            {
                End();
                break;
            }
        }
	}
	
	/// <summary>
	/// Load has been completed
	/// </summary>
	private void End()
	{
        KJTime.Remove(Step);
    }
}
