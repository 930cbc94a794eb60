namespace ElvoRio
{
    public static partial class BFNativeEnums
    {
        /// <summary>The predefined registry root keys (HKEY) as the native registry calls take them.</summary>
        public enum RegOpenKey : uint
        {
            HKEY_CLASSES_ROOT = 0x80000000,
            HKEY_CURRENT_USER = 0x80000001,
            HKEY_LOCAL_MACHINE = 0x80000002,
            HKEY_USERS = 0x80000003,
            HKEY_CURRENT_CONFIG = 0x80000005
        }
    }
}
