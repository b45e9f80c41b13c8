// Stand-in for the WebView2 renderer (Microsoft.Web.WebView2), which needs a runtime that only Windows has.
// It renders nothing and runs no script: Navigate loads the page over file: or http: and keeps its HTML.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : Control
    {
        public Core.CoreWebView2 CoreWebView2 { get; private set; }

        public Task EnsureCoreWebView2Async()
        {
            CoreWebView2 = CoreWebView2 ?? new Core.CoreWebView2();
            return Task.CompletedTask;
        }
    }
}

namespace Microsoft.Web.WebView2.Core
{
    public enum CoreWebView2WebResourceContext { All }

    public class CoreWebView2NavigationCompletedEventArgs : EventArgs { }

    public class CoreWebView2WebResourceRequestedEventArgs : EventArgs
    {
        public CoreWebView2WebResourceResponse Response { get; set; }
    }

    public class CoreWebView2WebResourceResponse
    {
        public Stream Content { get; set; }
    }

    public class CoreWebView2Environment
    {
        /// <summary>
        /// This stub drops the status code, reason phrase and headers and keeps only the content,
        /// while WebView2 answers the request with all of them.
        /// </summary>
        public CoreWebView2WebResourceResponse CreateWebResourceResponse(Stream content, int statusCode, string reasonPhrase, string headers)
            => new CoreWebView2WebResourceResponse { Content = content };
    }

    public class CoreWebView2
    {
        private readonly List<Regex> filters = new List<Regex>();

        public CoreWebView2Environment Environment { get; } = new CoreWebView2Environment();
        public string Source { get; private set; }
        internal string Html { get; private set; } = "";

        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;
        public event EventHandler<CoreWebView2WebResourceRequestedEventArgs> WebResourceRequested;

        /// <summary>
        /// This stub ignores the context, while WebView2 also matches it against the kind of each
        /// request.
        /// </summary>
        public void AddWebResourceRequestedFilter(string uri, CoreWebView2WebResourceContext context)
        {
            filters.Add(new Regex("^" + Regex.Escape(uri).Replace(@"\*", ".*") + "$", RegexOptions.IgnoreCase));
        }

        public async void Navigate(string uri)
        {
            Source = uri;
            Html = "";
            var request = new CoreWebView2WebResourceRequestedEventArgs();
            if (filters.Any(f => f.IsMatch(uri))) WebResourceRequested?.Invoke(this, request);
            try
            {
                var response = request.Response;
                if (response == null) Html = await new WebClient { Encoding = Encoding.UTF8 }.DownloadStringTaskAsync(uri);
                else if (response.Content != null) Html = new StreamReader(response.Content).ReadToEnd();
            }
            catch (WebException) { }
            NavigationCompleted?.Invoke(this, new CoreWebView2NavigationCompletedEventArgs());
        }
    }
}

namespace Microsoft.Web.WebView2.Core.DevToolsProtocolExtension.DOM { }
