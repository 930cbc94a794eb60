namespace ElvoRio
{
    /// <summary>
    /// Windows calls that are not documented (exported by ordinal or undocumented names in
    /// dwmapi, user32 and uxtheme), and documented ones the callers mark not to be used. Each is a
    /// DllImport; under Mono the call throws and the callers' catch logs it.
    /// </summary>
    public static partial class BFNativeMethodsUNDOC
    {
        /// <summary>Sets a window composition attribute (user32, undocumented); the data is the attribute's value.</summary>
        [DllImport("user32.dll", EntryPoint = "SetWindowCompositionAttribute", SetLastError = true)]
        public static extern BFNativeEnums.HResultCodesEnum SetWindowCompositionAttribute(nint hwnd, ref uint data);

        /// <summary>Turns Aero Peek's live preview on or off for a window or the desktop (dwmapi ordinal 113, Windows 10's form with the last argument).</summary>
        [DllImport("dwmapi.dll", EntryPoint = "#113", SetLastError = true)]
        public static extern BFNativeEnums.HResultCodesEnum DwmpActivateLivePreview_WIN10(uint peekOn, nint hPeekWindow, nint hTopmostWindow, uint peekType, int newForWin10);

        /// <summary>The DWM's colourization parameters (dwmapi ordinal 127).</summary>
        [DllImport("dwmapi.dll", EntryPoint = "#127", SetLastError = true)]
        public static extern BFNativeEnums.HResultCodesEnum DwmGetColorizationParameters(out BFNativeStructs.DWMCOLORIZATIONPARAMS parameters);

        /// <summary>Sets the DWM's colourization parameters (dwmapi ordinal 131).</summary>
        [DllImport("dwmapi.dll", EntryPoint = "#131", SetLastError = true)]
        public static extern BFNativeEnums.HResultCodesEnum DwmSetColorizationParameters(ref BFNativeStructs.DWMCOLORIZATIONPARAMS parameters, uint unknown);

        /// <summary>The user's accent colour preference (uxtheme, Windows 10 and later).</summary>
        [DllImport("uxtheme.dll", EntryPoint = "GetUserColorPreference", SetLastError = true)]
        public static extern BFNativeEnums.HResultCodesEnum UxThemeGetUserColorPreferenceWIN10(ref BFNativeStructs.IMMERSIVE_COLOR_PREFERENCE preference, [MarshalAs(UnmanagedType.Bool)] bool forceReload);

        /// <summary>Sets the user's accent colour preference (uxtheme, Windows 10 and later).</summary>
        [DllImport("uxtheme.dll", EntryPoint = "SetUserColorPreference", SetLastError = true)]
        public static extern BFNativeEnums.HResultCodesEnum UxThemeSetUserColorPreferenceWIN10(ref BFNativeStructs.IMMERSIVE_COLOR_PREFERENCE preference, [MarshalAs(UnmanagedType.Bool)] bool forceCommit);

        /// <summary>The DWM's colourization colour and its second value (dwmapi DwmGetColorizationColor; marked not to be used).</summary>
        [DllImport("dwmapi.dll", EntryPoint = "DwmGetColorizationColor", SetLastError = true)]
        public static extern BFNativeEnums.HResultCodesEnum DwmGetColorizationColorDONOTUSE(out uint colorization, out uint afterglow);
    }
}
