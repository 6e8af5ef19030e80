/*
 * Tests of KJTime timers: delay and repeat count, timers without a count, removal by time space,
 * and changes made from inside a callback.
 */
using UnityEngine;
using Xunit;

public class FrameworkTimeTests : FrameworkTest
{
    int runs;

    [Fact]
    public void TimerRunsEveryDelayForItsCount()
    {
        // Delay 0.5 s with 3 runs: none by 0.4 s, one by 0.6 s, and no more than 3 however long
        // the engine runs.
        KJTime.Add(() => runs++, 0.5f, 3);
        Engine.Run(0.4f);
        Assert.Equal(0, runs);
        Engine.Run(0.2f);
        Assert.Equal(1, runs);
        Engine.Run(2);
        Assert.Equal(3, runs);
    }

    [Fact]
    public void TimerWithoutCountRunsEveryFrameUntilRemoved()
    {
        PELVODEX.VoidDelegate tick = () => runs++;
        // Delay 0 with count 0 runs once a frame until removed, so ten frames give 10.
        KJTime.Add(KJTime.TimeSpaceType.UI, tick, 0, 0);
        Engine.Run(10 * Frame);
        KJTime.Remove(tick);
        Engine.Run(1);
        Assert.Equal(10, runs);
    }

    [Fact]
    public void RemovingGameAndUITimersKeepsSystemTimers()
    {
        KJTime.Add(() => runs += 1, 0, 0);
        KJTime.Add(KJTime.TimeSpaceType.UI, () => runs += 10, 0, 0);
        KJTime.Add(KJTime.TimeSpaceType.System, () => runs += 100, 0, 0);
        KJTime.RemoveGameAndUITimers();
        Engine.Step(Frame);
        // Only the system timer is left, so one frame adds 100.
        Assert.Equal(100, runs);
    }

    [Fact]
    public void TimerCallbackCanRemoveAndAddTimersDuringThePass()
    {
        PELVODEX.VoidDelegate later = () => runs += 10;
        // The first timer removes later before it runs in this pass. The timer it adds fires only
        // on the next frame, giving 0 and then 100.
        KJTime.Add(() => { KJTime.Remove(later); KJTime.Add(() => runs += 100, 0); }, 0);
        KJTime.Add(later, 0);
        Engine.Step(Frame);
        Assert.Equal(0, runs);
        Engine.Step(Frame);
        Assert.Equal(100, runs);
    }
}
