/*
 * Tests of KJPool: handing out and taking back pooled objects, hard and soft caps, and loaders
 * that fill a pool over frames. The first two tests start the app with pool entries. The loader
 * test adds pool lists straight to the KJPool singleton and starts each loader by hand.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class FrameworkPoolTests : FrameworkTest
{
    [Fact]
    public void PoolHandsOutFreeObjectsAndTakesThemBack()
    {
        StartApp(false, Entry("Probe", 2), Entry("Coin", 1));
        Probe probe = KJPool.GetNew<Probe>();
        GameObject coin = KJPool.GetNew("Coin");
        Assert.True(probe.gameObject.activeSelf);
        KJSingleton<KJPool>.Singleton.Deactivate<Probe>();
        Assert.False(probe.gameObject.activeSelf);
        Assert.True(coin.activeSelf);
        KJSingleton<KJPool>.Singleton.DeactivateAll();
        Assert.False(coin.activeSelf);
        // A deactivated coin is free again, so the one-coin pool hands back the same object.
        Assert.Same(coin, KJPool.GetNew("Coin"));
        KJSingleton<KJPool>.Singleton.Clear();
        Assert.True(coin == null);
        Assert.Null(KJPool.GetNew("Coin"));
    }

    [Fact]
    public void HardCappedPoolRecyclesItsOldestObjectAndSoftCappedPoolGrows()
    {
        StartApp(false, Entry("Probe", 2, true), Entry("Coin", 2));
        Probe oldest = KJPool.GetNew<Probe>();
        KJPool.GetNew<Probe>();
        // With a hard cap of 2, a third request reuses the oldest Probe, which is switched off
        // once and switched on a second time.
        Assert.Same(oldest, KJPool.GetNew<Probe>());
        Assert.Equal(1, oldest.deactivations);
        Assert.Equal(2, oldest.activations);
        var coins = new HashSet<GameObject>();
        // The soft-capped coin pool of 2 grows to 4 distinct objects instead of reusing any.
        for (int i = 0; i < 4; i++) coins.Add(KJPool.GetNew("Coin"));
        Assert.Equal(2, Count("Probe"));
        Assert.Equal(4, Count("Coin"));
        Assert.Equal(4, coins.Count);
    }

    [Fact]
    public void PoolLoaderCreatesItsObjectsOverFrames()
    {
        KJLoader loader = KJSingleton<KJPool>.Singleton.AddPoolList(Entry("Coin", 5, false, 2));
        loader.Start();
        KJLoader empty = KJSingleton<KJPool>.Singleton.AddPoolList(Entry("Probe", 0, false, 1));
        empty.Start();
        Assert.Equal(0, loader.Progress);
        Engine.Step(Frame);
        Assert.Equal(2, Count("Coin"));
        // 5 coins at 2 per frame: after one frame 2 of 5 exist, progress 0.4. A pool of size 0
        // creates nothing and reports 1 as done.
        Assert.Equal(0.4f, loader.Progress);
        Engine.Run(1);
        Assert.Equal(5, Count("Coin"));
        Assert.Equal(1, loader.Progress);
        Assert.Equal(0, Count("Probe"));
        Assert.Equal(1, empty.Progress);
    }
}
