using System;
using System.Linq;

namespace Obsalin
{
    public static class StringHelper
    {
        /// <summary>
        /// Keeps only the digits. It gives "" when a prefix filter is set and the digits lack it.
        /// Otherwise it puts the digits into the format as {0}: "(02) 9876" with filter "02" and
        /// format "+61 {0}" gives "+61 029876".
        /// </summary>
        public static string FormatPhone(string phone, string format, string filterInitial)
        {
            var digits = new string(phone.Where(char.IsDigit).ToArray());
            if (!string.IsNullOrEmpty(filterInitial) && !digits.StartsWith(filterInitial)) return "";
            return string.IsNullOrEmpty(format) ? digits : string.Format(format, digits);
        }

        public static string ReplaceByEmpty(this string text, params string[] values)
        {
            foreach (var value in values) text = text.Replace(value, "");
            return text;
        }

        public static string[] Split(this string text, string separator, StringSplitOptions options)
        {
            // Splits on the whole separator string, not on each of its characters.
            return text.Split(new[] { separator }, options);
        }
    }
}
