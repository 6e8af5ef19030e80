/*
 * Helpers for the letter game: reading a text asset into trimmed, non-empty lines, shuffling a
 * list in place, and checking or randomly picking Thai marks from fixed sets. Every random draw
 * uses the single shared rng.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class NFile
{
    public static System.Random rng = new System.Random();

    // Thai marks written above their consonant: vowels, tone marks, thanthakhat, nikhahit.
    const string ThaiTop = "\u0E31\u0E34\u0E35\u0E36\u0E37\u0E47\u0E48\u0E49\u0E4A\u0E4B\u0E4C\u0E4D";
    // Thai marks written below their consonant.
    const string ThaiDown = "\u0E38\u0E39\u0E3A";
    // Vowel marks put on decoy tiles.
    const string ThaiVowels = "\u0E31\u0E34\u0E35\u0E36\u0E37\u0E38\u0E39";

    public static List<string> TextAssetToList(TextAsset asset)
    {
        List<string> lines = new List<string>();
        // Trim removes the '\r' left at the end of CRLF lines, and blank lines are dropped.
        foreach (string line in asset.text.Split('\n'))
        {
            string trimmed = line.Trim();
            if (trimmed.Length > 0)
            {
                lines.Add(trimmed);
            }
        }
        return lines;
    }

    public static void Shuffle<T>(List<T> list)
    {
        for (int i = list.Count - 1; i > 0; i--)
        {
            // j ranges over 0..i inclusive, so every order of the list is equally likely.
            int j = rng.Next(i + 1);
            T temp = list[i];
            list[i] = list[j];
            list[j] = temp;
        }
    }

    public static bool CheckVowelThaiTop(string s)
    {
        // Only a one-character string can match; a longer string gives false even if it contains a
        // top mark.
        return s.Length == 1 && ThaiTop.IndexOf(s[0]) >= 0;
    }

    public static bool CheckVowelThaiDown(string s)
    {
        return s.Length == 1 && ThaiDown.IndexOf(s[0]) >= 0;
    }

    public static string RandomStringThai(int length, string chars)
    {
        StringBuilder builder = new StringBuilder(length);
        for (int i = 0; i < length; i++)
        {
            // A length of 0 gives an empty string.
            builder.Append(chars[rng.Next(chars.Length)]);
        }
        return builder.ToString();
    }

    public static string GetVowelThai()
    {
        return ThaiVowels[rng.Next(ThaiVowels.Length)].ToString();
    }
}
