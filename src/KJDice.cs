using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Dice roll and psuedo random controller.
/// </summary>
public class KJDice
{
    public static int index = 0, seed = 0;
    public static List<float> seedList = new List<float>();

    public static float NextValue
    {
        get
        {
            if (seedList.Count == 0)
            {
                SetListForSeed(99, 100);
            }
            index++;
            if (index == seedList.Count) index = 0;

            return seedList[index];
        }
    }


    /// <summary>
    /// Resets the unity random number generator seed to a new random value based on daytime.
    /// </summary>
    public static void ResetUnitySeed()
    {
        UnityEngine.Random.seed = 10000 * DateTime.UtcNow.Minute + 100 * DateTime.UtcNow.Second + DateTime.UtcNow.Millisecond + UnityEngine.Random.Range(0, 10000);
    }

    /// <summary>
    /// Determines whether a value is less than probability. Ex: if probability = 0.6f, then returns true if value is below 0.6f (60%).
    /// </summary>
    /// <param name="probability">float percent threshold</param>
    /// <returns></returns>
    public static bool SeededRoll(float probability = 0.5f)
    {
        return NextValue < probability ? true : false;
    }

    /// <summary>
    /// Determines whether an int is less than probability. Ex: if probability = 60, then returns true if value is below 60.
    /// </summary>
    /// <returns></returns>
    public static bool SeededRoll(int probability = 50)
    {
        return NextValue * 100 < probability ? true : false;
    }

    /// <summary>
    /// Determines whether a value is less than probability. Ex: if probability = 0.6f, then returns true if value is below 0.6f (60%).
    /// </summary>
    /// <param name="probability">float percent threshold</param>
    /// <returns></returns>
    public static bool Roll(float probability = 0.5f)
    {
        return UnityEngine.Random.value < probability ? true : false;
    }

    /// <summary>
    /// Determines whether an int is less than probability. Ex: if probability = 60, then returns true if value is below 60.
    /// </summary>
    /// <returns></returns>
    public static bool Roll(int probability = 50)
    {
        return UnityEngine.Random.Range(0, 100) < probability ? true : false;
    }

    /// <summary>
    /// Creates a new list of random values based on a seed. This list can then be referenced as a pseudo-random list, ideal for recreating events with a fixed outcome.
    /// </summary>
    /// <returns></returns>
    public static void SetListForSeed(int _seed, int poolSize = 100)
    {
        seed = _seed;
        UnityEngine.Random.seed = seed;
        index = 0;

        seedList.Clear();
        for (int i = 0; i < poolSize; i++)
        {
            seedList.Add(UnityEngine.Random.value);
        }
        ResetUnitySeed();
    }

    /// <summary>
    /// Calculates an int based on a random value between a start and an end index.
    /// </summary>
    /// <param name="startIndex">Lowest integer value</param>
    /// <param name="endIndex">Highest+1 integer value</param>
    /// <param name="randValue">Psuedo-random based float value</param>
    /// <returns></returns>
    private static int Range(int startIndex, int endIndex, float randValue)
    {
        int range = endIndex - startIndex;
        if (range < 1) return startIndex;
        int nValue = startIndex + (int)UnityEngine.Mathf.Floor(randValue * (range - 0.001f));
        return nValue;
    }

    /// <summary>
    /// Calculates an float based on a random value between a start and an end float.
    /// </summary>
    /// <param name="startIndex">Lowest float value</param>
    /// <param name="endIndex">Highest float value</param>
    /// <param name="randValue">Psuedo-random based float value</param>
    /// <returns></returns>
    private static float Range(float startIndex, float endIndex, float randValue)
    {
        float range = endIndex - startIndex;
        float nValue = startIndex + randValue * (range - 0.001f);
        return nValue;
    }

    /// <summary>
    /// Returns a random integer between start and end index.
    /// </summary>
    /// <param name="startIndex">Lowest integer value</param>
    /// <param name="endIndex">Highest+1 integer value</param>
    /// <returns></returns>
    public static int RegularRange(int startIndex, int endIndex)
    {
        return Range(startIndex, endIndex, UnityEngine.Random.value);
    }

    /// <summary>
    /// Returns a seeded random integer between start and end index.
    /// </summary>
    /// <param name="startIndex">Lowest integer value</param>
    /// <param name="endIndex">Highest+1 integer value</param>
    /// <returns></returns>
    public static int SeededRange(int startIndex, int endIndex)
    {
        return Range(startIndex, endIndex, NextValue);
    }

    /// <summary>
    /// Returns a seeded random float between start and end index.
    /// </summary>
    /// <param name="startIndex">Lowest float value</param>
    /// <param name="endIndex">Highest float value</param>
    /// <returns></returns>
    public static float SeededRange(float startIndex, float endIndex)
    {
        return Range(startIndex, endIndex, NextValue);
    }

    /// <summary>
    /// Returns a random member of the given type from a list.
    /// </summary>
    /// <typeparam name="T">List's object type.</typeparam>
    /// <param name="list">List of instances to grab a member from.</param>
    /// <returns></returns>
    public static T TrueRandomMemberOf<T>(IList list, bool removeAfterCheck = false)
    {
        int index = TrueRandomIndexOf(list);
        T member = (T)list[index];

        if (removeAfterCheck)
        {
            list.RemoveAt(index);
        }

        return member;
    }

    /// <summary>
    /// Returns a random index from a list.
    /// </summary>
    /// <param name="list">List to extract an index from</param>
    /// <returns></returns>
    public static int TrueRandomIndexOf(IList list)
    {
        if (list.Count == 1) return 0;
        int index = RegularRange(0, list.Count);
        return index;
    }
    
    /// <summary>
    /// Returns a random member of the given type from a list.
    /// </summary>
    /// <typeparam name="T">Member's Object type</typeparam>
    /// <param name="list">List of objects to get a member from</param>
    /// <returns></returns>
    public static T SeededRandomMemberOf<T>(IList list, bool removeAfterCheck = false)
    {
        int index = SeededRandomIndexOf(list);
        T member = (T)list[index];

        if (removeAfterCheck)
        {
            list.RemoveAt(index);
        }

        return member;
    }

    /// <summary>
    /// Returns a random index from a list.
    /// </summary>
    /// <param name="list">List to extract an index from</param>
    /// <returns></returns>
    public static int SeededRandomIndexOf(IList list)
    {
        if (list.Count == 1) return 0;
        int index = SeededRange(0, list.Count);
        return index;
    }
}
