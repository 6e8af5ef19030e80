/*
 * Tests of KJSequencer: delays, priority order, inserted commands, locking commands and Clear.
 * Each command writes its name to the log, and the tests check the order of the names.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class FrameworkSequencerTests : FrameworkTest
{
    /// <summary>
    /// xUnit builds a new test class for each test, so the log starts empty every time.
    /// </summary>
    readonly List<string> log = new List<string>();

    [Fact]
    public void SequencerRunsCommandsAfterTheirDelaysInPriorityOrder()
    {
        var sequencer = new KJSequencer("test");
        sequencer.Add(() => log.Add("a"), 0.1f);
        sequencer.Add(command => log.Add("b"), 0.1f);
        // Priority 0 puts urgent ahead of a and b, which were added first; after 0.15 s only
        // urgent has run, one 0.1 s delay.
        sequencer.Add(() => log.Add("urgent"), 0.1f, 0);
        Engine.Run(0.15f);
        Assert.Equal(new[] { "urgent" }, log);
        Engine.Run(0.3f);
        Assert.Equal(new[] { "urgent", "a", "b" }, log);
    }

    [Fact]
    public void InsertedCommandRunsNextEvenFromARunningCommand()
    {
        var sequencer = new KJSequencer("test");
        sequencer.Add(() => { log.Add("a"); sequencer.Insert(command => log.Add("inserted"), 0); }, 0.1f);
        sequencer.Add(() => log.Add("b"), 0.1f, 0);
        sequencer.Insert(command => log.Add("first"), 0.1f);
        Engine.Run(1);
        // Insert puts first at the front, ahead of b's priority 0 and of a; the command that a
        // inserts runs right after a.
        Assert.Equal(new[] { "first", "b", "a", "inserted" }, log);
    }

    [Fact]
    public void LockingCommandHoldsTheNextUntilItsUnlock()
    {
        var sequencer = new KJSequencer("test");
        KJSequenceCommand held = null;
        // The true argument locks the sequencer: next waits, even a second later, until
        // held.Unlock() is called.
        sequencer.Add(command => held = command, 0.1f, true);
        sequencer.Add(() => log.Add("next"), 0.1f);
        Engine.Run(1);
        Assert.NotNull(held);
        Assert.Empty(log);
        held.Unlock();
        Engine.Run(0.2f);
        Assert.Equal(new[] { "next" }, log);

        var waiting = new KJSequencer("waiting", false);
        waiting.Add(command => { log.Add("locked"); if (log.Count == 2) command.Unlock(); }, 0, true);
        waiting.Add(() => log.Add("after"), 0);
        // This sequencer was built with false and runs only through Resolve. The log already holds
        // next, so the first run makes the count 2 and unlocks, and after runs within the same
        // call.
        waiting.Resolve();
        Assert.Equal(new[] { "next", "locked", "after" }, log);
    }

    [Fact]
    public void ClearedSequencerDropsItsCommandsAndTakesNewOnes()
    {
        var sequencer = new KJSequencer("test");
        sequencer.Add(() => log.Add("dropped"), 0.1f);
        sequencer.Clear();
        sequencer.Add(() => log.Add("new"), 0.5f);
        // Only new runs, after its 0.5 s delay: nothing by 0.3 s, done by 0.8 s, and dropped never
        // runs.
        Engine.Run(0.3f);
        Assert.Empty(log);
        Engine.Run(0.5f);
        Assert.Equal(new[] { "new" }, log);
    }
}
