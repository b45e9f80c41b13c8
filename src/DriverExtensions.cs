/*
 * Wraps XPath lookups on the DevTools context, so that a failing or empty search gives null
 * instead of an exception or an empty array.
 */
using System.Linq;
using System.Threading.Tasks;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public static class DriverExtensions
    {
        // The matching elements, or null when none matches or the XPath fails.
        public static async Task<Element[]> FindElementsSafe(this WebView2DevToolsContext driver, string xpath, bool wait)
        {
            try
            {
                // When waiting, a wait that times out throws, and the catch turns that into null
                // as well.
                if (wait) await driver.WaitForXPathAsync(xpath, new WaitForSelectorOptions());
                var elements = await driver.XPathAsync(xpath);
                return elements.Length > 0 ? elements : null;
            }
            catch
            {
                return null;
            }
        }

        public static async Task<Element> FindElementSafe(this WebView2DevToolsContext driver, string xpath, bool wait)
        {
            // Null passes through, so this gives the first match or null.
            return (await driver.FindElementsSafe(xpath, wait))?.First();
        }
    }
}
