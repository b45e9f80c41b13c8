/*
 * Keeps strings in one static map keyed as "toolId/name", for example "5/kept". IsiListKode stores
 * or overwrites a value, and the type argument is not part of the key. ProsesCode gives the value
 * back, or an empty string when the key is absent.
 */
using System.Collections.Generic;

namespace Obsalin
{
    public static class App
    {
        private static readonly Dictionary<string, string> codes = new Dictionary<string, string>();

        public static void IsiListKode(int toolId, int type, string name, string value)
        {
            codes[toolId + "/" + name] = value;
        }

        public static string ProsesCode(int toolId, string name)
        {
            return codes.TryGetValue(toolId + "/" + name, out var value) ? value : "";
        }
    }
}
