/*
 * Starts external programs by several routes: CreateProcess for .cmd and .bat files,
 * ShellExecuteEx for other files and for elevation through the runas verb, CreateProcessWithLogonW
 * for another account, the desktop Explorer's shell dispatch object for a start that takes
 * Explorer's token, and the application activation manager for apps given by id. StartProcessSmart
 * either waits on the calling thread or hands the work to a thread through bfData, and
 * StartProcessDuplicate reads the path, app id and arguments of a window's process and starts it
 * again. Methods named NeedDispose return a SafeFileHandle whose ownership of the process handle
 * depends on the route taken. Each method that starts a process catches its own exceptions and
 * reports failure as false, a zero id or a zero handle, so callers check results instead of
 * catching.
 */
using System.IO;
using System;
using System.Text;
using ElvoRio;
using System.Runtime.InteropServices;
using static ElvoRio.BFNativeStructs;
using static ElvoRio.BFNativeEnums;
using static ElvoRio.BFNativeInterfaces;
using static ElvoRio.BFPublicEnums;
using System.Windows.Forms;
using System.Runtime.InteropServices.ComTypes;
using System.Diagnostics;
using ElvoRio.BFPublicClasses;
using System.Security;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using BFDebugger = DirectNCore.L;
using NativeThreads = XI11.nI1k;
using BFTimeSpan = FS5.cSh;
using ProcessElevation = Trp.crw;

namespace GarneNix
{
    /// <summary>
    /// Process-related tools.
    /// </summary>
    [SuppressUnmanagedCodeSecurityAttribute()]
    public abstract partial class ProcessTools
    {
        #region Methods
        /// <summary>
        /// Start a process; wait for it when a timeout is given, otherwise start it on a new thread.
        /// </summary>
        public static void StartProcessSmart(BFData bfData, string processPath, string processArgs, BFTimeSpan blockWaitTimeout)
        {
            # region Functions

            try
            {
                # region Send log

                BFDebugger.Log($"Processing process '{processPath} {processArgs}'...");

                # endregion

                // A positive timeout means the caller wants to block, so the work runs on this
                // thread with isRunningOnNewThread false; any other timeout queues the same call
                // on a thread and returns at once.
                if (blockWaitTimeout.IsPositive())
                {
                    StartProcessSmartTHREAD(processPath, processArgs, blockWaitTimeout, false);
                }
                else
                {
                    # region Start in new thread

                    // The duplicate mode is AllowDuplicates, so repeated calls for the same path
                    // each queue their own start.
                    bfData.EIsh().AddThreadSta(() => StartProcessSmartTHREAD(processPath, processArgs, blockWaitTimeout, true), "Start process smart", BFThreadManagerDuplicateModeEnum.AllowDuplicates, "");

                    # endregion
                }
            }
            catch (Exception ex)
            {
                // StartProcessSmartTHREAD catches its own failures, so this catch is reached only
                // by failures outside it, such as those from bfData.EIsh() or AddThreadSta.
                BFDebugger.Log($"Couldn't start process '{processPath} {processArgs}'...", ex);
            }

            # endregion
        }

        /// <summary>
        /// Does the actual start for StartProcessSmart and, unless the Explorer route succeeds,
        /// waits for the started process up to blockWaitTimeout.
        /// </summary>
        private static void StartProcessSmartTHREAD(string processPath, string processArgs, BFTimeSpan blockWaitTimeout, bool isRunningOnNewThread)
        {
            try
            {
                // The Explorer route is tried only when the PATHEXT check fails and the path is
                // not an .appx or .appxbundle package; when it returns true the method ends
                // without waiting, because that route gives back no process handle to wait on.
                if (NativeFiles.IsExecutableFileInPathSemicolonListPATHEXT(processPath, processArgs) == false)
                {
                    if (processPath.EndsWithOrdinalIgnoreCase(L.fileExtensionApplicationAppx, L.fileExtensionApplicationAppxbundle) == false)
                    {
                        if (StartProcessUnelevatedThroughExplorer(processPath, processArgs))
                        {
                            return;
                        }
                    }
                }

                // Reached when the Explorer route was skipped or returned false; if the PATHEXT
                // check passed, StartProcessDirectNeedDispose takes its app-id branch and hands
                // processArgs, not processPath, to StartUniversalAppById.
                using (SafeFileHandle processHandle = StartProcessDirectNeedDispose(processPath, out _, processArgs))
                {
                    if (isRunningOnNewThread)
                    {
                        // The pause happens only on the worker thread, before waiting on the
                        // handle.
                        NativeThreads.Sleep(BFTimeSpan.OSi(15m), false);
                    }

                    # region Method - Wait

                    // A false wait result becomes an exception that the catch below takes, so the
                    // caller of StartProcessSmart never sees it.
                    if (processHandle.WaitForProcessExit(blockWaitTimeout, out _) == false)
                    {
                        throw new Exception($"Failed to start Process_2 '{processPath} {processArgs}'.");
                    }

                    # endregion
                }
            }
            catch (Exception ex)
            {
                BFDebugger.Log($"Couldn't start process '{processPath} {processArgs}'...", ex);
            }
        }

        /// <summary>
        /// Get the folder of a file, the folder itself, or an empty string.
        /// </summary>
        public static string GetDirectoryName(string path)
        {
            // The file check comes first, so an existing file gives its folder; an existing folder
            // is returned as it is, and anything else, such as a URI or a missing path, gives an
            // empty string.
            if (path.IsFileExists(false))
            {
                return path.GetFileFolder();
            }

            if (path.IsFolderExists(false))
            {
                return path;
            }

            return "";
        }

        /// <summary>
        /// Fixed pause used by StartProcessAsAdministrator after every start it reports as
        /// successful, whether or not it waited.
        /// </summary>
        public static void SleepAfterProcessStart()
        {
            NativeThreads.Sleep(2500u, false);
        }

        /// <summary>
        /// Open a settings URI through the shell.
        /// </summary>
        public static bool StartMsSettingsUri(string uri, string reason)
        {
            # region Functions

            try
            {
                // The URI is passed as the file with no arguments and the NULL verb, so the shell
                // opens it with its default handler; StartProcessShellExecuteNoWait then fills the
                // working folder from GetDirectoryName, which gives an empty string for a URI that
                // is neither a file nor a folder.
                return StartProcessShellExecuteNoWait(uri, "", "", ShellExecuteVerbEnum.NULL, ShowWindowEnum.SW_SHOWNORMAL);
            }
            catch (Exception ex)
            {
                BFDebugger.Log("Couldn't open settings " + uri.QuoteString() + " for " + reason, ex);
                return false;
            }

            # endregion
        }

        /// <summary>
        /// Start a process and do not wait for it.
        /// </summary>
        public static bool StartProcessDirect(string file, out PROCESS_INFORMATION? processInfo, string args = "", string workingFolder = "", ShowWindowEnum windowStyle = ShowWindowEnum.SW_SHOWNORMAL)
        {
            # region Functions

            try
            {
                // The using disposes the returned handle right after the check; on the
                // ShellExecute route that handle owns the process handle, so it is closed here,
                // while on the .cmd/.bat route it does not, and processInfo carries the raw
                // handles.
                using (SafeFileHandle shellExecuteInfoDotProcessHandle = StartProcessDirectNeedDispose(file, out processInfo, args, workingFolder, windowStyle))
                {
                    // Success means a non-zero handle. The Store path inside returns a zero
                    // handle, so those starts report false even when they worked.
                    return shellExecuteInfoDotProcessHandle.GetHandleValue() != IntPtr.Zero;
                }
            }
            catch (Exception ex)
            {
                BFDebugger.Log("Process start error at " + file, ex);
                // processInfo must be assigned before returning; null here means the start failed
                // or went through a route that gives no process information.
                processInfo = null;
                return false;
            }

            # endregion
        }

        /// <summary>
        /// Starts a file and returns a handle to the started process, choosing the route by the
        /// file: the PATHEXT check sends args to app activation, .cmd and .bat files go through
        /// CreateProcess, and all other files go through ShellExecuteEx. The CreateProcess route
        /// returns a handle that does not own hProcess, while the ShellExecute route returns one
        /// that does; on any failure the result is a non-owning zero handle with a null
        /// processInfo.
        /// </summary>
        [SuppressUnmanagedCodeSecurity()]
        public static SafeFileHandle StartProcessDirectNeedDispose(string file, out PROCESS_INFORMATION? processInfo, string args = "", string workingFolder = "", ShowWindowEnum windowStyle = ShowWindowEnum.SW_SHOWNORMAL, bool forceNewConsoleWindowFlag = false, bool inheritHandles = false, IntPtr? handleStdError = null, IntPtr? handleStdOutput = null, IntPtr? handleStdInput = null)
        {
            # region Functions

            try
            {
                // A null, empty or blank file throws into the catch below, which returns the zero
                // handle.
                if (string.IsNullOrWhiteSpace(file))
                {
                    throw new Exception("File must not be empty.");
                }


                if (NativeFiles.IsExecutableFileInPathSemicolonListPATHEXT(file, args))
                {
                    // The result of StartUniversalAppById is not checked, and no process handle is
                    // kept from this branch.
                    StartUniversalAppById(args, out _);
                    processInfo = null;
                    return new SafeFileHandle("", ownsHandle: false);
                }
                else
                {
                    # region Set

                    // Only a blank working folder is replaced; a given folder is passed on
                    // unchanged even if it does not exist.
                    workingFolder = string.IsNullOrWhiteSpace(workingFolder) ? GetDirectoryName(file) : workingFolder;

                    # endregion

                    #region Console

                    // Only .cmd and .bat files go through CreateProcess. Every other file goes
                    // through the shell, and the caller gets back a handle that owns the shell's
                    // process handle and a null processInfo.
                    if (file.EndsWithOrdinalIgnoreCase(L.fileExtensionConsoleApplicationCMD) == false &&
                        file.EndsWithOrdinalIgnoreCase(L.fileExtensionConsoleApplicationBAT) == false)
                    {
                        processInfo = null;

                        return StartProcessShellExecuteNeedDispose(file, args, workingFolder, ShellExecuteVerbEnum.NULL, windowStyle);
                    }
                    else
                    {
                        BFDebugger.Log
                        (
                            "Starting process... "
                            + file + L.and
                            + args + L.and
                            + workingFolder + L.and
                            + windowStyle.ToString()
                        );

                        // The block is disposed when this using ends, after CreateProcess has
                        // returned; its LpEnvironment decides below whether the Unicode
                        // environment flag is set.
                        using (EnvironmentBlock environmentBlock = new EnvironmentBlock(false))
                        {
                            StartupInfoFlagsEnum startupInfoFlags = StartupInfoFlagsEnum.STARTF_USESHOWWINDOW;

                            // Unset handles are turned into IntPtr.Zero so the check below can
                            // compare all three against zero and the ?? fallbacks in the struct
                            // never see null.
                            if (handleStdError == null) handleStdError = IntPtr.Zero;
                            if (handleStdOutput == null) handleStdOutput = IntPtr.Zero;
                            if (handleStdInput == null) handleStdInput = IntPtr.Zero;

                            // STARTF_USESTDHANDLES is set when any one of the three handles is
                            // given; the handles not given are still passed as zero.
                            if (handleStdError != IntPtr.Zero || handleStdOutput != IntPtr.Zero || handleStdInput != IntPtr.Zero)
                            {
                                startupInfoFlags |= StartupInfoFlagsEnum.STARTF_USESTDHANDLES;
                            }

                            // cb must equal the struct size for CreateProcess to accept the
                            // struct, and wShowWindow is honoured only because
                            // STARTF_USESHOWWINDOW is set.
                            STARTUPINFO startupInfo = new STARTUPINFO
                            {
                                cb = (uint)Marshal.SizeOf(typeof(STARTUPINFO)),
                                dwFlags = startupInfoFlags,
                                wShowWindow = (ushort)windowStyle,
                                hStdError = handleStdError ?? IntPtr.Zero,
                                hStdOutput = handleStdOutput ?? IntPtr.Zero,
                                hStdInput = handleStdInput ?? IntPtr.Zero,
                            };

                            // Every start gets a new process group; CREATE_UNICODE_ENVIRONMENT is
                            // required when a Unicode environment block is passed, and a new
                            // console is created only on request.
                            CreateProcessFlagsEnum createProcessFlags = CreateProcessFlagsEnum.CREATE_NEW_PROCESS_GROUP;
                            if (environmentBlock.LpEnvironment != IntPtr.Zero)
                            {
                                createProcessFlags |= CreateProcessFlagsEnum.CREATE_UNICODE_ENVIRONMENT;
                            }
                            if (forceNewConsoleWindowFlag)
                            {
                                createProcessFlags |= CreateProcessFlagsEnum.CREATE_NEW_CONSOLE;
                            }
                            // With a null application name, CreateProcess takes the program from
                            // the first token of the command line, so the file is wrapped in
                            // L.dquote and followed by L.space and args, keeping a path with
                            // spaces as one token.
                            if (BFNativeMethods.CreateProcess(null!, L.dquote + file + L.dquote + L.space + args, IntPtr.Zero, IntPtr.Zero, inheritHandles, createProcessFlags, environmentBlock.LpEnvironment, workingFolder, ref startupInfo, out var processINFORMATION) == false)
                            {
                                // The failure code is taken before any cleanup call runs, so that
                                // cleanup cannot change it.
                                HResultCodesEnum apiFailedResult = gILf.rILN.GILB();

                                // Close.
                                SafeFileHandle.BF_CloseHandle_Full(processINFORMATION.hProcess);

                                // A start that needs elevation is handed to the shell with the
                                // same file, arguments, folder and window style; processInfo is
                                // null and the returned handle owns the shell's process handle.
                                if (apiFailedResult == HResultCodesEnum.ERROR_ELEVATION_REQUIRED)
                                {
                                    processInfo = null;
                                    var asAdminLinkVersionHandle = StartProcessShellExecuteNeedDispose(file, args, workingFolder, ShellExecuteVerbEnum.NULL, windowStyle);
                                    return asAdminLinkVersionHandle;
                                }
                                else
                                {
                                    // Any other failure code throws into the catch below, which
                                    // returns the zero handle.
                                    throw new Exception("CreateProcess API failed. Code: " + apiFailedResult.ToString());
                                }
                            }

                            // On success processInfo holds the whole CreateProcess result,
                            // including the thread handle and both ids.
                            processInfo = processINFORMATION;

                            // The wrapper does not own hProcess, so disposing it does not close
                            // the process handle; the handles in processInfo stay with the caller.
                            var processINFORMATIONhProcessSafeFileHandle = new SafeFileHandle("", processINFORMATION.hProcess, ownsHandle: false);
                            return processINFORMATIONhProcessSafeFileHandle;
                        }
                    }

                    #endregion
                }
            }
            catch (Exception ex)
            {
                BFDebugger.Log("Process start error 1 at " + file, ex);

                processInfo = null;
                return new SafeFileHandle("", IntPtr.Zero, ownsHandle: false);
            }

            # endregion
        }

        /// <summary>
        /// Starts a file under the given user, domain and password through CreateProcessWithLogonW,
        /// with the file as application name and args as command line, no creation flags and no
        /// environment block. On success processID holds the new process id and the returned handle
        /// owns the process handle; on failure processID is 0 and the handle is a non-owning zero
        /// handle.
        /// </summary>
        [SuppressUnmanagedCodeSecurity()]
        public static SafeFileHandle StartProcessDirectWithLogonNeedDispose(string username, string domain, string password, CreateProcessWithLogonLogonFlagsEnum logonFlags, string file, string args, string workingFolder, ShowWindowEnum windowStyle, out uint processID)
        {
            STARTUPINFO startupInfo = new STARTUPINFO();

            # region Functions

            try
            {
                if (string.IsNullOrWhiteSpace(file))
                {
                    throw new Exception(string.Format("File must not be empty."));
                }

                //// (Note) START OF Set values.

                if (string.IsNullOrWhiteSpace(workingFolder))
                {
                    // A blank working folder is replaced by the file's folder, or by an empty
                    // string when GetDirectoryName finds neither file nor folder.
                    workingFolder = GetDirectoryName(file);
                }

                //// (Note) END OF Set values.

                //// (Note) START OF Processing.

                startupInfo.cb = (uint)Marshal.SizeOf(startupInfo);
                // STARTF_USESHOWWINDOW must be set for the window style in wShowWindow to take
                // effect.
                startupInfo.dwFlags = StartupInfoFlagsEnum.STARTF_USESHOWWINDOW;
                startupInfo.wShowWindow = (ushort)windowStyle;
                bool createProcessWithLogonResult = BFNativeMethods.CreateProcessWithLogonW(username, domain, password, logonFlags, file, args, CreateProcessFlagsEnum.NULL, IntPtr.Zero, workingFolder, ref startupInfo, out var processInfo);

                // This entry is written before the result is checked, so it appears for failed
                // starts too.
                BFDebugger.Log("Starting process Logon... " + file + L.and + args + L.and + workingFolder + L.and + windowStyle.ToString());

                if (createProcessWithLogonResult == false)
                {
                    throw new Exception("CreateProcessWithLogonW result error.");
                }

                // Only the process handle is wrapped below; the thread handle in processInfo is
                // not.
                processID = processInfo.dwProcessId;

                return new SafeFileHandle("", processInfo.hProcess, ownsHandle: true); // (NOTE) This handle needs to be disposed by caller.

                //// (Note) END OF Processing.
            }
            catch (Exception ex)
            {
                BFDebugger.Log($"Process start error 2 at " + file, ex);
                processID = 0;
                return new SafeFileHandle("", IntPtr.Zero, ownsHandle: false);
            }

            # endregion
        }

        /// <summary>
        /// Start a process and do not wait for it.
        /// </summary>
        public static bool StartProcessDuplicate(BFData bfData, IntPtr windowHandle, bool asAdmin)
        {
            # region Functions

            try
            {
                string path = bfData.wIsi().GetProcessMainFileName(windowHandle, out uint processID, aIRq.lIRa.tEwG.Default);

                // An empty path throws into the catch below, so the method returns false.
                if (path.Length == 0)
                {
                    throw new Exception($"File cannot be empty.");
                }

                string appID = bfData.wIsi().GetProcessAppIdFromIAppResolver(processID);

                // Both conditions are needed: an app id alone, or a host path alone, falls through
                // to a normal start of the path.
                if (appID.Length > 0 && NativeFiles.IsUniversalAppHostFile(bfData, path))
                {
                    return StartUniversalAppById(appID, out _);
                }

                string arguments = bfData.wIsi().GetProcessCommandLineArgs(processID);

                // For a path ending with L.processDirectiveUAP, and for a window whose class is
                // L.windowClassApplicationFrame, the read arguments are dropped and the path is
                // started with none.
                if (path.EndsWithOrdinalIgnoreCase(L.processDirectiveUAP))
                {
                    BFDebugger.Log("Arguments ignored for universal app host: " + arguments.QuoteString());
                    arguments = "";
                }

                if (HIo5.gIoh.DIoZ(windowHandle).EqualsOrdinalIgnoreCase(L.windowClassApplicationFrame))
                {
                    BFDebugger.Log("Arguments ignored for application frame window: " + arguments.QuoteString());
                    arguments = "";
                }

                BFDebugger.Log($"Starting process... " +
                    $"asAdmin={asAdmin.ToStringQuoted()}, " +
                    $"path={path}, " +
                    $"arguments={arguments}");

                if (asAdmin)
                {
                    // The administrator route passes BFTimeSpan.Empty as the timeout and asks for
                    // the error message when not admin with UAC disabled.
                    return StartProcessAsAdministrator(bfData, path, arguments, BFTimeSpan.Empty, true, out _, out _);
                }

                // The Explorer route is tried first, and StartProcessDirect runs only when it
                // returns false.
                if (StartProcessUnelevatedThroughExplorer(path, arguments))
                {
                    return true;
                }

                return StartProcessDirect(path, out _, arguments);
            }
            catch (Exception ex)
            {
                BFDebugger.Log("", ex);
                return false;
            }

            # endregion
        }

        /// <summary>
        /// Starts a file through the shell with the runas verb when the current process is not an
        /// administrator, or with the NULL verb when it already is. A positive timeout waits on the
        /// process handle and a timeout becomes a failure; afterwards SleepAfterProcessStart pauses
        /// before returning. exitCode is set to 0 on success and int.MinValue on failure, and error
        /// holds text built by Melvorix.ExceptionHelper.Es9 from the caught exception.
        /// </summary>
        [SuppressUnmanagedCodeSecurity()]
        public static bool StartProcessAsAdministrator(BFData bfData, string filename, string arguments, BFTimeSpan timeout, bool showErrorOnNonAdminWithUACDisabled, out int exitCode, out string error)
        {
            # region Variables

            ShellExecuteVerbEnum verbDotRunAsSet = ShellExecuteVerbEnum.NULL;

            # endregion

            # region Functions

            try
            {
                filename.IsFileExists(true);

                verbDotRunAsSet = ShellExecuteVerbEnum.NULL;

                if (ProcessElevation.IsAdministrator == false)
                {
                    // The error is shown only when asked for and UAC is off; the start is still
                    // attempted afterwards with the runas verb.
                    if (showErrorOnNonAdminWithUACDisabled && ProcessElevation.IsUacEnabled == false)
                    {
                        BFDebugger.Log("Not running as administrator and UAC is disabled.", null, BFLogModeEnum.Fail);
                        PISU.TIS2.ShowError(bfData, null, BFMessageBlockModeEnum.Block, bfData.bIs1().OIdD(ijx.Vj8.Key.Words_ErrorNotAdminUACDisabled), "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false, default(Guid?), true);
                    }

                    verbDotRunAsSet = ShellExecuteVerbEnum.runas;
                }

                // A non-positive timeout starts without a process handle; a positive one needs the
                // owning handle so the wait below has something to wait on.
                if (timeout.IsPositive() == false)
                {
                    StartProcessShellExecuteNoWait(filename, arguments, "", verbDotRunAsSet);
                }
                else
                {
                    using (var resultShellExecuteInfoDotProcessHandle = StartProcessShellExecuteNeedDispose(filename, arguments, "", verbDotRunAsSet))
                    {
                        if (!resultShellExecuteInfoDotProcessHandle.WaitForProcessExit(timeout, out _))
                        {
                            // Thrown into the catch below, so a wait that runs out gives false
                            // with exitCode int.MinValue.
                            throw new Exception("Couldn't wait for exit, timed out.");
                        }
                    }
                }

                SleepAfterProcessStart();
                exitCode = 0;
                error = "";
                return true;
            }
            catch (Exception ex)
            {
                BFDebugger.Log("It's not 1st chance exception of 'Win32Exception' as administrator starting '" + filename + "'.", ex);
                exitCode = int.MinValue;
                error = Melvorix.ExceptionHelper.Es9(ex, false, true, true, 0);
                return false;
            }

            # endregion
        }

        /// <summary>
        /// Starts a file through ShellExecuteEx and returns a handle that owns the process handle
        /// the shell gives back, which the caller must dispose. On failure the result is a
        /// non-owning zero handle.
        /// </summary>
        [SuppressUnmanagedCodeSecurity()]
        public static SafeFileHandle StartProcessShellExecuteNeedDispose(string file, string args = "", string workingFolder = "", ShellExecuteVerbEnum verb = ShellExecuteVerbEnum.NULL, ShowWindowEnum windowStyle = ShowWindowEnum.SW_SHOWNORMAL)
        {
            # region Functions

            try
            {
                if (string.IsNullOrWhiteSpace(file))
                {
                    throw new Exception($"File must not be empty.");
                }

                // When the PATHEXT check passes, nothing is started and a non-owning handle with
                // no process handle is returned.
                if (NativeFiles.IsExecutableFileInPathSemicolonListPATHEXT(file, args))
                {
                    return new SafeFileHandle("", ownsHandle: false);
                }

                if (string.IsNullOrWhiteSpace(workingFolder))
                {
                    workingFolder = GetDirectoryName(file);
                }

                BFDebugger.Log
                (
                    $"Starting process_3...{L.space}"
                    + @file.QuoteString() + L.space
                    + args.QuoteString() + L.space
                    + verb + L.space
                    + windowStyle
                );

                NativeThreads.CheckThreadApartmentForUI(L.nativeApplicationUwp + file);

                SHELLEXECUTEINFO shellExecuteInfo = new SHELLEXECUTEINFO();
                shellExecuteInfo.cbSize = (uint)Marshal.SizeOf(shellExecuteInfo);
                shellExecuteInfo.hwnd = IntPtr.Zero;
                // SEE_MASK_NOCLOSEPROCESS makes the shell return hProcess, SEE_MASK_NOASYNC makes
                // the call finish before it returns, and SEE_MASK_FLAG_NO_UI stops the shell from
                // showing error dialogs; hProcess can still be zero on success when the shell
                // starts no new process.
                shellExecuteInfo.fMask = ShellExecuteInfoMaskEnum.SEE_MASK_NOCLOSEPROCESS | ShellExecuteInfoMaskEnum.SEE_MASK_NOASYNC | ShellExecuteInfoMaskEnum.SEE_MASK_FLAG_NO_UI;
                shellExecuteInfo.lpFile = file;
                shellExecuteInfo.lpParameters = args;
                shellExecuteInfo.lpDirectory = workingFolder;
                shellExecuteInfo.nShow = windowStyle;

                switch (verb)
                {
                    // The NULL verb leaves lpVerb null so the shell uses the default verb; any
                    // other verb is sent as its lower-case enum name, so runas becomes "runas".
                    case ShellExecuteVerbEnum.NULL:
                        shellExecuteInfo.lpVerb = null!;
                        break;
                    default:
                        shellExecuteInfo.lpVerb = verb.ToString().ToLowerInvariant();
                        break;
                }

                if (BFNativeMethods.ShellExecuteEx(ref shellExecuteInfo) == false)
                {
                    HResultCodesEnum apiFailedResult = gILf.rILN.GILB();

                    // A process handle is closed on failure before throwing, since no handle is
                    // returned from this path.
                    if (shellExecuteInfo.hProcess != IntPtr.Zero)
                    {
                        SafeFileHandle.BF_CloseHandle_Full(shellExecuteInfo.hProcess);
                    }

                    throw new Exception("ShellExecuteEx API failed. Code: " + apiFailedResult.ToString());
                }

                // The returned handle owns hProcess, so disposing it closes the process handle.
                return new SafeFileHandle("", shellExecuteInfo.hProcess, ownsHandle: true);
            }
            catch (Exception ex)
            {
                BFDebugger.Log($"Process start error 3 at {file.QuoteString()}", ex);
                return new SafeFileHandle($"", IntPtr.Zero, ownsHandle: false);
            }

            # endregion
        }

        /// <summary>
        /// Start a process through the shell and do not wait for it.
        /// </summary>
        public static bool StartProcessShellExecuteNoWait(string file, string args = "", string workingFolder = "", ShellExecuteVerbEnum verb = ShellExecuteVerbEnum.NULL, ShowWindowEnum windowStyle = ShowWindowEnum.SW_SHOWNORMAL)
        {
            # region Functions

            try
            {
                if (string.IsNullOrWhiteSpace(file))
                {
                    throw new Exception($"File must not be empty.");
                }

                if (string.IsNullOrWhiteSpace(workingFolder))
                {
                    workingFolder = GetDirectoryName(file);
                }

                BFDebugger.Log
                (
                    $"Starting process 3... " +
                    $"file={file.QuoteString()}, " +
                    $"args={args.QuoteString()}, " +
                    $"verb={verb.ToString()}, " +
                    $"windowStyle={windowStyle.ToString()}"
                );

                NativeThreads.CheckThreadApartmentForUI(L.nativeApplicationUwp + file);

                SHELLEXECUTEINFO shellExecuteInfo = new SHELLEXECUTEINFO();
                shellExecuteInfo.cbSize = (uint)Marshal.SizeOf(shellExecuteInfo);
                shellExecuteInfo.hwnd = IntPtr.Zero;
                shellExecuteInfo.fMask = ShellExecuteInfoMaskEnum.SEE_MASK_NOASYNC | ShellExecuteInfoMaskEnum.SEE_MASK_FLAG_NO_UI;
                shellExecuteInfo.lpFile = file;
                shellExecuteInfo.lpParameters = args;
                shellExecuteInfo.lpDirectory = workingFolder;
                shellExecuteInfo.nShow = windowStyle;

                switch (verb)
                {
                    case ShellExecuteVerbEnum.NULL:
                        shellExecuteInfo.lpVerb = null!;
                        break;

                    default:
                        shellExecuteInfo.lpVerb = verb.ToString().ToLowerInvariant();
                        break;
                }

                // Without SEE_MASK_NOCLOSEPROCESS there is no process handle to close here, so
                // failure only throws.
                if (BFNativeMethods.ShellExecuteEx(ref shellExecuteInfo) == false)
                {
                    HResultCodesEnum apiFailedResult = gILf.rILN.GILB();
                    throw new Exception("ShellExecuteEx API failed. Code: " + apiFailedResult.ToString());
                }

                return true;
            }
            catch (Exception ex)
            {
                BFDebugger.Log($"Process start error 3 at " + file.QuoteString(), ex);
                return false;
            }

            # endregion
        }

        /// <summary>
        /// Finds the desktop window through ShellWindows, asks it for its top-level IShellBrowser,
        /// takes the Application object of the active shell view as IShellDispatch2, and calls
        /// ShellExecute on it, so the program is started by Explorer and runs with Explorer's token
        /// rather than the caller's. It returns true once that call returns and false if any COM
        /// step throws; no handle or process id is given back, so callers cannot wait on what it
        /// started.
        /// </summary>
        [SuppressUnmanagedCodeSecurity()]
        public static bool StartProcessUnelevatedThroughExplorer(string processPath, string processArgs = "", string workingDirectory = "")
        {
            # region Variables

            // Standard shell values that select the desktop window and ask FindWindowSW for a
            // dispatch pointer.
            const int CSIDL_DESKTOP = 0;
            const int SWC_DESKTOP = 8;
            const int SWFO_NEEDDISPATCH = 1;

            # endregion

            # region Functions

            try
            {
                using (var shellWindows = new ComObject<BFNativeInterfaces.IShellWindows>(true, "IShellWindows", new BFNativeInterfaces.CShellWindows() as BFNativeInterfaces.IShellWindows))
                {
                    object location = CSIDL_DESKTOP;
                    object empty = new object();

                    using (var serviceProvider = new ComObject<BFNativeInterfaces.IServiceProvider>(true, "IServiceProvider", shellWindows.Get().FindWindowSW(ref location, ref empty, SWC_DESKTOP, out _, SWFO_NEEDDISPATCH)))
                    using (var shellBrowser = new ComObject<BFNativeInterfaces.IShellBrowser>(true, "IShellBrowser"))
                    {
                        Guid SID_STopLevelBrowser = BFNativeInterfaces.SID_STopLevelBrowser;
                        Guid guidOfIShellBrowser = typeof(BFNativeInterfaces.IShellBrowser).GUID;

                        // The service id asks the desktop window for its top-level browser, and
                        // the interface GUID asks for that browser as IShellBrowser.
                        Melvorix.ExceptionHelper.RsC(serviceProvider.Get().QueryService(ref SID_STopLevelBrowser, ref guidOfIShellBrowser, out shellBrowser.Instance), "QueryService", "");

                        #region Process with unelevated privileges

                        Guid guidOfIDispatch = typeof(BFNativeInterfaces.IDispatch).GUID;

                        using (var folderView = new ComObject<BFNativeInterfaces.IShellFolderViewDual>(true, "IShellFolderViewDual", shellBrowser.Get().QueryActiveShellView().GetItemObject(0u, ref guidOfIDispatch)))
                        using (var shellDispatch = new ComObject<BFNativeInterfaces.IShellDispatch2>(true, "IShellDispatch2", folderView.Get().Application))
                        {
                            // An empty operation string makes the shell use the default verb, and
                            // the window is always shown normally, whatever style other methods
                            // use.
                            shellDispatch.Get().ShellExecute(processPath, processArgs, workingDirectory, string.Empty, (object)ShowWindowEnum.SW_SHOWNORMAL);
                        }

                        #endregion
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                BFDebugger.Log($"Process start error 4 at {processPath}, processArgs={processArgs}, workingDirectory={workingDirectory}", ex);
                return false;
            }

            # endregion
        }

        /// <summary>
        /// Activates an app by its id through the application activation manager with no arguments
        /// and no options, returning the new process id. A zero id is treated as failure, so a true
        /// result always comes with a non-zero processId; every failure gives false with processId
        /// set to 0.
        /// </summary>
        public static bool StartUniversalAppById(string universalAppId, out uint processId)
        {
            # region Functions

            try
            {
                BFDebugger.Log($"Starting process 4... " + universalAppId);

                BFStopwatch stopwatch = new BFStopwatch(true, "");

                CApplicationActivationManager pam = new CApplicationActivationManager();

                Melvorix.ExceptionHelper.RsC(pam.ActivateApplication(universalAppId, null, 0, out processId), "ActivateApplication", "");

                // The call can report success without an id, so zero is turned into an exception
                // and the method returns false.
                if (processId == 0)
                {
                    throw new Exception("Activated application but did not get pid.");
                }

                // The elapsed time is taken from the stopwatch started before the activation call.
                BFDebugger.Log("Started process 4 in " + stopwatch.WIid() + ": " + universalAppId);

                return true;
            }
            catch (Exception ex)
            {
                BFDebugger.Log($"Process start error 4 at " + universalAppId, ex);
                processId = 0;
                return false;
            }

            # endregion
        }

        # endregion
    }
}
