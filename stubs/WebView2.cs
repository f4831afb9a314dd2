// Stand-in for the WebView2 WinForms control and the WebView2.DevTools.Dom members that Obsalin calls.
// WebView2 needs the Edge runtime, which no machine here has: this browser loads a page's HTML from http(s)
// and file URLs, shows its text, and answers CSS selectors through AngleSharp. It runs no script and
// evaluates no XPath: those calls throw NotSupportedException.
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using AngleSharp;
using AngleSharp.Dom;
using AngleSharp.Html.Dom;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : Panel
    {
        internal readonly TextBox Screen = new TextBox { Multiline = true, Dock = DockStyle.Fill, ReadOnly = true, ScrollBars = ScrollBars.Vertical };

        public WebView2() => Controls.Add(Screen);

        public CoreWebView2 CoreWebView2 { get; private set; }

        public Task EnsureCoreWebView2Async()
        {
            // In WebView2 the CoreWebView2 property stays null until the runtime finishes
            // starting. This stub creates it at once, returns a completed task and reuses it on
            // later calls.
            CoreWebView2 = CoreWebView2 ?? new CoreWebView2(this);
            return Task.CompletedTask;
        }
    }
}

namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2NavigationCompletedEventArgs : EventArgs
    {
        public CoreWebView2NavigationCompletedEventArgs(bool isSuccess) => IsSuccess = isSuccess;
        public bool IsSuccess { get; }
    }

    public class CoreWebView2
    {
        private readonly WinForms.WebView2 view;
        internal IDocument Document;

        internal CoreWebView2(WinForms.WebView2 view) => this.view = view;

        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;

        public async void Navigate(string uri)
        {
            string html;
            bool ok = true;
            try
            {
                using (var client = new WebClient { Encoding = Encoding.UTF8 })
                    html = await client.DownloadStringTaskAsync(uri);
            }
            catch (Exception ex)
            {
                html = WebUtility.HtmlEncode(ex.Message);
                ok = false;
            }
            Document = await BrowsingContext.New().OpenAsync(r => r.Content(html).Address(uri));
            view.Screen.Text = Document.Body?.TextContent.Trim();
            NavigationCompleted?.Invoke(this, new CoreWebView2NavigationCompletedEventArgs(ok));
        }
    }
}

namespace WebView2.DevTools.Dom
{
    public static class CoreWebView2Extensions
    {
        public static Task<WebView2DevToolsContext> CreateDevToolsContextAsync(this CoreWebView2 core) => Task.FromResult(new WebView2DevToolsContext(core));
    }

    public class WebView2DevToolsContext
    {
        private readonly CoreWebView2 core;

        internal WebView2DevToolsContext(CoreWebView2 core) => this.core = core;

        public Task<HtmlElement> QuerySelectorAsync(string selector)
        {
            var element = core.Document.QuerySelector(selector);
            return Task.FromResult(element == null ? null : new HtmlElement(element, core));
        }

        public Task<HtmlElement[]> QuerySelectorAllAsync(string selector) =>
            Task.FromResult(core.Document.QuerySelectorAll(selector).Select(e => new HtmlElement(e, core)).ToArray());

        public Task<HtmlElement[]> XPathAsync(string expression) => throw new NotSupportedException("The stand-in browser evaluates no XPath.");
    }

    public class HtmlElement
    {
        private readonly IElement element;
        private readonly CoreWebView2 core;

        internal HtmlElement(IElement element, CoreWebView2 core)
        {
            this.element = element;
            this.core = core;
        }

        public Task EvaluateFunctionAsync(string script, params object[] args) => throw new NotSupportedException("The stand-in browser runs no script.");

        public Task<T> EvaluateFunctionAsync<T>(string script, params object[] args) => throw new NotSupportedException("The stand-in browser runs no script.");

        public Task<string> GetAttributeAsync(string name) => Task.FromResult(element.GetAttribute(name));

        public Task<T> GetAttributeAsync<T>(string name) => Task.FromResult((T)Convert.ChangeType(element.GetAttribute(name), typeof(T)));

        /// <summary>
        /// Gives the trimmed DOM textContent. The browser's innerText follows rendering, so text of
        /// hidden elements is included here but not there.
        /// </summary>
        public Task<string> GetInnerTextAsync() => Task.FromResult(element.TextContent.Trim());

        /// <summary>Follows a link; a click on anything else would need script.</summary>
        public Task ClickAsync(object options)
        {
            if (!(element is IHtmlAnchorElement link)) throw new NotSupportedException("The stand-in browser runs no script: a click only follows a link.");
            core.Navigate(link.Href);
            return Task.CompletedTask;
        }
    }
}
