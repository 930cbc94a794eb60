using System;
using System.Runtime.InteropServices;

namespace ElvoRio
{
    public static partial class BFNativeMethods
    {
        /// <summary>With all arguments null (IntPtr.Zero): applies the display changes staged in the registry.</summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "ChangeDisplaySettingsExW")]
        public static extern BFNativeEnums.ChangeDisplaySettingsExReturnCodesEnum ChangeDisplaySettingsExW(IntPtr deviceName, IntPtr devMode, IntPtr hwnd, BFNativeEnums.ChangeDisplaySettingsExFlagsEnum flags, IntPtr lParam);

        /// <summary>Sets (or, with CDS_UPDATEREGISTRY | CDS_NORESET, stages) the mode of one display device (\\.\DISPLAYn).</summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "ChangeDisplaySettingsExW")]
        public static extern BFNativeEnums.ChangeDisplaySettingsExReturnCodesEnum ChangeDisplaySettingsExW(string deviceName, ref BFNativeStructs.DEVMODE_NOUNIONSW devMode, IntPtr hwnd, BFNativeEnums.ChangeDisplaySettingsExFlagsEnum flags, IntPtr lParam);
    }
}
