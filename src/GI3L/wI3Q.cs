using System;
using Microsoft.Win32;
using static ElvoRio.BFNativeEnums;

namespace GI3L
{
    /// <summary>
    /// An existing registry key opened for reading, for the native calls that take a key handle
    /// (SI34): the copy source of DirectNShellRegistryTools.CopyKeyRecursive. Disposing closes the key.
    /// </summary>
    public sealed partial class wI3Q : IDisposable
    {
        private readonly RegistryKey root;
        private readonly RegistryKey key;

        /// <param name="name">What the key is for, named in the error.</param>
        /// <param name="rootKey">The hive the subkey is under.</param>
        /// <param name="subKey">The key's path under the hive.</param>
        /// <param name="throwIfMissing">A key that is not there throws; otherwise SI34 stays zero.</param>
        public wI3Q(string name, RegOpenKey rootKey, string subKey, bool throwIfMissing)
        {
            root = RegistryKey.OpenBaseKey(gI36.kI3Y.ToHive(rootKey), RegistryView.Default);
            key = root.OpenSubKey(subKey, false);
            if (key == null && throwIfMissing)
            {
                root.Dispose();
                throw new Exception(name + ": registry key not found: " + rootKey + "\\" + subKey);
            }
            SI34 = key == null ? IntPtr.Zero : key.Handle.DangerousGetHandle();
        }

        /// <summary>The open key's handle (HKEY).</summary>
        public IntPtr SI34 { get; }

        public void Dispose()
        {
            key?.Dispose();
            root.Dispose();
        }
    }
}
