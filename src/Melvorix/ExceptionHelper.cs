/*
 * Collects the process's error plumbing. Helpers turn native result codes and Win32 last-error
 * values into log entries or thrown exceptions, and formatters render an exception chain or the
 * call stack as text. Global handlers route unhandled WinForms, AppDomain, task and native-signal
 * failures to Log, the ExceptionReported callback and CrashReporter. ksJ decides whether Es9
 * includes stack traces, caching a registry lookup in two static flags that the UI-thread and
 * AppDomain handlers briefly override around their log calls. No global handler is attached until
 * SetupGlobalErrorHandler_AppDomain has run; the formatting helpers need no setup.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.Json;
using ElvoRio;
using System.Management;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http.Headers;

namespace Melvorix
{
    public static partial class ExceptionHelper
    {
        /// <summary>
        /// Signature of the callback stored in ExceptionReported; it receives the exception that
        /// reached a global handler.
        /// </summary>
        public delegate void ExceptionCallback(Exception ex);

        /// <summary>
        /// Resolved once during type initialization. If ProtectedText.Get or GuidText.Resolve
        /// throws here, the type initializer fails and every later use of ExceptionHelper throws
        /// TypeInitializationException, so all five fields must stay resolvable.
        /// </summary>
        public static readonly string GuidName1 = GuidText.Resolve(new Guid(ProtectedText.Get(-364667116 >> 3 ^ -2039782375 ^ ProtectedText.Keys.Key1)));
        public static readonly string GuidName2 = GuidText.Resolve(new Guid(ProtectedText.Get(1163787770 << 6 ^ 1774565756 ^ ProtectedText.Keys.Key2)));
        public static readonly string GuidName3 = GuidText.Resolve(new Guid(ProtectedText.Get(873860987 ^ 1815089792 ^ ProtectedText.Keys.Key3)));
        public static readonly string GuidName4 = GuidText.Resolve(new Guid(ProtectedText.Get(-307839273 ^ -894711849 ^ ProtectedText.Keys.Key4)));
        public static readonly string GuidName5 = GuidText.Resolve(new Guid(ProtectedText.Get(1901625209 >> 3 ^ 1224000612 ^ ProtectedText.Keys.Key5)));

        /// <summary>
        /// Invoked by the unobserved-task, AppDomain and UI-thread handlers; null means no one is
        /// told. It runs inside each handler's try, so an exception it throws skips that handler's
        /// remaining steps and is only logged.
        /// </summary>
        public static ExceptionCallback? ExceptionReported = null;

        /// <summary>
        /// When true, ksJ reports detailed errors without consulting the cached flag or the
        /// registry; it is read on every call, so a change takes effect immediately.
        /// </summary>
        [SuppressMessage("Usage", "CA2208:Instantiate argument exceptions correctly", Justification = "<Pending>")]
        public static bool ForceDetailedErrors = false;
        /// <summary>
        /// Set once the registry has been read or the read failed; from then on ksJ returns
        /// DetailedErrorsEnabled without touching the registry again.
        /// </summary>
        private static bool DetailedErrorsChecked = false;
        /// <summary>
        /// Cached answer for ksJ; the global handlers set it to true around a single log call and
        /// then put the old value back.
        /// </summary>
        private static bool DetailedErrorsEnabled = false;
        /// <summary>
        /// ksJ decides whether detailed error text, meaning the stack trace in Es9, is wanted. The
        /// checks run in this order: server process role, then ForceDetailedErrors, then the cached
        /// result, then a one-time read of the current user's settings key.
        /// </summary>
        [SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Pending>")]
        public static bool ksJ()
        {
            try
            {
                if (Log.GetProcessRole() == Log.ProcessRole.Server) return true;

                if (ForceDetailedErrors) return true;
                if (DetailedErrorsChecked) return DetailedErrorsEnabled;

                // Marked before the registry read so the lookup runs only once even when the key
                // is missing. A missing key returns false without assigning DetailedErrorsEnabled,
                // which keeps its prior value for later calls.
                DetailedErrorsChecked = true;

                using Microsoft.Win32.RegistryKey? oRegKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(RegistryPaths.GetSettingsKeyPath(), Microsoft.Win32.RegistryKeyPermissionCheck.ReadSubTree);
                // Only a stored value that converts to exactly 1 enables detail; the assignment
                // inside the conditional both caches and returns it.
                return oRegKey is not null
                    ? (DetailedErrorsEnabled = TextHelpers.ToInt32(oRegKey.GetValue(ProtectedText.Get(-298144049 << 2 ^ -503042560 ^ ProtectedText.Keys.Key6))) == 1)
                    : false;
            }
            catch
            {
                // Any failure is recorded as "checked, disabled", so the registry is not retried
                // on later calls.
                DetailedErrorsChecked = true;
                return (DetailedErrorsEnabled = false);
            }
        }
        /// <summary>
        /// Returns true only for SUCCESS. Any other code, or null, writes a Fail entry at
        /// L2_Detailed and returns false, so callers can write if (!ReturnFalseOnError(hr, ...))
        /// return.
        /// </summary>
        [SuppressMessage("Performance", "CA1822:Mark members as static", Justification = "<Pending>")]
        public static bool ReturnFalseOnError(ElvoRio.BFNativeEnums.HResultCodesEnum? hr, string method = "")
        {
            // Passes an empty notes string, which selects the message forms without notes.
            return ReturnFalseOnError(hr, method, "");
        }
        [SuppressMessage("Performance", "CA1822:Mark members as static", Justification = "<Pending>")]
        public static bool ReturnFalseOnError(ElvoRio.BFNativeEnums.HResultCodesEnum? hr, string method, string notes)
        {
            if (hr is ElvoRio.BFNativeEnums.HResultCodesEnum.SUCCESS) return true;
            // A null code has no name to print, so the message says "unknown error" instead of
            // showing a code.
            if (hr is null)
            {
                if (notes.Length == 0) Log.Write("FAILED: Calling method " + method + " returned unknown error", null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L2_Detailed, true, true);
                else Log.Write($"FAILED: Calling method {method} returned unknown error: {notes}", null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L2_Detailed, true, true);
            }
            else
            {
                if (notes.Length == 0) Log.Write("FAILED: Calling method " + method + " returned error code: " + hr.ToString(), null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L2_Detailed, true, true);
                else Log.Write($"FAILED: Calling method {method} ({notes}) returned error code: {hr.ToString()}", null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L2_Detailed, true, true);
            }
            return false;
        }
        /// <summary>
        /// Zero is success. Any other value, positive or negative, throws a plain Exception whose
        /// message carries the value as formatted by HResultText.ToText. For example, a call with
        /// method "Open" and no notes throws "FAILED: Calling method Open failed with hresult "
        /// followed by that formatted text.
        /// </summary>
        [SuppressMessage("Performance", "CA1822:Mark members as static", Justification = "<Pending>")]
        public static void ThrowOnHResult(long hResult, string method, string notes = "")
        {
            if (hResult == 0) return;
            if (notes.Length == 0)
                throw new Exception("FAILED: Calling method " + method + $" failed with hresult {HResultText.ToText(hResult, null)}");
            else
                throw new Exception($"FAILED: Calling method {method} ({notes}) failed with hresult {HResultText.ToText(hResult, null)}");
        }
        /// <summary>
        /// Throwing counterpart of ReturnFalseOnError. SUCCESS returns, null throws an
        /// unknown-error message, and any other code throws with the enum name; non-empty notes are
        /// added to the message.
        /// </summary>
        [SuppressMessage("Performance", "CA1822:Mark members as static", Justification = "<Pending>")]
        public static void RsC(ElvoRio.BFNativeEnums.HResultCodesEnum? hr, string method, string notes = "")
        {
            if (hr is ElvoRio.BFNativeEnums.HResultCodesEnum.SUCCESS) return;

            if (hr is null)
            {
                if (notes.Length == 0)
                    throw new Exception("FAILED: Calling method " + method + " returned unknown error");

                throw new Exception($"FAILED: Calling method {method} returned unknown error: {notes}");
            }

            if (notes.Length == 0)
                throw new Exception($"FAILED: Calling method {method} returned error code: {hr.ToString()}");

            throw new Exception($"FAILED: Calling method {method} ({notes}) returned error code: {hr.ToString()}");
        }
        /// <summary>
        /// Hs0 serves calls that report failure through a bool. On false it fetches the thread's
        /// last error as an HResultCodesEnum and hands it to RsC, so if that value is SUCCESS
        /// nothing is thrown.
        /// </summary>
        [SuppressMessage("Performance", "CA1822:Mark members as static", Justification = "<Pending>")]
        public static void Hs0(bool succeeded, string method, string notes = "")
        {
            if (succeeded) return;
            RsC(NativeErrors.GetLastErrorAsHResult(), method, notes);
        }
        /// <summary>
        /// Logging-only variant. A non-success code writes a Fail entry at L1_Important, a higher
        /// importance than ReturnFalseOnError uses, and nothing is returned or thrown.
        /// </summary>
        [SuppressMessage("Performance", "CA1822:Mark members as static", Justification = "<Pending>")]
        public static void esD(ElvoRio.BFNativeEnums.HResultCodesEnum hrCode, string method, string notes = "")
        {
            if (hrCode is ElvoRio.BFNativeEnums.HResultCodesEnum.SUCCESS) return;
            if (notes.Length == 0) Log.Write($"FAILED: Calling method {method} returned {hrCode.ToString()}", null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            else Log.Write($"FAILED: Calling method {method} returned {hrCode.ToString()} ({notes})", null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
        }
        /// <summary>
        /// Builds a one-line message around the last-error value, read at the moment of the call
        /// and framed by two fixed texts.
        /// </summary>
        [SuppressMessage("Performance", "CA1822:Mark members as static", Justification = "<Pending>")]
        public static string AsA()
        {
            return ProtectedText.Get(-1862942099 ^ -420185160 ^ ProtectedText.Keys.Key7) + NativeErrors.GetLastErrorAsHResult().ToString() + ProtectedText.Get(27544828 ^ 2081972653 ^ ProtectedText.Keys.Key8);
        }
        /// <summary>
        /// Extension that renders an exception and its InnerException chain as text, outermost
        /// first, each on its own lines. Null gives "", which the NotNullIfNotNull attribute
        /// reflects for callers.
        /// </summary>
        [SuppressMessage("Performance", "CA1822:Mark members as static", Justification = "<Pending>")]
        [return: NotNullIfNotNull("ex")]
        public static string? Es9(this Exception? ex, bool forPublicDisplay = false, bool includeExceptionMessage = true, bool includeStackTrace = true, int totalRadiatingFromSource = 0)
        {
            try
            {
                if (ex is null) return "";
                // Depth guard: each inner exception is formatted with totalRadiatingFromSource +
                // 1, so depths 0 through 4 are rendered and depth 5 is replaced by a fixed text,
                // which also ends the recursion. For example, a chain of seven exceptions yields
                // five rendered entries plus that text.
                if (totalRadiatingFromSource >= 5) return ProtectedText.Get(1208456493 ^ 728048487 ^ ProtectedText.Keys.Key9);
                string r = "";
                // An exception whose message is empty or whitespace contributes no text of its
                // own, but its inner chain and type line are still added.
                if (!string.IsNullOrWhiteSpace(ex.Message))
                {
                    // The stack trace is added only when includeExceptionMessage is set, the
                    // exception has been thrown (StackTrace is null for one that was only
                    // constructed) and ksJ allows detail. Otherwise only the message and
                    // GetExtraDetails are added.
                    if (includeExceptionMessage && ex.StackTrace != null && ksJ())
                        r += $"{ex.Message.Trim()}{Environment.NewLine}{GetExtraDetails(ex, forPublicDisplay)}{Environment.NewLine}{ProtectedText.Get(-1295009747 ^ 1342986330 ^ -3425946 ^ ProtectedText.Keys.Key10)}{ex.StackTrace}{ProtectedText.Get(-1231780666 ^ -2137515116 ^ ProtectedText.Keys.Key11)}".Trim();
                    else r += (ex.Message.Trim() + Environment.NewLine + GetExtraDetails(ex, forPublicDisplay)).Trim();
                }
                if (ex.InnerException != null)
                {
                    // The recursive call passes all flags unchanged, so inner exceptions follow
                    // the same detail rules as the outer one.
                    string o = ex.InnerException.Es9(forPublicDisplay, includeExceptionMessage, includeStackTrace, totalRadiatingFromSource + 1).Trim();
                    if (o.Length > 0) r = r + Environment.NewLine + o;
                }
                // includeStackTrace controls only this trailing line, which holds the exception's
                // type name between two fixed texts; the trace itself is governed by the check
                // above.
                if (includeStackTrace) r = r + Environment.NewLine + ProtectedText.Get(-655652143 << 5 ^ 1443728179 ^ ProtectedText.Keys.Key12) + ex.GetType().ToString() + ProtectedText.Get(-246794088 ^ -665305387 ^ ProtectedText.Keys.Key13);
                return r.Trim();
            }
            catch (Exception ex2)
            {
                // Formatting runs inside error handling, so any failure returns a fixed text plus
                // the new exception's message instead of throwing.
                return ProtectedText.Get(~1022739090 ^ -570268568 ^ ProtectedText.Keys.Key10) + ex2.Message;
            }
        }
        /// <summary>
        /// Appends the full rendering of ex (message, trace when allowed, type line) to priorStr on
        /// a new line. When priorStr trims to empty, the rendering is returned alone; any failure
        /// returns a fixed text plus the failure message.
        /// </summary>
        [SuppressMessage("Performance", "CA1822:Mark members as static", Justification = "<Pending>")]
        [return: NotNullIfNotNull("priorStr")]
        public static string? QsR(string? priorStr, Exception? ex, bool forPublicDisplay)
        {
            try
            {
                priorStr = priorStr!.Trim();
                if (priorStr.Length != 0)
                    return priorStr + Environment.NewLine + ex.Es9(forPublicDisplay, true, true, 0);
                return ex.Es9(forPublicDisplay, true, true, 0);
            }
            catch (Exception ex2)
            {
                return ProtectedText.Get(-68323407 ^ 994582850 ^ -1839208046 ^ ProtectedText.Keys.Key14) + ex2.Message;
            }
        }
        /// <summary>
        /// Adds type-specific fields for five exception types, checked in order so the first match
        /// wins. Each branch builds its text through TextCombine.RadiateCombineSeparator with
        /// NewLine as the separator and trims it. Any other type, or an exception raised while
        /// reading the fields, gives "".
        /// </summary>
        private static string GetExtraDetails(Exception ex, bool forPublicDisplay)
        {
            string msg = "";
            try
            {
                if (ex is ArgumentOutOfRangeException argException)
                {
                    string msg1 = "";
                    TextCombine.RadiateCombineSeparator(ref msg1, Environment.NewLine, ProtectedText.Get(50030686 ^ 1010935232 ^ ProtectedText.Keys.Key2) + argException.ParamName);

                    msg = msg1.Trim();
                }
                else if (ex is System.Text.RegularExpressions.RegexParseException regexEx)
                {
                    string msg2 = "";
                    TextCombine.RadiateCombineSeparator(ref msg2, Environment.NewLine, ProtectedText.Get(~1698837438 ^ -1179744595 ^ ProtectedText.Keys.Key15) + regexEx.Error.ToString());
                    TextCombine.RadiateCombineSeparator(ref msg2, Environment.NewLine, ProtectedText.Get(-683474306 ^ -1719726192 ^ ProtectedText.Keys.Key16) + IntegerText.ToText(regexEx.Offset, null));

                    msg = msg2.Trim();
                }
                else if (ex is System.Net.WebException webEx)
                {
                    string msg2 = "";
                    // UnknownError carries no information, so the status line is left out for it.
                    if (webEx.Status != WebExceptionStatus.UnknownError)
                        TextCombine.RadiateCombineSeparator(ref msg2, Environment.NewLine, ProtectedText.Get(-680101930 << 1 ^ -1418853459 ^ ProtectedText.Keys.Key17) + webEx.Status.ToString());
                    // The response body is read and added only when forPublicDisplay is set.
                    if (forPublicDisplay)
                        TextCombine.RadiateCombineSeparator(ref msg2, Environment.NewLine, ProtectedText.Get(~-1843635351 ^ 1250476653 ^ ProtectedText.Keys.Key18) + WebErrors.ReadWebExceptionResponseStreamString(ex));
                    // Response is null when no reply arrived, such as on a connection failure, and
                    // then only the status can be reported.
                    if (webEx.Response != null)
                    {
                        TextCombine.RadiateCombineSeparator(ref msg2, Environment.NewLine, ProtectedText.Get(1447085603 ^ 1294246026 ^ ProtectedText.Keys.Key19) + TextHelpers.AsText(webEx.Response.ContentLength));
                        // Status code, description and URI exist only on the HTTP form of the
                        // response; a blank description or URI is skipped.
                        if (webEx.Response is HttpWebResponse resp)
                        {
                            TextCombine.RadiateCombineSeparator(ref msg2, Environment.NewLine, ProtectedText.Get(681608544 >> 1 ^ 1027608823 ^ ProtectedText.Keys.Key13) + resp.StatusCode.ToString());
                            if (!string.IsNullOrWhiteSpace(resp.StatusDescription))
                                TextCombine.RadiateCombineSeparator(ref msg2, Environment.NewLine, ProtectedText.Get(-961298302 ^ -966098552 ^ ProtectedText.Keys.Key20) + TextHelpers.AsText(resp.StatusDescription));
                            if (!string.IsNullOrWhiteSpace(TextHelpers.AsText(resp.ResponseUri)))
                                TextCombine.RadiateCombineSeparator(ref msg2, Environment.NewLine, ProtectedText.Get(-603801112 ^ -76947541 ^ ProtectedText.Keys.Key18) + TextHelpers.AsText(resp.ResponseUri));
                        }
                    }

                    msg = msg2.Trim();
                }
                else if (ex is ApiResponseException apiEx)
                {
                    string msg2 = "";
                    TextCombine.RadiateCombineSeparator(ref msg2, Environment.NewLine, ProtectedText.Get(1585541603 ^ 724108894 ^ ProtectedText.Keys.Key21) + apiEx.Status.ToString());
                    TextCombine.RadiateCombineSeparator(ref msg2, Environment.NewLine, ProtectedText.Get(50030686 ^ 636885932 ^ ProtectedText.Keys.Key4) + StringExtensions.ToDisplayText(apiEx.ResponseCode));
                    TextCombine.RadiateCombineSeparator(ref msg2, Environment.NewLine, ProtectedText.Get(59060572 ^ 546635210 ^ ProtectedText.Keys.Key15) + StringExtensions.ToDisplayText(apiEx.ResponseText));

                    msg = msg2.Trim();
                }
                else if (ex is HandledException handledEx)
                {
                    string msg2 = "";
                    // HandledException supplies its own extra text through GetDetails.
                    TextCombine.RadiateCombineSeparator(ref msg2, Environment.NewLine, ProtectedText.Get(1641767670 ^ 400219441 ^ ProtectedText.Keys.Key7) + handledEx.GetDetails());

                    msg = msg2.Trim();
                }
            }
            catch
            {
                msg = "";
            }
            return msg;
        }
        /// <summary>
        /// Frame 0 is GetMethodNameAtFrame, frame 1 is this method and frame 2 is its caller, so
        /// index 3 names the method that called the caller. addedLines goes between the type name
        /// and the method name, and str is appended after them.
        /// </summary>
        [SuppressMessage("Performance", "CA1822:Mark members as static", Justification = "<Pending>")]
        public static string GetCallingMethodName(string addedLines, string str)
        {
            return GetMethodNameAtFrame(3, addedLines, str);
        }
        /// <summary>
        /// Returns DeclaringType.FullName + lineSeparator + Name + additionalForMethodName for the
        /// frame skipFrames levels above this method. For example, skipFrames 1 with separator "."
        /// and suffix "()" gives the direct caller as "Namespace.Type.Method()". A frame beyond the
        /// stack, or a method without a declaring type, gives "".
        /// </summary>
        [SuppressMessage("Performance", "CA1822:Mark members as static", Justification = "<Pending>")]
        public static string GetMethodNameAtFrame(int skipFrames, string lineSeparator, string additionalForMethodName)
        {
            try
            {
                StackFrame? sf = new StackTrace().GetFrame(skipFrames);
                MethodBase? mb = sf?.GetMethod();
                if (mb is not null && mb.DeclaringType is not null)
                {
                    return TextHelpers.AsText(mb.DeclaringType.FullName) + lineSeparator + TextHelpers.AsText(mb.Name) + additionalForMethodName;
                }
                else return "";
            }
            catch
            {
                return ProtectedText.Get(-185926398 ^ -1684937570 ^ ProtectedText.Keys.Key22);
            }
        }
        /// <summary>
        /// Returns the current call stack as one string, with frames joined by delimiter and the
        /// delimiter placed only between frames. Each frame shows the type name and method name
        /// joined by a fixed text, followed by the source line when available. Frame 0 is AsB and
        /// frame 1 is its caller, so starting at 2 begins with the caller's caller.
        /// </summary>
        [SuppressMessage("Performance", "CA1822:Mark members as static", Justification = "<Pending>")]
        public static string AsB(string delimiter = " • ")
        {
            try
            {
                var sb = new StringBuilder();
                int i;
                StackTrace? stackTrace = new StackTrace(0, true);
                if (stackTrace == null) throw new Exception(ProtectedText.Get(-848854757 ^ -1293382763 ^ ProtectedText.Keys.Key23));
                for (i = 2; i < stackTrace.FrameCount; i++)
                {
                    StackFrame? sf = stackTrace.GetFrame(i);
                    // A missing frame or method aborts the whole walk. The catch below then
                    // returns only an error text with the message, dropping the frames already
                    // collected.
                    if (sf == null) throw new Exception(ProtectedText.Get(2047571219 ^ 1732342516 ^ ProtectedText.Keys.Key24) + IntegerText.ToText(i, null));
                    MethodBase? mb = sf.GetMethod();
                    if (mb == null) throw new Exception(ProtectedText.Get(-1031070423 ^ -1980493302 ^ ProtectedText.Keys.Key12) + IntegerText.ToText(i, null));
                    if (sb.Length > 0) sb.Append(delimiter);
                    // Methods without a declaring type, such as dynamic methods, are shown by
                    // frame index and name instead.
                    if (mb.DeclaringType == null) sb.Append($"{ProtectedText.Get(-1387356864 ^ -479029584 ^ ProtectedText.Keys.Key16)}{IntegerText.ToText(i, null)}{ProtectedText.Get(unchecked(1994056723 - 1561301255) ^ 932127438 ^ ProtectedText.Keys.Key25)}{TextHelpers.Clean(mb.Name)}");
                    else sb.Append($"{TextHelpers.Clean(mb.DeclaringType.FullName)}{ProtectedText.Get(-1031070423 ^ -321950485 ^ ProtectedText.Keys.Key25)}{TextHelpers.Clean(mb.Name)}");
                    // GetFileLineNumber returns 0 when no line information exists, so the line
                    // part is added only for positive values. Passing true as the StackTrace
                    // constructor's second argument is what requests that information.
                    int lineNumber = sf.GetFileLineNumber();
                    if (lineNumber > 0) sb.Append($"{ProtectedText.Get(unchecked(-1062859103 - 1971209275) ^ 85562348 ^ ProtectedText.Keys.Key16)}{IntegerText.ToPaddedText(lineNumber, "", true, null)}{ProtectedText.Get(-1286345664 >> 1 ^ -286089826 ^ ProtectedText.Keys.Key26)}");
                }
                return BuilderText.Finish(sb);
            }
            catch (Exception ex)
            {
                return $"{ProtectedText.Get(-1231780666 ^ -1962991116 ^ ProtectedText.Keys.Key27)}{ex.Message}{ProtectedText.Get(-853022577 ^ -733811820 ^ ProtectedText.Keys.Key28)}";
            }
        }
        /// <summary>
        /// Handler registered for two native signal numbers. It sends an Error-level report to
        /// CrashReporter with no exception object, naming the signal number.
        /// </summary>
        [SuppressMessage("Usage", "CA2201:Do not raise reserved exception types", Justification = "<Pending>")]
        private static void OnNativeSignal(int signal)
        {
            CrashReporter.LogException(null, ProtectedText.Get(unchecked(459886330 + -286999969) ^ 593386944 ^ ProtectedText.Keys.Key13) + IntegerText.ToText(signal, null), "", "", Sentry.SentryLevel.Error, null, true, "");
        }
        /// <summary>
        /// Subscribes every global failure source. The WinForms catch mode is set first; it throws
        /// if a window already exists, and because all steps share one try, that leaves every later
        /// handler unregistered and only logs the failure. Calling this twice registers each event
        /// handler twice.
        /// </summary>
        internal static void SetupGlobalErrorHandler_AppDomain()
        {
            try
            {
                // CatchException sends UI-thread exceptions to Application.ThreadException instead
                // of letting them reach the AppDomain handler.
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
                AppDomain.CurrentDomain.FirstChanceException += CurrentDomain_FirstChanceException;
                Application.ThreadException += Application_ThreadException;
                System.Threading.Tasks.TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;
                ElvoRio.BFNativeMethods.signal(20, OnNativeSignal);
                ElvoRio.BFNativeMethods.signal(22, OnNativeSignal);
            }
            catch (Exception ex)
            {
                Log.Write("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }
        /// <summary>
        /// Runs when a faulted task's exception was never read. It logs the exception, notifies
        /// ExceptionReported, and marks it observed so the runtime's unobserved-exception policy
        /// does not escalate it. It then sends an Error report to CrashReporter.
        /// </summary>
        private static void TaskScheduler_UnobservedTaskException(object? sender, System.Threading.Tasks.UnobservedTaskExceptionEventArgs e)
        {
            try
            {
                Log.Write("", e.Exception, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                ExceptionReported?.Invoke(e.Exception);
                e.SetObserved();
                CrashReporter.LogException(e.Exception, ProtectedText.Get(1178697754 ^ 1489220497 ^ ProtectedText.Keys.Key29), "", "", Sentry.SentryLevel.Error, null, true, ProtectedText.Get(-1231605120 ^ -340729498 ^ ProtectedText.Keys.Key30));
            }
            catch (Exception ex)
            {
                Log.Write("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }
        /// <summary>
        /// Last chance for exceptions that no other handler caught; e.IsTerminating is included in
        /// the log text, and a CrashReporter report follows the log entry.
        /// </summary>
        private static void CurrentDomain_UnhandledException(object? sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                ExceptionReported?.Invoke((e.ExceptionObject as Exception)!);
                // Saves DetailedErrorsEnabled, forces it true for the log call and then restores
                // it. ksJ returns that forced value only if its registry check has already run;
                // otherwise ksJ reads the registry and overwrites the field.
                bool prior = DetailedErrorsEnabled;
                DetailedErrorsEnabled = true;
                Log.Write(ProtectedText.Get(994190425 << 6 ^ -136153855 ^ ProtectedText.Keys.Key18) + BoolText.ToText(e.IsTerminating), e.ExceptionObject as Exception, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                DetailedErrorsEnabled = prior;
                CrashReporter.LogException(e.ExceptionObject as Exception, ProtectedText.Get(873860987 ^ 417212962 ^ ProtectedText.Keys.Key31), "", "", Sentry.SentryLevel.Error, null, true, ProtectedText.Get(-1231605120 ^ -190257432 ^ ProtectedText.Keys.Key32));
            }
            catch (Exception ex)
            {
                Log.Write("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }
        private static void CurrentDomain_FirstChanceException(object? sender, System.Runtime.ExceptionServices.FirstChanceExceptionEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                Log.Write("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }
        /// <summary>
        /// Handles UI-thread exceptions caught by WinForms. WebException, and HandledException
        /// whose ShouldLogOnly is true, are only logged; everything else also goes to
        /// ExceptionReported and is logged with its type name and detail forced on. Unlike the
        /// AppDomain handler, nothing is sent to CrashReporter here.
        /// </summary>
        private static void Application_ThreadException(object? sender, ThreadExceptionEventArgs e)
        {
            try
            {
                if (e.Exception is System.Net.WebException)
                    Log.Write("", e.Exception, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                else if (e.Exception is HandledException handledEx && handledEx.ShouldLogOnly())
                    Log.Write("", e.Exception, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                else
                {
                    ExceptionReported?.Invoke(e.Exception);
                    string typeStr = e.Exception is not null ? e.Exception.GetType().ToString() : "";
                    // Same save, force and restore of the detail flag as in the AppDomain handler,
                    // limited to this one log call.
                    bool seenPriorWarning = DetailedErrorsEnabled;
                    DetailedErrorsEnabled = true;
                    Log.Write(ProtectedText.Get(1901625209 >> 3 ^ 2058483303 ^ ProtectedText.Keys.Key33) + typeStr, e.Exception, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                    DetailedErrorsEnabled = seenPriorWarning;
                }
            }
            catch (Exception ex)
            {
                Log.Write("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }
        /// <summary>
        /// Converts an exception into Exception__WithFriendlyMessageForUser, and the return value
        /// exists only for that case. An instance of that type is returned unchanged. Any other
        /// input, including null, throws a new one built from a fixed lead text, the preface and
        /// the message-only rendering of ex (no trace, no type line), with ex passed along.
        /// </summary>
        public static ElvoRio.Utf.Exception__WithFriendlyMessageForUser IsO(string prefaceThatHandlerMethodOrRethrowWhichShouldHaveHandled, System.Exception? ex = null)
        {
            if (ex is ElvoRio.Utf.Exception__WithFriendlyMessageForUser friendlyEx) return friendlyEx;
            if (ex is System.Net.WebException webEx)
            {
                var wrapped = new ElvoRio.Utf.Exception__WithFriendlyMessageForUser(ProtectedText.Get(~-830590478 ^ 747213418 ^ ProtectedText.Keys.Key10) + prefaceThatHandlerMethodOrRethrowWhichShouldHaveHandled + Environment.NewLine + ex.Es9(false, false, false, 0), "", webEx, "", null);
                // For web failures, the wrapper's WebExceptionResponseStreamString is passed to
                // ApplyResponseDetails before it is thrown.
                wrapped.ApplyResponseDetails(wrapped.WebExceptionResponseStreamString);
                throw wrapped;
            }
            throw new ElvoRio.Utf.Exception__WithFriendlyMessageForUser(ProtectedText.Get(724685064 << 1 ^ 978051313 ^ ProtectedText.Keys.Key34) + prefaceThatHandlerMethodOrRethrowWhichShouldHaveHandled + Environment.NewLine + ex.Es9(false, false, false, 0), "", ex, "", null);
        }
        /// <summary>
        /// Decides which exceptions callers may drop silently: ThreadAbortException, or any
        /// exception whose message equals one fixed text under an ordinal, case-insensitive
        /// comparison. Null, or a failure during the check, counts as not ignorable.
        /// </summary>
        [SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Pending>")]
        public static bool IsIgnorable(Exception? ex)
        {
            try
            {
                if (ex is null) return false;
                if (ex is System.Threading.ThreadAbortException) return true;
                return TextHelpers.AsText(ex.Message).EqualsOrdinalIgnoreCase([ProtectedText.Get(1447085603 ^ 694104130 ^ ProtectedText.Keys.Key35)]);
            }
            catch { return false; }
        }
    }
}
