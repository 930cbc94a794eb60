// Stands in for the WebView2.DevTools.Dom package (WebView2DevToolsContext and the
// CoreWebView2.CreateDevToolsContextAsync extension), which the package registry here does not serve.
// It has no DevTools protocol connection: creating a context fails with NotSupportedException, which the
// callers' own catch takes.
using System;
using System.Threading.Tasks;
using Microsoft.Web.WebView2.Core;

namespace WebView2.DevTools.Dom
{
    /// <summary>A DevTools protocol session on a WebView2 page (not available in this stand-in).</summary>
    public sealed class WebView2DevToolsContext : IAsyncDisposable
    {
        private WebView2DevToolsContext()
        {
        }

        /// <summary>Replaces the page's document with the html.</summary>
        public Task SetContentAsync(string html)
        {
            return Task.FromException(new NotSupportedException("The WebView2 DevTools protocol is not available."));
        }

        /// <summary>The page's whole document as html.</summary>
        public Task<string> GetContentAsync()
        {
            return Task.FromException<string>(new NotSupportedException("The WebView2 DevTools protocol is not available."));
        }

        public ValueTask DisposeAsync()
        {
            return default;
        }
    }

    public static class WebView2DevToolsContextExtensions
    {
        /// <summary>Opens a DevTools protocol session on the page; fails here, as no session can be had.</summary>
        public static Task<WebView2DevToolsContext> CreateDevToolsContextAsync(this CoreWebView2 coreWebView2)
        {
            return Task.FromException<WebView2DevToolsContext>(new NotSupportedException("The WebView2 DevTools protocol is not available."));
        }
    }
}
