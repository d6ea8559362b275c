using System.Collections.Generic;
using System.Linq;

namespace ExtensionMethods
{
    public static class Extensions
    {
        /// <summary>
        /// Lower case, with spaces and separators taken out ("Level 2" gives "level2").
        /// </summary>
        public static string ToNoCase(this string text)
        {
            return new string(text.Where(char.IsLetterOrDigit).ToArray()).ToLowerInvariant();
        }

        /// <summary>
        /// Removes the item if the list holds it, and says whether it did.
        /// </summary>
        public static bool TryRemove<T>(this List<T> list, T item)
        {
            return list.Remove(item);
        }
    }
}
