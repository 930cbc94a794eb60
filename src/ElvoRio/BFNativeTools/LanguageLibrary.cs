using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace ElvoRio.BFNativeTools
{
    /// <summary>
    /// A module loaded with LoadLibraryEx (as a data file, to read its string resources, such as a
    /// screen saver's name) and freed again on Dispose. These are Windows calls: under Mono they
    /// throw, and the callers' own catch takes that.
    /// </summary>
    public sealed class LanguageLibrary : IDisposable
    {
        [DllImport("kernel32.dll", EntryPoint = "LoadLibraryExW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr LoadLibraryEx(string lpFileName, IntPtr hFile, BFNativeEnums.LoadLibraryExFlagsEnum dwFlags);

        [DllImport("kernel32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool FreeLibrary(IntPtr hModule);

        [DllImport("user32.dll", EntryPoint = "LoadStringW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int LoadString(IntPtr hInstance, uint uID, StringBuilder lpBuffer, int nBufferMax);

        private readonly string name;

        /// <summary>The loaded module; IntPtr.Zero when loading failed or after Dispose.</summary>
        public IntPtr Handle { get; private set; }

        public string Path { get; }

        /// <summary>
        /// Loads <paramref name="path"/> with <paramref name="flags"/>. <paramref name="name"/> names
        /// the use in error texts. A module that can't be loaded throws when
        /// <paramref name="throwIfFailed"/> is set; otherwise Handle stays IntPtr.Zero.
        /// </summary>
        public LanguageLibrary(string name, string path, BFNativeEnums.LoadLibraryExFlagsEnum flags, bool throwIfFailed)
        {
            this.name = name ?? "";
            Path = path ?? "";
            Handle = LoadLibraryEx(Path, IntPtr.Zero, flags);
            if (Handle == IntPtr.Zero && throwIfFailed)
                throw new Win32Exception(Marshal.GetLastWin32Error(), this.name + ": " + Path);
        }

        /// <summary>
        /// String resource <paramref name="id"/> of the module; "" when the module isn't loaded or has
        /// no such string. <paramref name="reason"/> names the read in error texts.
        /// </summary>
        public string GetResourceString(uint id, string reason)
        {
            if (Handle == IntPtr.Zero)
                return "";
            StringBuilder buffer = new StringBuilder(1024);
            int length = LoadString(Handle, id, buffer, buffer.Capacity);
            return length > 0 ? buffer.ToString(0, length) : "";
        }

        public void Dispose()
        {
            if (Handle != IntPtr.Zero)
            {
                FreeLibrary(Handle);
                Handle = IntPtr.Zero;
            }
        }
    }
}
