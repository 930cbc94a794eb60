/*
 * Static logging front end: the type initializer reads a target string and a numeric level from
 * the LocalMachine registry, then chooses a role (Server, Client, or NULL on failure) that later
 * decides how each line is built and where it goes. Log and LogPage screen the exception and
 * settle the mode, then hand off to WriteLog. WriteLog filters by level, builds one delimited line
 * and passes it to one of two writers. A per-thread IsWriting flag stops logging from re-entering
 * itself, and the shared IsInitializing flag mutes output while the initializer runs.
 */
using System.Runtime.InteropServices;
using System.Threading;

namespace GarneNix.Custom;

using System;
using System.Text;
using System.Runtime.CompilerServices;
using System.Globalization;
using System.Security;
using BFClientTools.BFPublicEnums;
using dRes.Properties;

#pragma warning disable 1591

[SuppressUnmanagedCodeSecurity]
public abstract class BFLog
{
    /// <summary>
    /// Per thread, so a write on one thread never blocks another; while true, any log call on the
    /// same thread returns at once.
    /// </summary>
    internal static ThreadLocal<bool> IsWriting = new(() => false);
    /// <summary>
    /// Shared across threads rather than per thread; while true, WriteLog drops every message and
    /// the static constructor skips its work.
    /// </summary>
    internal static bool IsInitializing = false;
    private static LogRole role = LogRole.NULL;
    private static BFLogLevelEnum logLevel = BFLogLevelEnum.L0_Disabled;
    private static hcf.icN.RE3f clientLogLevel = hcf.icN.RE3f.NULL;
    private static string target = "";

    [DllImport("kernel32.dll", EntryPoint = "OutputDebugString", CharSet = CharSet.Unicode)]
    public static extern void OutputDebugString(string message);

    public static LogRole GetLogRole() => role;
    private static void SetLogRole(LogRole a) => role = a;

    public static BFLogLevelEnum GetLogLevel() => logLevel;
    public static void SetLogLevel(BFLogLevelEnum a) => logLevel = a;

    public static hcf.icN.RE3f GetClientLogLevel() => clientLogLevel;
    private static void SetClientLogLevel(hcf.icN.RE3f a) => clientLogLevel = a;

    public static string GetTarget() => target;
    private static void SetTarget(string a) => target = a;

    /// <summary>
    /// Runs once before first use; if IsInitializing is already set it returns without reading
    /// anything.
    /// </summary>
    static BFLog()
    {
        if (IsInitializing)
        {
            return;
        }
        try
        {
            IsInitializing = true;
            SetTarget(DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(BFRegistryHiveEnum.LocalMachine, Resources.SOFTWARE_OPENSSH, Resources.TARGET, false));
            // An empty target disables logging: level L0_Disabled and client level NULL, which
            // also makes the role Client below.
            if (GetTarget().Length > 0)
            {
                // The registry integer is read with default 0, and L0_Disabled is passed alongside
                // it to PT1.ETm<BFLogLevelEnum>.PTo to get the level.
                SetLogLevel(PT1.ETm<BFLogLevelEnum>.PTo(
                    DirectNShell.Registry.DirectNShellRegistryTools.JI7D(BFRegistryHiveEnum.LocalMachine, Resources.SOFTWARE_OPENSSH, Resources.CodexWindowsTDHAProxyLoggingLevel, 0, false),
                    BFLogLevelEnum.L0_Disabled, false));
                SetClientLogLevel(hcf.icN.fcB(out _));
            }
            else
            {
                SetLogLevel(BFLogLevelEnum.L0_Disabled);
                SetClientLogLevel(hcf.icN.RE3f.NULL);
            }

            // Server needs both a non-empty target and a non-NULL client level; a target whose
            // hcf.icN.fcB result is NULL still gives Client.
            if (GetTarget().Length > 0 && GetClientLogLevel() != hcf.icN.RE3f.NULL)
            {
                SetLogRole(LogRole.Server);
            }
            else
            {
                SetLogRole(LogRole.Client);
            }
        }
        catch (Exception ex)
        {
            // Any failure resets all four settings, leaving level L0_Disabled, so WriteLog filters
            // out every later message.
            SetLogRole(LogRole.NULL);
            SetLogLevel(BFLogLevelEnum.L0_Disabled);
            SetClientLogLevel(hcf.icN.RE3f.NULL);
            SetTarget("");
            if (Environment.UserInteractive)
            {
                Console.WriteLine(Resources.BFLog__err + ex.Message);
            }
        }
        finally
        {
            // Cleared in finally so WriteLog is not muted forever after a failed read.
            IsInitializing = false;
        }
    }

    /// <summary>
    /// True whenever the level's numeric value is non-zero.
    /// </summary>
    public static bool IsEnabled() => (int)GetLogLevel() != 0;

    private static void CheckConnectionError(Exception x)
    {
        // A null exception also fails the pattern, so only a real WebException is reported, with
        // Error level and the connection-check tag.
        if (x is not System.Net.WebException)
            return;
        xI2H.NI2r.LogException(null, nameof(BFLog), "BFLog.ConnectionErrorCheck", Melvorix.ExceptionHelper.Es9(x, false, true, true, 0),
            Sentry.SentryLevel.Error, null, false, Resources.BFLog_ConnectionErrorCheck_tag);
    }

    public static void InfoTimed(string message, pI31.fI3k timer = null, [CallerMemberName] string callerMemberName = "",
        [CallerFilePath] string callerFilePath = "", [CallerLineNumber] int callerLineNumber = 0)
    {
    }

    /// <summary>
    /// Exceptions of type CBL.OBQ are dropped outright. The default mode turns into Fail when an
    /// exception is given; WriteLog maps any mode still left at InfoUnlessExceptionThenFail to
    /// Info. The statusLog argument only controls the connection check here, because WriteLog
    /// always receives true.
    /// </summary>
    public static void Log(string message = "", Exception ex = null,
        BFLogModeEnum modeAtEnd = BFLogModeEnum.InfoUnlessExceptionThenFail,
        BFLogLevelEnum msgLogLevel = BFLogLevelEnum.L1_Important, bool statusLog = true, bool gRPCSend = true,
        [CallerMemberName] string callerMemberName = "", [CallerFilePath] string callerFilePath = "", [CallerLineNumber] int callerLineNumber = 0)
    {
        if (IsWriting.Value)
        {
            return;
        }

        if (ex is CBL.OBQ)
        {
           return;
        }
        if (statusLog)
        {
            CheckConnectionError(ex);
        }
        if (ex != null && modeAtEnd == BFLogModeEnum.InfoUnlessExceptionThenFail)
        {
            modeAtEnd = BFLogModeEnum.Fail;
        }

        WriteLog(null, false, callerMemberName, callerFilePath, callerLineNumber, message + Environment.NewLine + Melvorix.ExceptionHelper.Es9(ex, false, true, true, 0), true,
            modeAtEnd, msgLogLevel, gRPCSend);
    }

    /// <summary>
    /// Same flow as Log, but it passes page, which on the Server role fills the source and block
    /// fields of the line.
    /// </summary>
    public static void LogPage(rItJ.RIt7 page, string message = "", Exception ex = null,
        BFLogModeEnum modeAtEnd = BFLogModeEnum.InfoUnlessExceptionThenFail,
        BFLogLevelEnum msgLogLevel = BFLogLevelEnum.L1_Important, bool statusLog = true, bool gRPCSend = true,
        [CallerMemberName] string callerMemberName = "", [CallerFilePath] string callerFilePath = "", [CallerLineNumber] int callerLineNumber = 0)
    {
        if (IsWriting.Value)
        {
            return;
        }
        if (ex is CBL.OBQ)
        {
            return;
        }
        if (statusLog)
        {
            CheckConnectionError(ex);
        }
        if (ex != null && modeAtEnd == BFLogModeEnum.InfoUnlessExceptionThenFail)
        {
            modeAtEnd = BFLogModeEnum.Fail;
        }

        WriteLog(page, false, callerMemberName, callerFilePath, callerLineNumber, message + Environment.NewLine + Melvorix.ExceptionHelper.Es9(ex, false, true, true, 0), true,
            modeAtEnd, msgLogLevel, gRPCSend);
    }

    public static void InfoWithCallerIds(string message, string callerIDs, [CallerMemberName] string callerMemberName = "",
        [CallerFilePath] string callerFilePath = "", [CallerLineNumber] int callerLineNumber = 0)
    {
    }

    internal static void WriteLog(rItJ.RIt7 page, bool gRPC_DEBUG, string callerMemberName, string callerFilePath,
                                     int callerLineNumber, string message, bool statusLog, BFLogModeEnum mode,
                                     BFLogLevelEnum debugLevel, bool gRPCSend)
        {
            // Checked before the try block so that a nested call's finally cannot clear the flag
            // that the outer call still holds.
            if (IsWriting.Value)
            {
                return;
            }
            try
            {
                IsWriting.Value = true;
                // Returning inside try still runs finally, so the flag is reset.
                if (IsInitializing)
                    return;

                // A message passes only when neither level is L0_Disabled and the configured level
                // is at or above the message level in enum order. For example, a message at
                // L1_Important is written only if the configured level is L1_Important or higher.
                if (debugLevel == BFLogLevelEnum.L0_Disabled || GetLogLevel() == BFLogLevelEnum.L0_Disabled || GetLogLevel() < debugLevel)
                    return;

                if (mode == BFLogModeEnum.InfoUnlessExceptionThenFail)
                {
                    mode = BFLogModeEnum.Info;
                }

                string callerInfo = GetCallerInfo(callerMemberName, callerFilePath, callerLineNumber);

                if (message == null)
                {
                    message = "";
                }
                // Removes two newline resources from the trimmed message and replaces the
                // vertical_bar_double_quote_ resource with a plain double quote, so the message
                // stays within one line of output.
                message = qMW.QM4.OMi(
                                     qMW.QM4.OMi(qMW.QM4.OMi(message.Trim(), Resources.newline__, "", false),
                                                 Resources.newline_, "", false),
                                     Resources.vertical_bar_double_quote_, "\"", false).Trim();

                string callSource;
                // Any non-Server role, NULL included, takes the Client branch: a lowercased value
                // from bIcc.lIcn.uIcX joined by _AT_ to vyB.xys.hyK's result.
                if (GetLogRole() != LogRole.Server)
                {
                    callSource = bIcc.lIcn.uIcX().ToLowerInvariant() + Resources._AT_ + vyB.xys.hyK(aIRq.lIRa.sINn(), null);
                }
                else if (page != null)
                {
                    callSource = Resources._client_ + ehG.zho.Ghz(page.FnCE());
                }
                else
                {
                    callSource = Resources.source_MEMBER_;
                }

                string suffix;
                // On the client path, the suffix depends on statusLog and ExceptionHelper.ksJ. On
                // the server path, only Warn and Fail get the failure marker.
                if (GetLogRole() != LogRole.Server)
                {
                    if (statusLog && Melvorix.ExceptionHelper.ksJ())
                    {
                        suffix = Melvorix.ExceptionHelper.AsB(Resources.gRPC_SEND_FAIL);
                    }
                    else
                    {
                        suffix = Resources._hideFilePath__;
                    }
                }
                else if (mode == BFLogModeEnum.Warn || mode == BFLogModeEnum.Fail)
                {
                    suffix = Melvorix.ExceptionHelper.AsB(Resources.__FAIL__);
                }
                else
                {
                    suffix = Resources._open_neg_close;
                }

                string blockInfo = "";
                // On the client path, a block is filled in only when BFDataLogging.FITt is true. A
                // server page whose QnCn is Guid.Empty is labelled as a new page.
                if (GetLogRole() != LogRole.Server)
                {
                    if (BFDataFileHandlers.BFDataLogging.FITt())
                    {
                        blockInfo = XI11.nI1k.lI1e();
                    }
                }
                else if (page == null)
                {
                    blockInfo = XI11.nI1k.lI1e();
                }
                else if (page.QnCn() == Guid.Empty)
                {
                    blockInfo = Resources.source_NEW_PAGE_;
                }
                else
                {
                    blockInfo = Resources._html__ + ehG.zho.Ghz(page.QnCn());
                }

                // Keeps the block field from being empty so the fields still line up.
                if (blockInfo.Length == 0)
                {
                    blockInfo = Resources._dash;
                }

                // Arguments are size hints: literal length and number of formatted parts. Field
                // order: timestamp, upper-cased mode, numeric level, source, caller, block,
                // message wrapped in openbase/closeBase, then suffix.
                var log = new DefaultInterpolatedStringHandler(2, 14);
                log.AppendFormatted(DateTime.Now.ToString(Resources._yyyyMMdd_HHmmssFFFFFFF, CultureInfo.InvariantCulture));
                log.AppendFormatted(Resources.char_scol);
                log.AppendFormatted(mode.ToString().ToUpperInvariant());
                log.AppendLiteral(Resources._colon_space_);
                log.AppendFormatted(o5T.t5X.e52((int)debugLevel, null));
                log.AppendFormatted(Resources.char_scol);
                log.AppendFormatted(callSource);
                log.AppendFormatted(Resources.char_scol);
                log.AppendFormatted(callerInfo);
                log.AppendFormatted(Resources.char_scol);
                log.AppendFormatted(blockInfo);
                log.AppendFormatted(Resources.openbase);
                log.AppendFormatted(message);
                log.AppendFormatted(Resources.closeBase);
                log.AppendFormatted(suffix);

                var log1 = log.ToStringAndClear();

                // Server lines go to sI27.xI2O along with gRPCSend. Client lines are written only
                // when zIfU.BFData.TIsX exists and are otherwise dropped silently; gRPC_DEBUG is
                // used only on that client path.
                if (GetLogRole() == LogRole.Server)
                {
                    sI27.xI2O.WriteCALLEDBYBFLOGONLY(log1, message, mode, gRPCSend);
                }
                else if (zIfU.BFData.TIsX != null)
                {
                    BFDataFileHandlers.BFDataLogging.WriteCALLEDBYBFLOGONLY(zIfU.BFData.TIsX, gRPC_DEBUG, log1, message, mode);
                }
            }
            catch (Exception ex)
            {
                // Logging failures are swallowed so callers never see an exception from a log
                // call; they are echoed to the console only in interactive sessions.
                if (Environment.UserInteractive)
                {
                    Console.WriteLine(Resources.BFLog__err + ex.Message);
                }
            }
            finally
            {
                IsWriting.Value = false;
            }
        }

    /// <summary>
    /// Builds the caller label from the compiler-supplied caller attributes; null inputs are
    /// treated as empty strings.
    /// </summary>
    public static string GetCallerInfo(string callerMemberName, string callerFilePath, int callerLineNumber)
    {
        if (callerMemberName == null)
        {
            callerMemberName = "";
        }

        string fileName;
        if (callerFilePath == null)
        {
            fileName = "";
        }
        else
        {
            fileName = bIcc.lIcn.GetFileNameNoExtension(callerFilePath);
        }

        // Strips three resource substrings from the file name. If nothing remains, the
        // _unknown_file label is used so the field is never blank.
        fileName = qMW.QM4.OMi(qMW.QM4.OMi(qMW.QM4.OMi(fileName, Resources.iti, "", false), Resources.ITI, "", false),
                             Resources.Laquo, "", false).Trim();
        if (fileName.Length == 0)
        {
            fileName = Resources._unknown_file;
        }
        callerMemberName = qMW.QM4.OMi(
                                      qMW.QM4.OMi(
                                                  qMW.QM4.OMi(callerMemberName, Resources._, "",
                                                              false), Resources.newline__, "", false),
                                      Resources.c1111111, "", false).Trim();
        // With no member name the result is the file name alone, with no member or line number.
        if (callerMemberName.Length <= 0)
        {
            return fileName;
        }

        if (qMW.QM4.EqualsOrdinalIgnoreCase(callerMemberName, Resources.Main))
            callerMemberName = Resources._255Main;
        if (qMW.QM4.EqualsOrdinalIgnoreCase(callerMemberName, Resources.DynamicallyInvokedMethod))
            callerMemberName = Resources._235Dynamic;
        return fileName + Resources._AT_ + callerMemberName + Resources._LINE_ + o5T.t5X.e52(callerLineNumber, null);
    }

    internal static string GetMappedName(string mappedName)
    {
        return mappedName;
    }

    /// <summary>
    /// Writes one entry each for role, target, level and client level through xZh, then returns the
    /// text from MZe.
    /// </summary>
    public static string GetLogStatus()
    {
        var sb = new StringBuilder();
        EVDADOR.StringBuilderExtensions.xZh(sb, Resources.CURRENT_LOG_MODE__ + GetLogRole().ToString(), "", "");
        EVDADOR.StringBuilderExtensions.xZh(sb, Resources.CURRENT_CODEX_BITTORRENT_CLIENT__ + GetTarget(), "", "");
        EVDADOR.StringBuilderExtensions.xZh(sb, Resources.CURRENT_LOG_LEVEL__ + GetLogLevel().ToString(), "", "");
        EVDADOR.StringBuilderExtensions.xZh(sb, Resources.CURRENT_CODEX_BITTORRENT_CLIENT_LOG_LEVEL__ + GetClientLogLevel().ToString(), "", "");
        return EVDADOR.StringBuilderExtensions.MZe(sb);
    }

    /// <summary>
    /// NULL is set only when initialization fails; WriteLog treats every role other than Server the
    /// same way as Client.
    /// </summary>
    public enum LogRole
    {
        NULL = 0,
        Client = 1,
        Server = 2,
    }
}
