/*
 * Reports app sessions and named events to a Countly server as HTTP GET requests. When enabled and
 * analytics are not blocked, the constructor starts a repeating timer and sends a session start;
 * each timer tick sends a heartbeat, LogEvent sends one event, and Dispose sends a session end.
 * All four paths go through CallCountlyApi, which asks the supplied provider for device details on
 * every call, builds the query string and then sends it either on the calling thread or on a
 * background thread. Each public entry point and the timer callback catch their own exceptions and
 * pass them to dITI.wITl.VITc instead of throwing to the caller.
 */
using BFClientTools.BFPublicEnums;
using APIServerLoginFormLayoutIDEnum = MI7E.DI7j.fEpK;
using JsonWriter = vI6c.BI6n;
using JsonBuffer = iI6N.iI6R;
using ClientRuntime;
using ClientServices;
using Duration = FS5.cSh;
using ClientWeb;
using System;
using System.Collections.Specialized;
using System.Text;
using System.Threading;
using System.Timers;

namespace ElvoRio.Analytics
{
    public class CountlyClient : IDisposable
    {
        public enum ApiMode
        {
            SessionStart,
            SessionEnd,
            SessionHeartbeat,
            LogEvent
        }

        /// <summary>
        /// The provider is called again for every request, so each request carries the values it
        /// returns at that moment; a blank deviceUniqueId is replaced later.
        /// </summary>
        public delegate void DeviceInfoProvider(out BFAPIAppIDEnum appId, out APIServerLoginFormLayoutIDEnum loginArea, out string osName, out string osVersion, out string appVersion, out string deviceType, out string deviceUniqueId, out BFSize screenResolution, out BFLogCrashHandlerEnvironmentEnum environment);

        /// <summary>
        /// 24m * 60m = 1440 is passed to Duration.MSZ; the constructor hands mSb() of the result to
        /// System.Timers.Timer, which reads it as milliseconds.
        /// </summary>
        private static readonly Duration HeartbeatInterval = Duration.MSZ(24m * 60m);

        private readonly ClientData bfData;

        private readonly DeviceInfoProvider deviceInfoProvider;

        private readonly bool enabled;

        private System.Timers.Timer heartbeatTimer;

        public CountlyClient(ClientData bfData, DeviceInfoProvider deviceInfoProvider, bool enabled)
        {
            try
            {
                this.bfData = bfData;
                this.enabled = enabled;
                this.deviceInfoProvider = deviceInfoProvider;

                // A disabled or blocked instance creates no timer, so heartbeatTimer stays null;
                // the null-conditional calls in Dispose allow for that.
                if (enabled && !AppRuntime.Current.IsAnalyticsBlocked())
                {
                    heartbeatTimer = new System.Timers.Timer((double)HeartbeatInterval.mSb());
                    heartbeatTimer.Elapsed += TimerHeartbeatCallback;
                    heartbeatTimer.Enabled = true;

                    // Session start is queued rather than sent inline, so the constructor does not
                    // wait on the network.
                    CallCountlyApi(ApiMode.SessionStart, false);
                }
            }
            catch (Exception exception)
            {
                dITI.wITl.VITc("", exception);
            }
        }

        private void TimerHeartbeatCallback(Object sender, ElapsedEventArgs e)
        {
            try
            {
                if (enabled)
                {
                    // This is sent blocking because System.Timers.Timer raises Elapsed on a
                    // thread-pool thread, so waiting there holds up no caller.
                    CallCountlyApi(ApiMode.SessionHeartbeat, true);
                }
            }
            catch (Exception exception)
            {
                dITI.wITl.VITc("", exception);
            }
        }

        public void LogEvent(string eventName)
        {
            try
            {
                if (enabled)
                {
                    CallCountlyApi(ApiMode.LogEvent, false, eventName);
                }
            }
            catch (Exception exception)
            {
                dITI.wITl.VITc("", exception);
            }
        }

        public void Dispose()
        {
            try
            {
                if (!enabled)
                {
                    return;
                }

                if (AppRuntime.Current.IsAnalyticsBlocked())
                {
                    return;
                }

                // Session end is sent blocking, so the request has finished before the timer is
                // stopped and Dispose returns.
                CallCountlyApi(ApiMode.SessionEnd, true);

                heartbeatTimer?.Stop();
                heartbeatTimer?.Dispose();
                heartbeatTimer = null;
            }
            catch (Exception exception)
            {
                dITI.wITl.VITc("", exception);
            }
        }

        /// <summary>
        /// blockCall chooses between sending on this thread and queuing the request, and
        /// eventNameIfNeeded is read only in LogEvent mode. The enabled and blocked checks are
        /// repeated here because the timer and LogEvent can call in at any time, including after
        /// analytics have become blocked.
        /// </summary>
        private void CallCountlyApi(ApiMode mode, bool blockCall, string eventNameIfNeeded = "")
        {
            try
            {
                if (!enabled)
                {
                    return;
                }

                if (AppRuntime.Current.IsAnalyticsBlocked())
                {
                    return;
                }

                string deviceID;
                BFAPIAppIDEnum appId;
                APIServerLoginFormLayoutIDEnum loginArea;
                string osName;
                string osVersion;
                string appVersion;
                string deviceType;
                BFSize screenResolution;
                BFLogCrashHandlerEnvironmentEnum environment;

                deviceInfoProvider(out appId, out loginArea, out osName, out osVersion, out appVersion, out deviceType, out deviceID, out screenResolution, out environment);

                // An empty or whitespace ID is replaced with a fixed value, so the request still
                // carries a device_id.
                if (string.IsNullOrWhiteSpace(deviceID))
                {
                    deviceID = "UnknownDevice";
                }

                // The key is chosen from environment, app and login area. If the key is empty, a
                // warning is logged and no request is sent.
                CountlyKeys.Resolve(environment, appId, loginArea, out _, out string appKey);

                if (appKey.Length == 0)
                {
                    dITI.wITl.VITc("CountlyApi_CallAPI ERROR: missing appkey parameter", null, BFLogModeEnum.Warn);
                    return;
                }

                JsonBuffer metricsBuffer;

                // Device details become minified JSON for the metrics parameter; for example,
                // width 1920 and height 1080 give a _resolution of "1920x1080".
                using (JsonWriter writer = new(out metricsBuffer, BFJSONWriterFormattingEnum.Minified, true))
                {
                    writer.Enuz("_os", osName);
                    writer.Enuz("_os_version", osVersion);
                    writer.Enuz("_device", deviceType);
                    writer.Enuz("app_version", appVersion);
                    writer.Enuz("_resolution", screenResolution.WidthString + "x" + screenResolution.HeightString);
                }

                NameValueCollection headers = new();
                headers.Add("HEADER_NAME", "HEADER_VALUE");

                NameValueCollection parameters = new();
                parameters.Add("app_key", appKey);
                parameters.Add("device_id", deviceID);
                parameters.Add("metrics", metricsBuffer.pI6B());

                // Exactly one mode-specific parameter is added. Heartbeats always send
                // session_duration as 60, whatever the timer interval is.
                if (mode == ApiMode.SessionStart)
                {
                    parameters.Add("begin_session", "1");
                }
                else if (mode == ApiMode.SessionEnd)
                {
                    parameters.Add("end_session", "1");
                }
                else if (mode == ApiMode.SessionHeartbeat)
                {
                    parameters.Add("session_duration", "60");
                }
                else if (mode == ApiMode.LogEvent)
                {
                    JsonBuffer eventBuffer;

                    using (JsonWriter writer = new(out eventBuffer, BFJSONWriterFormattingEnum.Minified, true))
                    {
                        writer.Enuz("key", eventNameIfNeeded);
                        writer.YnDd("viewed", 1);
                    }

                    // The single event object is wrapped in brackets, so the events parameter
                    // holds a one-element JSON array.
                    parameters.Add("events", "[" + eventBuffer.pI6B() + "]");
                }
                else
                {
                    // This method's own catch handles the throw, so an unknown mode is only
                    // reported and no request is sent.
                    throw new Exception("CountlyApi_CallAPI ERROR: Unknown mode " + mode.ToString());
                }

                string urlBase = "https://countly.example/i?";
                // QueryBuilder.Build turns the collected parameters into the query string that is
                // appended to the endpoint.
                string url = urlBase + QueryBuilder.Build(parameters);

                // Without blocking, the request goes to the pooled runner from bfData.EIsh() when
                // bfData exists, and otherwise to the .NET ThreadPool.
                if (blockCall)
                {
                    CallCountlyApiTHREAD(url, headers);
                }
                else if (bfData != null)
                {
                    bfData.EIsh().AddThreadPooled(() =>
                    {
                        CallCountlyApiTHREAD(url, headers);
                    }, "Countly API call");
                }
                else
                {
                    ThreadPool.QueueUserWorkItem(state =>
                    {
                        CallCountlyApiTHREAD(url, headers);
                    });
                }
            }
            catch (Exception exception)
            {
                dITI.wITl.VITc("", exception);
            }
        }

        private void CallCountlyApiTHREAD(string url, NameValueCollection headers)
        {
            try
            {
                // The response text is discarded. Any failure, including an exception from the
                // download, is reported together with the URL as formatted by UrlFormatter.ForLog.
                _ = WebDownloader.DownloadStringTHROWS(url, Encoding.UTF8, BFProductID.NULL, headers, Duration.QSM(10m), BFWebClientCertificateModeEnum.Secure);
            }
            catch (Exception exception)
            {
                dITI.wITl.VITc("Countly CallApi FAIL " + UrlFormatter.ForLog(url), exception);
            }
        }
    }
}
