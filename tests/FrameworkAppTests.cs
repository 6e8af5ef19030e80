/*
 * Tests of app start-up and scene changes. FrameworkTest builds pool entries from registered
 * prefabs, then registers a scene "Pools" whose setup adds a KJAppStart with the given pools and a
 * debugMode value. It loads that scene and steps one frame before reading the transitioner from
 * the KJCore singleton. Count tallies pooled copies by name, and Probe counts how often a pooled
 * object is switched on and off. The app tests then drive frames with Engine.Step and Engine.Run
 * and check the frame rate, sleep timeout, debug canvas, fade states and pool sizes.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Base of the framework tests: a scene "Pools" (index 2) holding a KJAppStart, as the editor would set it.</summary>
public abstract class FrameworkTest : EngineTest
{
    /// <summary>
    /// One frame at 60 frames a second, about 0.0167 s; StartApp and most stepping loops advance by
    /// this much.
    /// </summary>
    protected const float Frame = 1f / 60;

    protected static KJPool.PoolEntry Entry(string name, int max, bool hardCap = false, int perFrame = 0)
    {
        var prefab = new GameObject(name);
        // Only a prefab named Probe carries a Probe component, which the pool tests fetch with
        // GetNew<Probe>; every other prefab is a bare GameObject.
        if (name == "Probe") prefab.AddComponent<Probe>();
        Engine.RegisterPrefab(prefab);
        return new KJPool.PoolEntry { modelPrefab = prefab, maxAmount = max, isHardCapped = hardCap, loadPerFrame = perFrame };
    }

    protected static KJTransitioner StartApp(bool debugMode, params KJPool.PoolEntry[] pools)
    {
        Scenes.Register();
        Engine.RegisterScene("Pools", () =>
        {
            var app = new GameObject("AppStart").AddComponent<KJAppStart>();
            // debugMode is a private instance field, so it is set by reflection inside the scene
            // setup, before the scene's first frame runs.
            typeof(KJAppStart).GetField("debugMode", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(app, debugMode);
            app.poolObjects = pools;
        });
        Application.LoadLevel("Pools");
        // This single frame runs the scene's start-up before the KJCore singleton is read on the
        // next line.
        Engine.Step(Frame);
        return KJSingleton<KJCore>.Singleton.Transitioner;
    }

    protected static int Count(string pooled)
    {
        // A pooled copy counts when its name is the prefab name, a space and a final digit, for
        // example "Coin 3"; the prefab itself, named just "Coin", does not start with "Coin " and
        // is left out.
        return Engine.Walk().Count(o => o.name.StartsWith(pooled + " ") && char.IsDigit(o.name.Last()));
    }

    /// <summary>A pooled component that counts its activations.</summary>
    public class Probe : KJObject
    {
        public int activations, deactivations;

        protected override void OnActivate() { activations++; }

        protected override void OnDeactivate() { deactivations++; }
    }
}

public class FrameworkAppTests : FrameworkTest
{
    [Fact]
    public void AppStartSetsUpCoreDebugCanvasTransitionerAndLoadsPools()
    {
        // These values are set to something else first, so the asserts show that start-up itself
        // set 60 and NeverSleep.
        Application.targetFrameRate = -1;
        Screen.sleepTimeout = 0;
        KJTransitioner transitioner = StartApp(true, Entry("Coin", 4, false, 2));
        Assert.Equal(60, Application.targetFrameRate);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.NotNull(GameObject.Find("Debug Canvas"));
        Assert.Equal("Transitioner", transitioner.name);
        Assert.Equal(KJTransitioner.FadeType.Out, transitioner.fadeState);
        // One second is enough for the 4 coins to load at 2 per frame, and by then the fade has
        // moved from Out to In.
        Engine.Run(1);
        Assert.Equal(4, Count("Coin"));
        Assert.Equal(KJTransitioner.FadeType.In, transitioner.fadeState);
    }

    [Fact]
    public void AppStartWithoutDebugModeMakesNoDebugCanvas()
    {
        // debugCanvas is static, so it is nulled here to start without a canvas left by an earlier
        // test.
        typeof(KJDebug).GetField("debugCanvas", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        StartApp(false);
        Assert.Null(GameObject.Find("Debug Canvas"));
        // The test passes only if adding a message with no canvas neither throws nor logs an
        // engine error, which Dispose checks.
        KJDebug.AddToDebugCanvas("unseen");
    }

    [Fact]
    public void FadeToSceneClearsPoolsDropsGameTimersAndSwitchesScene()
    {
        KJTransitioner transitioner = StartApp(false, Entry("Coin", 1));
        Engine.Run(1);
        GameObject coin = KJPool.GetNew("Coin");
        int game = 0, system = 0;
        // One game timer and one system timer, each due after one second; after the scene change
        // only the system timer still fires.
        KJTime.Add(() => game++, 1);
        KJTime.Add(KJTime.TimeSpaceType.System, () => system++, 1, 1);
        KJSingleton<KJCore>.Singleton.FadeToScene("EndGame");
        Engine.Step(Frame);
        Assert.Equal(KJTransitioner.FadeType.Transition, transitioner.fadeState);
        Assert.True(transitioner.gameObject.activeSelf);
        // Steps up to 120 frames (two seconds) until the scene has switched, so the test does not
        // depend on the exact fade length.
        for (int i = 0; i < 120 && Engine.SceneName != "EndGame"; i++) Engine.Step(Frame);
        Assert.Equal("EndGame", Engine.SceneName);
        // Compared with == rather than Assert.Null, because a destroyed object keeps its reference
        // and only the engine's equality counts it as null.
        Assert.True(coin == null);
        Engine.Run(2);
        Assert.Equal(0, game);
        Assert.Equal(1, system);
        Assert.Equal(KJTransitioner.FadeType.In, transitioner.fadeState);
        Assert.False(transitioner.gameObject.activeSelf);
    }

    [Fact]
    public void FadeToSceneByIndexWaitsForTheNewScenesLoaders()
    {
        // 120 coins at 1 per frame take 2 s at 60 frames a second. After the first 3 s all exist,
        // and reloading scene 2 makes the transitioner wait in Out while the new loader refills
        // the pool.
        KJTransitioner transitioner = StartApp(false, Entry("Coin", 120, false, 1));
        Engine.Run(3);
        KJSingleton<KJCore>.Singleton.FadeToScene(2);
        Engine.Run(1.5f);
        // After 1.5 s the refill is partway, between 1 and 119 coins; 2 s more completes all 120
        // and the fade turns to In.
        Assert.InRange(Count("Coin"), 1, 119);
        Assert.Equal(KJTransitioner.FadeType.Out, transitioner.fadeState);
        Engine.Run(2);
        Assert.Equal(120, Count("Coin"));
        Assert.Equal(KJTransitioner.FadeType.In, transitioner.fadeState);
    }

    [Fact]
    public void DebugCanvasShowsMessagesNewestFirstHidesAndToggles()
    {
        StartApp(true);
        var canvas = GameObject.Find("Debug Canvas").GetComponent<KJDebugCanvas>();
        KJDebug.AddToDebugCanvas("one");
        canvas.ShowCanvas();
        KJDebug.AddToDebugCanvas("two");
        // A message added while the canvas is shown appears at once, above the older one.
        Assert.Equal("two\none", canvas.textField.text);
        canvas.ToggleCanvas();
        Assert.Equal("D", canvas.textField.text);
        canvas.ToggleCanvas();
        Assert.Equal("two\none", canvas.textField.text);
        Engine.Run(0.6f);
        // After 0.6 s the FPS label reads a value out of the target 60 and is green at full speed.
        Assert.EndsWith("FPS / 60", canvas.fpsTextField.text);
        Assert.Equal(Color.green, canvas.fpsTextField.color);
    }

    [Fact]
    public void DebugCanvasKeepsTheNewestThirtyMessages()
    {
        StartApp(true);
        var canvas = GameObject.Find("Debug Canvas").GetComponent<KJDebugCanvas>();
        // 31 messages: the oldest, m1, is dropped, leaving m31 at the top down to m2 at the
        // bottom.
        for (int i = 1; i <= 31; i++) KJDebug.AddToDebugCanvas("m" + i);
        canvas.ShowCanvas();
        string[] lines = canvas.textField.text.Split('\n');
        Assert.Equal(30, lines.Length);
        Assert.Equal("m31", lines[0]);
        Assert.Equal("m2", lines[29]);
    }

    /// <summary>
    /// 0.2 s frames mean 5 FPS, which is expected to turn the label red; 0.05 s frames mean 20 FPS,
    /// which is expected to turn it the stub's yellow (1, 0.92, 0.016).
    /// </summary>
    [Theory]
    [InlineData(0.2f, 1, 0, 0)]
    [InlineData(0.05f, 1, 0.92f, 0.016f)]
    public void DebugCanvasColoursALowFps(float frameTime, float r, float g, float b)
    {
        StartApp(true);
        var canvas = GameObject.Find("Debug Canvas").GetComponent<KJDebugCanvas>();
        // Twelve frames cover 2.4 s or 0.6 s, at least the 0.6 s that the other FPS test waits
        // before reading the label.
        for (int i = 0; i < 12; i++) Engine.Step(frameTime);
        Assert.Equal(new Color(r, g, b), canvas.fpsTextField.color);
    }
}
