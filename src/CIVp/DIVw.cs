/*
 * Extension methods on CoreWebView2 load HTML strings or URLs and wait for them to finish, read
 * back the page's markup and address, and capture a screenshot as a Bitmap. The waiting loops
 * share UIVa, which yields the WPF dispatcher and pauses 100 ms on each pass. UIVa throws once its
 * timer check trips, and the caller's catch turns that timeout into false. Failures are logged
 * with NI2r.LogException when IITU() reports Server, with the HTML attached where there is one,
 * and with VITc otherwise. Callers get false, null or an empty string instead of an exception,
 * except from HIVe.
 */
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json.Linq;
using WebView2.DevTools.Dom;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace CIVp;

public static class DIVw
{

    public static async Task<bool> LoadHtmlAsync(this CoreWebView2 coreWebView2,
        string html, string baseUrl = "")
    {
        try
        {
            if (html.Length == 0)
            {
                dITI.wITl.VITc("Too long html content for the browser (>1600000 letters).", null, ElvoRio.BFPublicEnums.BFLogModeEnum.Warn);
            }

            // The loader is chosen by size: HTML under 1,600,000 characters goes through
            // NavigateToString, and anything longer, such as 2,000,000 characters, goes through
            // the DevTools SetContent path.
            if(html.Length<1600000)
            {
                return await LoadHtmlWithNavigateAsync(coreWebView2, html, baseUrl);
            }
            else
            {
                return await LoadHtmlWithSetContentAsync(coreWebView2, html);
            }
        }
        catch (Exception err)
        {
            // A null html throws at the Length check and lands here, so the result is false.
            dITI.wITl.VITc("", err);
            return false;
        }
    }


    /// <summary>
    /// Starts navigation and returns true at once without waiting for NavigationCompleted.
    /// </summary>
    public static bool LoadHtmlWithNavigateNoWait(this CoreWebView2 coreWebView2, string html, string baseUrl = "")
    {
        try
        {
            // This length check only logs, and navigation is still attempted afterwards.
            if(html.Length>1600000)
            {
                dITI.wITl.VITc("Too long html content for the browser (>1600000 letters).", null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail);
            }

            coreWebView2.NavigateToString(html);
            return true;
        }
        catch (Exception err)
        {
            if (dITI.wITl.IITU() == dITI.wITl.rEm1.Server)
            {
                xI2H.NI2r.LogException(err, "LoadHtmlWithNavigateNoWait", null, "", Sentry.SentryLevel.Error, new List<xI2H.NI2r.MEme>() { new xI2H.NI2r.MEme("html", Encoding.UTF8.GetBytes(html)) });
            }
            else
            {
                dITI.wITl.VITc("", err);
            }
            return false;
        }
    }

    public static async Task<bool> LoadHtmlWithNavigateAsync(this CoreWebView2 coreWebView2,
        string html, string baseUrl = "")
    {
        try
        {
            if (html.Length > 1600000)
            {
                dITI.wITl.VITc("Too long html content for the browser (>1600000 letters).", null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail);
            }

            var done = false;
            // The handler sets a captured local that the polling loop below reads, and it is
            // subscribed before NavigateToString so that a fast completion isn't missed.
            EventHandler<CoreWebView2NavigationCompletedEventArgs> handler = (sender, e) => { done = true; };
            coreWebView2.NavigationCompleted += handler;
            coreWebView2.NavigateToString(html);
            pI31.fI3k timer = new pI31.fI3k(true, "");
            // Each pass yields and waits 100 ms; when UIVa's timeout check trips it throws, and
            // the catch below returns false.
            while (!done)
            {
                await coreWebView2.UIVa(timer, FS5.cSh.QSM(30m));
            }
            return true;
        }
        catch (Exception err)
        {
            if (dITI.wITl.IITU() == dITI.wITl.rEm1.Server)
            {
                // The HTML is attached as UTF-8 bytes, so the failing document travels with the
                // report.
                xI2H.NI2r.LogException(err, "LoadHtmlWithNavigateAsync", null, "", Sentry.SentryLevel.Error, new List<xI2H.NI2r.MEme>() { new xI2H.NI2r.MEme("html", Encoding.UTF8.GetBytes(html)) });
            }
            else
            {
                dITI.wITl.VITc("", err);
            }
            return false;
        }
    }

    public static async Task<bool> LoadHtmlWithSetContentAsync(this CoreWebView2 coreWebView2,
        string html)
    {
        try
        {
            // The DevTools context is opened only for the SetContent call and is disposed before
            // the wait loop starts.
            await using (WebView2DevToolsContext ctx = await coreWebView2.CreateDevToolsContextAsync())
            {
                await ctx.SetContentAsync(html.Trim());
            }
            pI31.fI3k timer2 = new pI31.fI3k(true,"");
            // UIVa gets a null timer and timeout here, so it never throws, and the loop ends only
            // when timer2.HI3x(5) returns false.
            while(timer2.HI3x(5))
            {
                await coreWebView2.UIVa(null, null);
            }
            return true;
        }
        catch (Exception err)
        {
            if (dITI.wITl.IITU() == dITI.wITl.rEm1.Server)
            {
                xI2H.NI2r.LogException(err, "LoadHtmlWithSetContentAsync", null, "", Sentry.SentryLevel.Error,new List<xI2H.NI2r.MEme>() { new xI2H.NI2r.MEme("html",Encoding.UTF8.GetBytes(html))});
            }
            else
            {
                dITI.wITl.VITc("", err);
            }
            return false;
        }
    }

    public static async Task<bool> LoadUrlAndWaitAsync(this CoreWebView2 coreWebView2,
        string url, FS5.cSh timeout)
    {
        try
        {
            var done = false;
            EventHandler<CoreWebView2NavigationCompletedEventArgs>
             handler = (sender, e) => { done = true; };
            coreWebView2.NavigationCompleted += handler;
            // This uses the same completion pattern as LoadHtmlWithNavigateAsync but with the
            // caller's timeout, and no HTML is attached to the log.
            coreWebView2.Navigate(url);

            pI31.fI3k timer = new pI31.fI3k(true, "");
            while (!done)
            {
                await coreWebView2.UIVa(timer, timeout);
            }
            return true;
        }
        catch (Exception err)
        {
            if (dITI.wITl.IITU() == dITI.wITl.rEm1.Server)
            {
                xI2H.NI2r.LogException(err, "LoadUrlAndWaitAsync", null, "", Sentry.SentryLevel.Error, null);
            }
            else
            {
                dITI.wITl.VITc("", err);
            }
            return false;
        }
    }

    [zcq.Gca]
    public static async Task<string> HIVe(this CoreWebView2 coreWebView2)
    {
        // Exceptions are not caught here and reach the caller.
        await using WebView2DevToolsContext ctx = await coreWebView2.CreateDevToolsContextAsync();
        return G9H.L9r.t9D(await ctx.GetContentAsync());
    }

    public static async Task UIVa(this CoreWebView2 coreWebView2, pI31.fI3k timer, FS5.cSh timeout)
    {
        // The timeout check runs only when both timer and timeout are given, so passing null for
        // either makes UIVa a plain yield-and-delay step.
        if (timer != null && timeout != null && timer.MI3w(timeout))
        {
            throw new Exception(@"CoreWebView2.WaitHtmlLoad: load timeout" + timer.WIid().ToString());
        }
        // Yielding lets queued dispatcher work, such as WebView2 events, run before the 100 ms
        // pause.
        await System.Windows.Threading.Dispatcher.Yield();
        await Task.Delay(100);
    }

    /// <summary>
    /// See https://stackoverflow.com/questions/64334775/webview2-screenshot
    /// </summary>
    [zcq.Gca]
    public static async Task<Bitmap> RenderToBitmapAsync(this CoreWebView2 coreWebView2)
    {
        try
        {
            if (coreWebView2 == null)
            {
                throw new Exception("CoreWebView2 is not available.");
            }

            // The DevTools reply is JSON whose data field holds the JPEG as base64.
            string json = await coreWebView2.CallDevToolsProtocolMethodAsync("Page.captureScreenshot", @"{""format"":""jpeg""}");
            var base64URI = JObject.Parse(json)["data"];
            if (base64URI == null)
            {
                throw new Exception("Screenshot data missing.");
            }
            byte[] binary = G9H.L9r.ConvertFromBase64StringToByteArrayTHROWS(base64URI.ToString());
            // The stream is left open, as the image reads from it for its whole lifetime.
            var ms = new MemoryStream(binary, 0, binary.Length);
            var img = (Bitmap)Image.FromStream(ms, true);
            return img;
        }
        catch (Exception err)
        {
            dITI.wITl.VITc("", err);
        }
        // This is reached only after a logged failure, so callers must handle a null Bitmap.
        return null;
    }

    [zcq.Gca]
    public static string GetDocumentUrl(this CoreWebView2 coreWebView2)
    {
        try
        {
            if(coreWebView2==null)
            {
                throw new Exception("CoreWebView2 is not available.");
            }

            // Source passes through t9D, and any failure, including a null coreWebView2, is logged
            // and gives an empty string.
            return G9H.L9r.t9D(coreWebView2.Source);
        }
        catch (Exception err)
        {
            dITI.wITl.VITc("", err);
            return "";
        }
    }
}
