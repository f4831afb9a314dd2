using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Obsalin.AxUI
{
    /// <summary>The tool windows' browser: a WebView2 that can navigate and wait for the page.</summary>
    public class AxBrowser : UserControl
    {
        public AxBrowser() => Controls.Add(WebView);

        public Microsoft.Web.WebView2.WinForms.WebView2 WebView { get; } = new Microsoft.Web.WebView2.WinForms.WebView2 { Dock = DockStyle.Fill };

        /// <summary>Opens the url and waits until its navigation has ended, or timeoutMs has passed.</summary>
        public async Task NavigateAndWaitAsync(string url, int timeoutMs)
        {
            var ended = new TaskCompletionSource<bool>();
            void OnCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e) => ended.TrySetResult(e.IsSuccess);
            WebView.CoreWebView2.NavigationCompleted += OnCompleted;
            WebView.CoreWebView2.Navigate(url);
            await Task.WhenAny(ended.Task, Task.Delay(timeoutMs));
            WebView.CoreWebView2.NavigationCompleted -= OnCompleted;
        }
    }
}
