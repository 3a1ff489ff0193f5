/*
 * Maps string ids to English text. String returns the id itself when the id is unknown, and
 * otherwise formats the text with args and can upper-case it.
 */
using System.Collections.Generic;

public static class Localizer
{
    private static readonly Dictionary<string, string> strings = new Dictionary<string, string>
    {
        { "gr_1", "Unlocked!" },
        { "gr_77", "You got {0} coins!" },
        { "gr_79", "Kills" },
        { "gr_164", "Easy" },
        { "gr_165", "Medium" },
        { "gr_166", "Hard" },
        { "gr_167", "Pro" },
        { "gr_173", "Leave this Blitz match?" },
        { "gr_179", "Score" },
        { "gr_190", "You got {0} gems!" },
        { "gr_191", "You got {0} gems and {1} coins!" },
        { "gr_192", "Ads removed!" },
        { "gr_314", "Leave this match?" }
    };

    public static string String(string id, bool upper = false, params object[] args)
    {
        string text;
        if (!strings.TryGetValue(id, out text))
        {
            return id;
        }
        // String("gr_77", false, "20") gives "You got 20 coins!". Upper-casing comes after
        // formatting, so the arguments are upper-cased too.
        text = string.Format(text, args);
        return upper ? text.ToUpper() : text;
    }
}
