/*
 * Tests of the helper classes: seeded and unseeded dice, weighted picks, math helpers, the
 * progress and ranged properties, hex colours, the vertex gradient and the NWaiting, NWord and
 * NMemory components. Tests that use Random set Random.seed first, so the generator gives the same
 * numbers on every run. The statistical checks accept a band around the expected count.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FrameworkHelperTests : FrameworkTest
{
    [Fact]
    public void SeededDiceReplayTheirValuesForTheSameSeed()
    {
        // Both dice classes are reseeded with 7, and reseeding again must replay the same nine
        // pairs.
        KJDice.SetListForSeed(7);
        NDice.SetListForSeed(7);
        var first = Enumerable.Range(0, 9).Select(i => KJDice.SeededRange(0, 1000) + "/" + NDice.SeededRange(0, 1000)).ToList();
        KJDice.SetListForSeed(7);
        NDice.SetListForSeed(7);
        Assert.Equal(first, Enumerable.Range(0, 9).Select(i => KJDice.SeededRange(0, 1000) + "/" + NDice.SeededRange(0, 1000)));
        // Without this check, a sequence that repeats a single value would pass the replay check
        // trivially.
        Assert.True(first.Distinct().Count() > 1);
    }

    [Fact]
    public void DiceRollsAndRangesStayInBounds()
    {
        Random.seed = 3;
        // RegularRange(3, 6) leaves out 6, so 300 rolls must hit exactly 3, 4 and 5.
        int[] rolled = Enumerable.Range(0, 300).Select(i => KJDice.RegularRange(3, 6)).ToArray();
        Assert.Equal(new[] { 3, 4, 5 }, rolled.Distinct().OrderBy(n => n));
        // The 200 to 400 band around 300 hits in 1000 expects Roll(30) to come out true about 30
        // times in a hundred.
        Assert.InRange(Enumerable.Range(0, 1000).Count(i => NDice.Roll(30)), 200, 400);
        Assert.All(Enumerable.Range(0, 100).Select(i => NDice.SeededRange(3, 6)), n => Assert.InRange(n, 3, 5));
    }

    [Fact]
    public void RandomMemberTakenWithRemovalLeavesTheOthers()
    {
        var list = new List<string> { "a", "b", "c" };
        // The first two picks remove their members from the list; the third leaves the list as it
        // is, so its pick must still be in the list.
        var taken = new[] { NDice.TrueRandomMemberOf<string>(list, true), KJDice.SeededRandomMemberOf<string>(list, true), list.TrueRandomMemberOf() };
        Assert.Equal(new[] { "a", "b", "c" }, taken.Take(2).Concat(list).OrderBy(s => s));
        Assert.Contains(taken[2], list);
    }

    [Fact]
    public void WeightedIndexFollowsTheWeightsAndNeverPicksAZeroWeight()
    {
        Random.seed = 5;
        // Weights 3, 0, 1, 0 sum to 4, so index 0 should come out about 750 times in 1000 and
        // index 2 about 250; the zero-weight indices 1 and 3 must never appear.
        int[] picked = Enumerable.Range(0, 1000).Select(i => NRandomWeight.GetRandomWeightedIndex(new[] { 3, 0, 1, 0 })).ToArray();
        Assert.Equal(new[] { 0, 2 }, picked.Distinct().OrderBy(n => n));
        Assert.InRange(picked.Count(n => n == 0), 700, 800);
    }

    [Fact]
    public void MathCapsConvergesAndMeasuresAngles()
    {
        float value = 5;
        Assert.Equal(1, KJMath.Cap(ref value));
        for (int i = 0; i < 40; i++) KJMath.ConvergeToTarget(ref value, 10);
        Assert.Equal(10, value);
        Assert.Equal(KJMath.RIGHT_ANGLE, KJMath.DirectionFromPosition(new Vector2(1, 1), new Vector2(3, 1)), 4);
        // A negative angle is wrapped to the same direction in the positive range: -RIGHT_ANGLE
        // becomes three right angles.
        Assert.Equal(3 * KJMath.RIGHT_ANGLE, KJMath.TreatAngle(-KJMath.RIGHT_ANGLE), 4);
        // (15, 4) projects past the end of the segment from (0, 0) to (10, 0), so the closest
        // point is expected at the end, x = 10.
        Assert.Equal(10, KJMath.GetClosestPointToSegment2D(Vector2.zero, new Vector2(10, 0), new Vector2(15, 4)).x);
        GameObject p1 = new GameObject("p1"), p2 = new GameObject("p2");
        p2.transform.position = new Vector3(3, 4, 0);
        KJMath.SetX(p2.transform, 6);
        KJMath.AddY(p2.transform, 8);
        KJMath.SetZ(p1.transform, 5);
        KJMath.AddX(p1.transform, 1);
        // p2 ends at (6, 12, 0) and p1 at (1, 0, 5). The x and y gaps are 5 and 12, giving 13 and
        // its square 169, so both measures are expected to ignore the z gap of 5, which would make
        // the distance about 13.93.
        Assert.Equal(13, KJMath.LocalDistance(p1, p2), 4);
        Assert.Equal(169, KJMath.DistanceSquared2d(p1, p2), 4);
    }

    [Fact]
    public void ProgressPropertyCallsBackOnlyOnChange()
    {
        var property = new KJProgressPropertyF(10);
        var calls = new List<string>();
        property.onReachMin = () => calls.Add("min");
        property.onReachMax = () => calls.Add("max");
        property.onModify = value => calls.Add(value.ToString());
        // The traced calls: 15 clamps to 10, the starting value, so nothing is called. -3 clamps
        // to 0 and calls min then modify with 0. Setting 0 again is no change. 4 calls modify.
        // Later 20 clamps to 10 and calls max then modify with 10.
        property.Value = 15;
        property.Value = -3;
        property.Value = 0;
        property.Value = 4;
        Assert.Equal(new[] { "min", "0", "4" }, calls);
        property.Value = 20;
        Assert.Equal(new[] { "min", "0", "4", "max", "10" }, calls);
    }

    [Fact]
    public void RangedPropertyValueStaysInItsRange()
    {
        var property = new KJRangedProperty();
        property.SetValueBase(1, 5, 0, true);
        Assert.Equal(0, property.Min);
        Assert.Equal(6, property.Max);
        property.SetValueMinMax(4, 4);
        Assert.Equal(4, property.Value);
        property.SetValueMinMax(2, 3);
        // With the range at 2 to 3, a minimum of 9 above the maximum is held at 3, and the value
        // follows up to 3.
        property.Min = 9;
        Assert.Equal(3, property.Min);
        Assert.Equal(3, property.Value);
        property.SetValueBase(7);
        var copy = new KJRangedProperty();
        // The copy must carry the value 7 that SetValueBase set on the source.
        copy.CopyDataFrom(property);
        Assert.Equal(7, copy.Value);
    }

    [Fact]
    public void ColorConvertsToHexAndBack()
    {
        // A round trip: each hex pair must come back as the same byte after passing through a
        // colour channel, including 80 and 01.
        Assert.Equal("FF8001", KJColor.ColorToHex(KJColor.HexToColor("FF8001")));
    }

    [Fact]
    public void GradientColoursVerticesFromBottomToTop()
    {
        var gradient = new GameObject("Title").AddComponent<Gradient>();
        gradient.bottomColor = new Color32(0, 0, 0, 255);
        gradient.topColor = new Color32(200, 100, 0, 255);
        var mesh = new VertexHelper();
        // Vertices at y = 10, -10 and 0, in that order, so the top, bottom and middle are not
        // sorted by height.
        foreach (float y in new[] { 10f, -10f, 0f }) mesh.AddVert(new UIVertex { position = new Vector3(0, y) });
        gradient.ModifyMesh(mesh);
        var colours = new List<UIVertex>();
        mesh.GetUIVertexStream(colours);
        // Red is expected to be 200 at the top (y 10), 0 at the bottom (y -10) and half of 200 at
        // the middle vertex (y 0).
        Assert.Equal(new byte[] { 200, 0, 100 }, colours.Select(v => v.color.r));
    }

    [Fact]
    public void WaitingOverlayHidesItselfAfterTenSeconds()
    {
        Scenes.Register();
        NWaiting.Instance.ShowWaiting();
        GameObject overlay = NWaiting.Instance.waiting;
        Engine.Run(5);
        // The second call, 5 s in, restarts the ten-second hide: the overlay is still on 9.9 s
        // after it and off by 10.1 s.
        NWaiting.Instance.ShowWaiting();
        Engine.Run(4.9f);
        Assert.True(overlay.activeSelf);
        Engine.Run(0.2f);
        Assert.False(overlay.activeSelf);
    }

    [Fact]
    public void WordKeepsOneInstanceAndGivesARandomWord()
    {
        var first = new GameObject("Words").AddComponent<NWord>();
        first.word = new List<string> { "ไก่", "ปลา" };
        var second = new GameObject("Words").AddComponent<NWord>();
        // After one frame the first NWord is kept as Instance and the second is destroyed, hence
        // the == null check.
        Engine.Step(Frame);
        Assert.Same(first, NWord.Instance);
        Assert.True(second == null);
        Assert.Contains(NWord.Instance.GetWord(), first.word);
    }

    [Fact]
    public void MemoryUnloadsUnusedAssetsEveryFrame()
    {
        TextAsset answers = Resources.Load<TextAsset>("answers");
        Assert.Same(answers, Resources.Load<TextAsset>("answers"));
        new GameObject("Memory").AddComponent<NMemory>();
        Engine.Step(Frame);
        // Until now the same path gave the same cached object; after NMemory's frame unloads
        // unused assets, the next load gives a new object.
        Assert.NotSame(answers, Resources.Load<TextAsset>("answers"));
    }
}
