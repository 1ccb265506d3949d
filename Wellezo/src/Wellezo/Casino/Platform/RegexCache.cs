/*
 * Static class that holds one shared dictionary mapping string keys to Regex objects.
 */
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace Wellezo.Casino.Platform
{
    public static class RegexCache
    {
        private static Dictionary<string, Regex> regexCache = new Dictionary<string, Regex>();
    }
}
