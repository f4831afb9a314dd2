using System;
using System.Threading.Tasks;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public static class WebView2Helper
    {
        /// <summary>The first element that the CSS selector matches; null where none does, or, with ignoreError, where the query is refused.</summary>
        public static async Task<HtmlElement> FindElementSafe(this WebView2DevToolsContext driver, string selector, bool ignoreError)
        {
            try
            {
                return await driver.QuerySelectorAsync(selector);
            }
            catch (Exception) when (ignoreError)
            {
                return null;
            }
        }

        /// <summary>The elements that the CSS selector matches; empty where none does, or, with ignoreError, where the query is refused.</summary>
        public static async Task<HtmlElement[]> FindElementsSafe(WebView2DevToolsContext driver, string selector, bool ignoreError)
        {
            try
            {
                return await driver.QuerySelectorAllAsync(selector);
            }
            catch (Exception) when (ignoreError)
            {
                return new HtmlElement[0];
            }
        }
    }
}
