/*
 * Declares an enumeration of browser source values and the delegate signatures nested in
 * WebBrowserHost for mouse positions, script results, WebView2 controllers, download starts,
 * browser events and URIs.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using Microsoft.Web.WebView2.Core;

namespace hIql {
    public partial class WebBrowserHost : IDisposable {
        /// <summary>
        /// Members take implicit values from zero in declaration order, so Global is 0 and
        /// inserting a member renumbers every later one.
        /// </summary>
        public enum WebBrowserSource { Global, All_Settings_OurApps, All_Settings_Troubleshooting, CalroRel_Dropbox, CalroRel_Flickr, CalroRel_Reddit, CalroRel_SmugMug, CalroRel_Unsplash, CalroRel_WallpaperFusion, CalroRel_WallpaperLoadImage, CalroRel_WallpaperImageSourcePlugin, CalroRel_WallpaperSource, CalroRel_WebBrowserProxyNativeWindow, Lm_OcrPdfToPng, Lm_ReportGeneration }

        public delegate void MousePositionHandler(System.Drawing.Point mousePosition);

        /// <summary>
        /// Returning Task&lt;bool&gt; lets a handler do asynchronous work with the controller and
        /// result before reporting a boolean outcome.
        /// </summary>
        public delegate System.Threading.Tasks.Task<bool> ScriptResultHandler(CoreWebView2Controller webViewController, object result);

        public delegate System.Threading.Tasks.Task WebViewControllerHandler(CoreWebView2Controller webViewController);

        public delegate void DownloadStartingHandler(CoreWebView2DownloadStartingEventArgs e);

        public delegate void BrowserEventHandler(WebBrowserHost.IncW e);

        public delegate void UriHandler(System.Uri uri);
    }
}
