using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The framework's timers: callbacks run after a delay, a number of times, driven by one runner object.
/// </summary>
public class KJTime : MonoBehaviour
{
    /// <summary>
    /// What a timer belongs to: System timers outlive scene switches, Game and UI ones don't.
    /// </summary>
    public enum TimeSpaceType
    {
        System,
        Game,
        UI
    }

    /// <summary>
    /// One timer.
    /// </summary>
    private class Timer
    {
        public TimeSpaceType type;
        public PELVODEX.VoidDelegate callback;
        public float delay;
        public int count;
        public float elapsed;
        public bool isRemoved;
    }

    /// <summary>
    /// The component whose Update runs the timers.
    /// </summary>
    private static KJTime runner;

    /// <summary>
    /// The timers, in the order they were added.
    /// </summary>
    private static List<Timer> timers = new List<Timer>();

    /// <summary>
    /// Adds a Game timer calling callback every delay seconds, count times (0: until removed).
    /// </summary>
    public static void Add(PELVODEX.VoidDelegate callback, float delay, int count = 1)
    {
        Add(TimeSpaceType.Game, callback, delay, count);
    }

    /// <summary>
    /// Adds a timer calling callback every delay seconds (every frame when 0), count times (0: until removed).
    /// </summary>
    public static void Add(TimeSpaceType type, PELVODEX.VoidDelegate callback, float delay, int count)
    {
        if (runner == null)
        {
            GameObject runnerObject = new GameObject("KJTime");
            DontDestroyOnLoad(runnerObject);
            runner = runnerObject.AddComponent<KJTime>();
        }
        timers.Add(new Timer { type = type, callback = callback, delay = delay, count = count });
    }

    /// <summary>
    /// Removes every timer of the callback.
    /// </summary>
    public static void Remove(PELVODEX.VoidDelegate callback)
    {
        for (int i = timers.Count - 1; i >= 0; i--)
        {
            if (timers[i].callback == callback)
            {
                Drop(i);
            }
        }
    }

    /// <summary>
    /// Removes every timer.
    /// </summary>
    public static void RemoveAll()
    {
        for (int i = timers.Count - 1; i >= 0; i--)
        {
            Drop(i);
        }
    }

    /// <summary>
    /// Removes the Game and UI timers, keeping the System ones.
    /// </summary>
    public static void RemoveGameAndUITimers()
    {
        for (int i = timers.Count - 1; i >= 0; i--)
        {
            if (timers[i].type != TimeSpaceType.System)
            {
                Drop(i);
            }
        }
    }

    /// <summary>
    /// Marks the timer at index as removed (so a pass in progress skips it) and drops it.
    /// </summary>
    private static void Drop(int index)
    {
        timers[index].isRemoved = true;
        timers.RemoveAt(index);
    }

    /// <summary>
    /// Runs the timers due this frame.
    /// </summary>
    private void Update()
    {
        float deltaTime = Time.deltaTime;
        foreach (Timer timer in timers.ToArray())
        {
            if (timer.isRemoved)
            {
                continue;
            }
            timer.elapsed += deltaTime;
            if (timer.elapsed < timer.delay)
            {
                continue;
            }
            timer.elapsed = timer.delay > 0 ? timer.elapsed - timer.delay : 0;
            if (timer.count > 0 && --timer.count == 0)
            {
                Drop(timers.IndexOf(timer));
            }
            timer.callback();
        }
    }
}
