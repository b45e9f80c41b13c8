/*
 * Checks the browser helpers against two local pages: URL filtering with wildcard patterns, and
 * the null results of FindElementsSafe. Each test runs through Ui.Run on the one thread that pumps
 * messages.
 */
using Microsoft.Web.WebView2.Core;
using Obsalin;
using System.Threading.Tasks;
using WebView2.DevTools.Dom;
using Xunit;

public class BrowserTests
{
    private static async Task<(BrowserControl, WebView2DevToolsContext)> Open()
    {
        var browser = new BrowserControl();
        await browser.WebView.EnsureCoreWebView2Async();
        return (browser, await browser.WebView.CoreWebView2.CreateDevToolsContextAsync());
    }

    [Fact]
    public void FilteredUrlGetsNoPageAndOthersLoad() => Ui.Run(async () =>
    {
        var (browser, driver) = await Open();
        // "*second*" matches second.html's URL, so that page gets an empty response and no h1.
        // first.html matches neither pattern.
        browser.InitFilterUrl(new[] { "*/nothing.html", "*second*" }, CoreWebView2WebResourceContext.All);

        await browser.NavigateAndWaitAsync(Ui.Url("second.html"), 5000);
        Assert.Null(await driver.FindElementsSafe("//h1", false));

        await browser.NavigateAndWaitAsync(Ui.Url("first.html"), 5000);
        Assert.NotNull(await driver.FindElementsSafe("//h1", false));
    });

    [Fact]
    public void FindElementsSafeGivesNullForAFailingOrEmptyXPath() => Ui.Run(async () =>
    {
        var (browser, driver) = await Open();
        await browser.NavigateAndWaitAsync(Ui.Url("first.html"), 5000);

        // "//h1[" is not valid XPath and "//h2" matches nothing, so each gives null.
        Assert.Null(await driver.FindElementsSafe("//h1[", false));
        Assert.Null(await driver.FindElementsSafe("//h2", false));
        Assert.Single(await driver.FindElementsSafe("//h1", false));
    });
}
