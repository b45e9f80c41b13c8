/*
 * Hosts a WebView2 that fills the control and adds two helpers on its CoreWebView2: blocking
 * requests that match URL patterns, and navigating with a time limit. Both helpers read
 * WebView.CoreWebView2, so EnsureCoreWebView2Async must have run first.
 */
using Microsoft.Web.WebView2.Core;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Obsalin
{
    public class BrowserControl : UserControl
    {
        public Microsoft.Web.WebView2.WinForms.WebView2 WebView { get; } = new Microsoft.Web.WebView2.WinForms.WebView2 { Dock = DockStyle.Fill };

        public BrowserControl()
        {
            Controls.Add(WebView);
        }

        public void InitFilterUrl(string[] urls, CoreWebView2WebResourceContext context)
        {
            foreach (var url in urls) WebView.CoreWebView2.AddWebResourceRequestedFilter(url, context);
            // Every request that passes a filter gets an empty 403 response, so that page never
            // loads. Each call adds one more handler.
            WebView.CoreWebView2.WebResourceRequested += (sender, e) =>
                e.Response = WebView.CoreWebView2.Environment.CreateWebResourceResponse(null, 403, "Forbidden", "");
        }

        public async Task NavigateAndWaitAsync(string url, int timeoutMs)
        {
            var completed = new TaskCompletionSource<bool>();
            EventHandler<CoreWebView2NavigationCompletedEventArgs> handler = (sender, e) => completed.TrySetResult(true);
            WebView.CoreWebView2.NavigationCompleted += handler;
            WebView.CoreWebView2.Navigate(url);
            // Returns at whichever comes first, the end of the navigation or the timeout. A
            // timeout neither throws nor stops the navigation.
            await Task.WhenAny(completed.Task, Task.Delay(timeoutMs));
            WebView.CoreWebView2.NavigationCompleted -= handler;
        }
    }
}
