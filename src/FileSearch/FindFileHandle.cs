/*
 * Starts a directory listing with FindFirstFileEx and owns the find handle until Dispose calls
 * FindClose. The constructor normalises rootPath, appends a search pattern and returns the first
 * entry through w32fd. Callers continue the listing with Handle. A failed search leaves Handle
 * zero and throws only when required is true. FileFoundCallback describes a callback for each
 * entry, giving path parts, attribute flags, UTC times and the size.
 */
using ElvoRio;
using System;
using static ElvoRio.BFNativeEnums;
using static ElvoRio.BFNativeStructs;

#pragma warning disable SYSLIB1054, CA1401, CA1069, CA2211, CA2101, CS9193, SYSLIB1092, SYSLIB1090

namespace FileSearch
{
    public class FindFileHandle : IDisposable
    {
        internal IntPtr Handle;

        public delegate bool FileFoundCallback(string pathOnly, string filenameOnly, string fileWithPath, bool isHidden, bool isSystem, bool isDirectory,
            bool isReparsePoint, bool isFileOffline, DateTime dateCreatedUtc, DateTime dateModifiedUtc, DateTime dateAccessedUtc, long fileSize);

        internal static FindFileHandle instance;

        internal FindFileHandle(string rootPath, bool searchFolders, bool largerBuffer, bool required, out WIN32_FIND_DATA w32fd)
        {  FnLg.znLS.zY7Q();
            Handle = IntPtr.Zero;
            // The trims and TrimEnd remove surrounding spaces and trailing backslashes before the
            // pattern is appended. For example, a MIcL result of " C:\Temp\ " becomes "C:\Temp".
            string path = bIcc.lIcn.MIcL(rootPath).Trim().TrimEnd('\\').Trim();
            uint buffer = 0;
            // FindExInfoBasic skips the short 8.3 name, so the alternate name field in w32fd comes
            // back empty.
            var level = FINDEX_INFO_LEVELS.FindExInfoBasic;
            // The additional-flags argument is 2 when largerBuffer is set and 0 otherwise.
            if (largerBuffer) buffer = 2;
            var flags = FINDEX_SEARCH_OPS.FindExSearchNameMatch;
            // Limiting to directories is only a hint, and the file system may still return files.
            if (searchFolders) flags = FINDEX_SEARCH_OPS.FindExSearchLimitToDirectories;
            Handle = BFNativeMethods.FindFirstFileEx(path + InH5.AnHh.KnQX(-1093591618 ^ -2140186642 ^ BnLs.inLf.pn4Q.Gn4D), level, out w32fd, flags, IntPtr.Zero, buffer);
            // Both zero and KIQt.NativeValues.LILl count as failure.
            if (Handle != IntPtr.Zero && Handle != KIQt.NativeValues.LILl)
            {
                return;
            }
            else
            {
                Handle = IntPtr.Zero;
                if (required) throw new Exception(InH5.AnHh.KnQX(~-966571984 ^ 1008286786 ^ BnLs.inLf.pn4Q.LnL5));
            }
        }

        public void Dispose()
        {
            // Zeroing after FindClose makes a repeated Dispose do nothing.
            if (Handle != IntPtr.Zero) _ = BFNativeMethods.FindClose(Handle);
            Handle = IntPtr.Zero;
        }

        internal static bool HasNoInstance()
        {
            return instance is null;
        }

        internal static FindFileHandle GetInstance()
        {
            return instance;
        }
    }
}
