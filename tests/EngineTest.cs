using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: prefs, singletons, scenes and timers are shared state, so each test starts from
/// empty prefs and a new engine, and fails when a script threw during the frames.
/// </summary>
public abstract class EngineTest : IDisposable
{
    protected EngineTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        KJTime.RemoveAll();
    }

    public void Dispose()
    {
        Assert.Empty(Engine.Errors);
    }
}
