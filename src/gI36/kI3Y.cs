using System;
using Microsoft.Win32;
using static ElvoRio.BFNativeEnums;

namespace gI36
{
    /// <summary>
    /// A registry key opened for writing, made when it is not there, for the native calls that
    /// take a key handle (DI3d): the copy target of DirectNShellRegistryTools.CopyKeyRecursive. Disposing closes the key.
    /// </summary>
    public sealed partial class kI3Y : IDisposable
    {
        private readonly RegistryKey root;
        private readonly RegistryKey key;

        /// <param name="name">What the key is for, named in the error.</param>
        /// <param name="rootKey">The hive the subkey is under.</param>
        /// <param name="subKey">The key's path under the hive.</param>
        /// <param name="throwOnFailure">A key that cannot be made throws; otherwise DI3d stays zero.</param>
        public kI3Y(string name, RegOpenKey rootKey, string subKey, bool throwOnFailure)
        {
            root = RegistryKey.OpenBaseKey(ToHive(rootKey), RegistryView.Default);
            key = root.CreateSubKey(subKey, true);
            if (key == null && throwOnFailure)
            {
                root.Dispose();
                throw new Exception(name + ": registry key could not be made: " + rootKey + "\\" + subKey);
            }
            DI3d = key == null ? IntPtr.Zero : key.Handle.DangerousGetHandle();
        }

        /// <summary>The open key's handle (HKEY).</summary>
        public IntPtr DI3d { get; }

        public void Dispose()
        {
            key?.Dispose();
            root.Dispose();
        }

        internal static RegistryHive ToHive(RegOpenKey rootKey)
        {
            switch (rootKey)
            {
                case RegOpenKey.HKEY_CLASSES_ROOT: return RegistryHive.ClassesRoot;
                case RegOpenKey.HKEY_CURRENT_USER: return RegistryHive.CurrentUser;
                case RegOpenKey.HKEY_LOCAL_MACHINE: return RegistryHive.LocalMachine;
                case RegOpenKey.HKEY_USERS: return RegistryHive.Users;
                case RegOpenKey.HKEY_CURRENT_CONFIG: return RegistryHive.CurrentConfig;
                default: throw new ArgumentOutOfRangeException(nameof(rootKey), rootKey.ToString());
            }
        }
    }
}
