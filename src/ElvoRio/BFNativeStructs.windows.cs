/*
 * Mirrors the structures that CreateProcess and ShellExecuteEx take and fill. Each one starts with
 * its byte size (cb or cbSize), which the caller sets before the call, and its string fields
 * marshal as Unicode pointers.
 */
using System;
using System.Runtime.InteropServices;

namespace ElvoRio
{
    public static partial class BFNativeStructs
    {
        /// <summary>STARTUPINFOW (processthreadsapi.h): how CreateProcess shows the new process's window and its standard handles.</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct STARTUPINFO
        {
            /// <summary>
            /// cb must be Marshal.SizeOf(typeof(STARTUPINFO)) before CreateProcess is called.
            /// </summary>
            public uint cb;
            public string lpReserved;
            public string lpDesktop;
            public string lpTitle;
            public uint dwX;
            public uint dwY;
            public uint dwXSize;
            public uint dwYSize;
            public uint dwXCountChars;
            public uint dwYCountChars;
            public uint dwFillAttribute;
            /// <summary>
            /// dwFlags decides which of the other fields count. For example, wShowWindow is read
            /// only with STARTF_USESHOWWINDOW, and the three standard handles only with
            /// STARTF_USESTDHANDLES.
            /// </summary>
            public BFNativeEnums.StartupInfoFlagsEnum dwFlags;
            public ushort wShowWindow;
            public ushort cbReserved2;
            public IntPtr lpReserved2;
            public IntPtr hStdInput;
            public IntPtr hStdOutput;
            public IntPtr hStdError;
        }

        /// <summary>PROCESS_INFORMATION (processthreadsapi.h): the handles and ids of a process CreateProcess started.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct PROCESS_INFORMATION
        {
            /// <summary>
            /// The caller owns both of these open handles and closes them with CloseHandle.
            /// </summary>
            public IntPtr hProcess;
            public IntPtr hThread;
            public uint dwProcessId;
            public uint dwThreadId;
        }

        /// <summary>SHELLEXECUTEINFOW (shellapi.h): what ShellExecuteEx opens, how, and the process handle it gives back.</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct SHELLEXECUTEINFO
        {
            public uint cbSize;
            public BFNativeEnums.ShellExecuteInfoMaskEnum fMask;
            public IntPtr hwnd;
            public string lpVerb;
            public string lpFile;
            public string lpParameters;
            public string lpDirectory;
            public BFNativeEnums.ShowWindowEnum nShow;
            public IntPtr hInstApp;
            public IntPtr lpIDList;
            public string lpClass;
            public IntPtr hkeyClass;
            public uint dwHotKey;
            public IntPtr hIcon;
            /// <summary>
            /// The process handle is filled in only when fMask asks for SEE_MASK_NOCLOSEPROCESS,
            /// and the caller must then close it.
            /// </summary>
            public IntPtr hProcess;
        }
    }
}
