/*
 * Supplies random rolls, ranges and list picks either straight from Unity's global generator or
 * from a static pool of values that NextValue replays in order. SetListForSeed fills that pool
 * from a fixed seed, so seeded calls repeat for a given seed and pool size.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NDice
{

    public static float NextValue
    {
        get
        {
            // An empty pool is filled lazily with seed 99 and 100 values, so seeded calls work
            // without any setup.
            if (seedList.Count == 0)
            {
                SetListForSeed(99, 100);
            }

            // The index advances before the read, so after SetListForSeed the first value returned
            // is element 1, and element 0 comes only after wrapping.
            index++;
            if (index == seedList.Count)
            {
                index = 0;
            }
            return seedList[index];
        }
    }


    public static int index = 0;

    public static int seed = 0;

    public static List<float> seedList = new List<float>();

    public static void ResetUnitySeed()
    {
        // Mixes the current UTC minute, second and millisecond with a draw from the current
        // generator state.
        Random.seed = 10000 * System.DateTime.UtcNow.Minute + 100 * System.DateTime.UtcNow.Second + System.DateTime.UtcNow.Millisecond + Random.Range(0, 10000);

    }



    public static bool SeededRoll(float probability = 0.5f)
    {
        return (NextValue < probability) ? true : false;
    }

    public static bool SeededRoll(int probability = 50)
    {
        return (NextValue * 100.0f < probability) ? true : false;
    }

    public static bool Roll(float probability = 0.5f)
    {
        return (UnityEngine.Random.value < probability) ? true : false;
    }

    public static bool Roll(int probability = 50)
    {
        return (UnityEngine.Random.Range(0, 100) < probability) ? true : false;
    }

    public static void SetListForSeed(int _seed, int poolSize = 100)
    {
        seed = _seed;
        Random.seed = seed;

        index = 0;
        seedList.Clear();

        for (int i = 0; i < poolSize; i++)
        {
            seedList.Add(Random.value);

        }
        // Reseeding here stops later unseeded calls from following the fixed seed's sequence.
        ResetUnitySeed();
    }

    private static int Range(int startIndex, int endIndex, float randValue)
    {
        int randRange = endIndex - startIndex;

        // An empty or reversed range, such as 5 to 5, yields startIndex.
        if (randRange < 1) { return startIndex; } // avoid negative random numbers

        // Subtracting 0.001 keeps the result below endIndex even when randValue is 1; for example,
        // 0 to 10 with randValue 1 gives floor(9.999) = 9, so results run from startIndex to
        // endIndex - 1.
        int outNum = startIndex + (int)Mathf.Floor(randValue * (randRange - 0.001f));

        return outNum;
    }

    private static float Range(float startIndex, float endIndex, float randValue)
    {
        float randRange = endIndex - startIndex;

        float outNum = startIndex + randValue * (randRange - 0.001f);

        return outNum;
    }

    public static int RegularRange(int startIndex, int endIndex)
    {
        return Range(startIndex, endIndex, Random.value);
    }


    public static int SeededRange(int startIndex, int endIndex)
    {
        return Range(startIndex, endIndex, NextValue);
    }

    public static float SeededRange(float startIndex, float endIndex)
    {
        return Range(startIndex, endIndex, NextValue);
    }


    public static T TrueRandomMemberOf<T>(IList list, bool removeAfterCheck = false)
    {
        int nextIndex = TrueRandomIndexOf(list);
        T outT = (T)list[nextIndex];

        if (removeAfterCheck)
        {
            list.RemoveAt(nextIndex);
        }

        return outT;
    }

    public static int TrueRandomIndexOf(IList list)
    {

        if (list.Count == 1)
        {
            return 0;
        }

        int nextIndex = RegularRange(0, list.Count);

        return nextIndex;
    }

    public static T SeededRandomMemberOf<T>(IList list, bool removeAfterCheck = false)
    {
        int nextIndex = SeededRandomIndexOf(list);
        T outT = (T)list[nextIndex];

        if (removeAfterCheck)
        {
            list.RemoveAt(nextIndex);
        }

        return outT;
    }

    public static int SeededRandomIndexOf(IList list)
    {

        // This shortcut also skips consuming a pool value, so the seeded sequence advances only
        // for lists with more than one element.
        if (list.Count == 1)
        {
            return 0;
        }

        int nextIndex = SeededRange(0, list.Count);
        return nextIndex;
    }



}
