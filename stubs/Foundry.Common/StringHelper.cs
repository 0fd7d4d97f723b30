// Replacement for the maker's Foundry.Common library: string helpers.
using System;
using System.Linq;

namespace Foundry.Common
{
    public static class StringHelper
    {
        /// <summary>
        /// "1 page", "3 pages", "0 pages".
        /// </summary>
        public static string CombineAndPluralize(int count, string word)
        {
            return count + " " + word + (count == 1 ? string.Empty : "s");
        }

        public static string RemoveInvalidChars(string text, char[] invalidChars)
        {
            if (text == null)
            {
                return null;
            }

            return new string(text.Where(c => Array.IndexOf(invalidChars, c) < 0).ToArray());
        }
    }
}
