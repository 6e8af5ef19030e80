using System.Collections.Generic;

/// <summary>
/// Extension methods on lists (hands on to KJDice).
/// </summary>
public static class KJListExtensions
{
    /// <summary>
    /// Returns a random member of the list.
    /// </summary>
    public static T TrueRandomMemberOf<T>(this List<T> list)
    {
        return KJDice.TrueRandomMemberOf<T>(list);
    }
}
