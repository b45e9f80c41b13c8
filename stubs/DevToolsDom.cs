// Stand-in for WebView2.DevTools.Dom (not served here): XPath over the page that the WebView2 stand-in keeps,
// read with HtmlAgilityPack; an element's function runs in Jint with the element as `this` and as first argument.
// It runs none of the page's own scripts.
using HtmlAgilityPack;
using Jint;
using Jint.Native;
using Microsoft.Web.WebView2.Core;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace WebView2.DevTools.Dom
{
    public static class CoreWebView2DevToolsExtensions
    {
        public static Task<WebView2DevToolsContext> CreateDevToolsContextAsync(this CoreWebView2 coreWebView2)
            => Task.FromResult(new WebView2DevToolsContext(coreWebView2));
    }

    public class WaitForSelectorOptions
    {
        // Nothing is rendered, so every element counts as visible.
        public bool Visible { get; set; }
    }

    public class WebView2DevToolsContext
    {
        private readonly CoreWebView2 coreWebView2;

        internal WebView2DevToolsContext(CoreWebView2 coreWebView2) => this.coreWebView2 = coreWebView2;

        public Task<Element[]> XPathAsync(string xpath)
        {
            var document = new HtmlDocument();
            document.LoadHtml(coreWebView2.Html);
            return Task.FromResult(Element.Select(document.DocumentNode, xpath));
        }

        public async Task<Element> WaitForXPathAsync(string xpath, WaitForSelectorOptions options)
        {
            for (var waited = 0; waited < 30000; waited += 100)
            {
                var found = await XPathAsync(xpath);
                if (found.Length > 0) return found[0];
                await Task.Delay(100);
            }
            throw new TimeoutException("Waiting for XPath " + xpath + " failed: timeout 30000 ms exceeded.");
        }
    }

    public class Element
    {
        private readonly HtmlNode node;

        private Element(HtmlNode node) => this.node = node;

        internal static Element[] Select(HtmlNode node, string xpath)
            => (node.SelectNodes(xpath) ?? Enumerable.Empty<HtmlNode>()).Select(n => new Element(n)).ToArray();

        public Task<Element[]> XPathAsync(string xpath) => Task.FromResult(Select(node, xpath));

        public Task<T> EvaluateFunctionAsync<T>(string script, params object[] args)
            => Task.FromResult((T)Convert.ChangeType(Evaluate(script, args).ToObject(), typeof(T)));

        public Task EvaluateFunctionAsync(string script, params object[] args)
        {
            Evaluate(script, args);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Does nothing in this stub, while the library scrolls the element into view.
        /// </summary>
        public Task ScrollIntoViewIfNeededAsync(object rect) => Task.CompletedTask;

        private JsValue Evaluate(string script, object[] args)
        {
            var engine = new Engine();
            var function = engine.Evaluate("(" + script + ")");
            var values = args.Select(a => a is Element element ? element.ToJs(engine) : JsValue.FromObject(engine, a)).ToArray();
            return engine.Invoke(function, ToJs(engine), values);
        }

        /// <summary>
        /// Scripts see only innerText in this stub, unlike the library, whose functions get the
        /// full page element.
        /// </summary>
        private JsValue ToJs(Engine engine)
        {
            var value = new JsObject(engine);
            value.Set("innerText", HtmlEntity.DeEntitize(node.InnerText).Trim());
            return value;
        }
    }
}
