// Stand-in for the suite's string tables (commonDotNet): English text for the keys OnlineImageSearch
// asks for.
using System.Collections.Generic;

namespace OfficeSuite.Localization
{
    /// <summary>
    /// Turns a resource key into display text.
    /// </summary>
    public static class LocalizersRegistry
    {
        static readonly Dictionary<string, string> strings = new Dictionary<string, string>()
        {
            { "OnlineImageSearch_ONE_DAY", "Past 24 hours" },
            { "OnlineImageSearch_ONE_WEEK", "Past week" },
            { "OnlineImageSearch_ONE_MONTH", "Past month" },
            { "OnlineImageSearch_ONE_YEAR", "Past year" },
            { "OnlineImageSearch_Rights", "Any licence" },
            { "OnlineImageSearch_SHARE_MODIFY_RIGHTS", "Free to share and modify" },
            { "OnlineImageSearch_SHARE_RIGHTS", "Free to share" },
            { "OnlineImageSearch_SHARE_MODIFY_NONCOMMERCIAL_RIGHTS", "Free to share and modify, non-commercially" },
            { "OnlineImageSearch_SHARE_NONCOMMERCIAL_RIGHTS", "Free to share, non-commercially" },
        };

        /// <summary>
        /// A key with no text is given back unchanged.
        /// </summary>
        public static string Localize(string key)
        {
            return strings.TryGetValue(key, out var text) ? text : key;
        }
    }
}
