/*
 * Wraps DWM calls from dwmapi.dll, several undocumented DWM and UxTheme functions, and DWM
 * registry values in static methods that catch exceptions. On failure each method logs through the
 * local helpers with the caller's reason and, where there is one, a window description, then
 * returns false, an empty struct, Transparent or Black. Returned HRESULTs become bools through
 * Melvorix.ExceptionHelper.ReturnFalseOnError. Checks against BFOSVersionEnum gate the cloaking,
 * colour and live-preview paths, and other versions fall to the failure value. The public Aero
 * colour getters all pass through SafeGetAeroColorWorker to SafeGetAeroColorRealVisible. The Aero
 * Peek helpers share SafeActivateLivePreview, and thumbnail ids from registration are what
 * unregistration takes.
 */
#region

using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using ElvoRio;
using static ElvoRio.BFNativeEnums;
using static ElvoRio.BFNativeStructs;
using static ElvoRio.BFNativeMethodsUNDOC;
using static ElvoRio.BFPublicEnums;

#endregion

namespace WindowsAPIProvider.Win32.DWM;

[SuppressUnmanagedCodeSecurity]
public abstract class DwmMethods {
    /// <summary>
    /// Static reference read by GetInstance and tested by IsInstanceNull; as a static reference
    /// field it holds null until something assigns it.
    /// </summary>
    internal static DwmMethods instance;
    
    /// <summary>
    /// Both overloads bind the same dwmapi entry point. The ref parameter type decides what the
    /// marshaller passes a pointer to: a RECT for bounds attributes or a uint for 32-bit ones.
    /// cbAttribute must be the byte size of that value.
    /// </summary>
    [DllImport("dwmapi.dll", SetLastError = true)]
    private static extern HResultCodesEnum DwmGetWindowAttribute(nint hwnd, DwmGetWindowAttributeEnum dwAttribute, ref RECT pvAttribute, uint cbAttribute);
    [DllImport("dwmapi.dll", SetLastError = true)]
    private static extern HResultCodesEnum DwmGetWindowAttribute(nint hwnd, DwmGetWindowAttributeEnum dwAttribute, ref uint pvAttribute, uint cbAttribute);
    
    /// <summary>
    /// The setter overloads reuse DwmGetWindowAttributeEnum for the attribute id, and every caller
    /// in this class passes 4 as the size, which matches both int and uint.
    /// </summary>
    [DllImport("dwmapi.dll", SetLastError = true)]
    private static extern HResultCodesEnum DwmSetWindowAttribute(nint hwnd, DwmGetWindowAttributeEnum dwAttribute, ref int pvAttribute, uint cbAttribute);
    [DllImport("dwmapi.dll", SetLastError = true)]
    private static extern HResultCodesEnum DwmSetWindowAttribute(nint hwnd, DwmGetWindowAttributeEnum dwAttribute, ref uint pvAttribute, uint cbAttribute);

    [DllImport("dwmapi.dll", SetLastError = true)]
    private static extern HResultCodesEnum DwmExtendFrameIntoClientArea(nint hwnd, ref MARGINS margins);
    
    /// <summary>
    /// The thumbnail id written through the out parameter is the only argument
    /// DwmUnregisterThumbnail takes, so callers must keep it to release the registration later.
    /// </summary>
    [DllImport("dwmapi.dll", SetLastError = true)]
    private static extern HResultCodesEnum DwmRegisterThumbnail(nint hwndDestination, nint hwndSource, out nint phThumbnailId);
    
    [DllImport("dwmapi.dll", SetLastError = true)]
    private static extern HResultCodesEnum DwmUnregisterThumbnail(nint hThumbnailId);

    /// <summary>
    /// Calls the statically imported SetWindowCompositionAttribute with f1 by reference and turns
    /// its result into a bool; an exception is logged at detailed level and yields false.
    /// </summary>
    public static bool SafeSetWindowCompositionAttribute32(nint windowHandle, ref uint f1, string reason) {
        try {
            return Melvorix.ExceptionHelper.ReturnFalseOnError(SetWindowCompositionAttribute(windowHandle, ref f1));
        }
        catch (Exception ex) {
            LogWriteLocalError(nameof(SafeSetWindowCompositionAttribute32), windowHandle, reason, ex, BFLogLevelEnum.L2_Detailed);
            return false;
        }
    }
    
    /// <summary>
    /// pvAttribute is not reset here when the call fails. IsPossiblyWindowVisibleDWM clears its
    /// RECT itself, and SafeGetWindowCaptionButtonBounds ignores the value on failure.
    /// </summary>
    public static bool SafeGetWindowAttribute(nint windowHandle, DwmGetWindowAttributeEnum dwAttribute, ref RECT pvAttribute, uint cbAttribute, string reason) {
        try {
            return Melvorix.ExceptionHelper.ReturnFalseOnError(DwmGetWindowAttribute(windowHandle, dwAttribute, ref pvAttribute, cbAttribute));
        }
        catch (Exception ex) {
            LogWriteLocalError(nameof(SafeGetWindowAttribute), windowHandle, reason, ex, BFLogLevelEnum.L2_Detailed);
            return false;
        }
    }
    
    /// <summary>
    /// For Windows 10 and higher.
    /// </summary>
    public static bool SafeGetWindowAttributeCloaked(nint windowHandle, string reason, out DwmWindowAttributeCloakedEnum cloaked) {
        // The Win11 and Win10 branches both read DWMWA_CLOAKED as a 4-byte uint and cast the raw
        // value straight to DwmWindowAttributeCloakedEnum, so flag combinations pass through
        // unchanged. Any other OS version, a failing HRESULT or an exception all give NULL and
        // false, and only the exception is logged.
        try {
            if (oIRR.hIR9.tIRZ() is BFOSVersionEnum.Win11) {
                uint cloakedUint = 0;
                if (Melvorix.ExceptionHelper.ReturnFalseOnError(DwmGetWindowAttribute(windowHandle, DwmGetWindowAttributeEnum.DWMWA_CLOAKED, ref cloakedUint, 4))) {
                    cloaked = (DwmWindowAttributeCloakedEnum)cloakedUint;
                    return true;
                }

                cloaked = DwmWindowAttributeCloakedEnum.NULL;
                return false;
            }

            if (oIRR.hIR9.tIRZ() is BFOSVersionEnum.Win10) {
                uint cloakedArray = 0;
                if (Melvorix.ExceptionHelper.ReturnFalseOnError(DwmGetWindowAttribute(windowHandle, DwmGetWindowAttributeEnum.DWMWA_CLOAKED, ref cloakedArray, 4))) {
                    cloaked = (DwmWindowAttributeCloakedEnum)cloakedArray;
                    return true;
                }

                cloaked = DwmWindowAttributeCloakedEnum.NULL;
                return false;
            }
            
            cloaked = DwmWindowAttributeCloakedEnum.NULL;
            return false;
        }
        catch (Exception ex) {
            LogWriteLocalError(nameof(SafeGetWindowAttributeCloaked), windowHandle, reason, ex, BFLogLevelEnum.L2_Detailed);
            cloaked = DwmWindowAttributeCloakedEnum.NULL;
            return false;
        }
    }
    
    public static bool SafeSetWindowAttribute(nint windowHandle, DwmGetWindowAttributeEnum dwAttribute, ref int pvAttribute, string reason) {
        try {
            return Melvorix.ExceptionHelper.ReturnFalseOnError(DwmSetWindowAttribute(windowHandle, dwAttribute, ref pvAttribute, 4));
        }
        catch (Exception ex) {
            LogWriteLocalError(nameof(SafeSetWindowAttribute), windowHandle, reason, ex, BFLogLevelEnum.L2_Detailed);
            return false;
        }
    }
    
    public static bool SafeSetWindowAttribute(nint windowHandle, DwmGetWindowAttributeEnum dwAttribute, ref uint pvAttribute, string reason) {
        try {
            return Melvorix.ExceptionHelper.ReturnFalseOnError(DwmSetWindowAttribute(windowHandle, dwAttribute, ref pvAttribute, 4));
        }
        catch (Exception ex) {
            LogWriteLocalError(nameof(SafeSetWindowAttribute), windowHandle, reason, ex, BFLogLevelEnum.L2_Detailed);
            return false;
        }
    }

    /// <summary>
    /// MARGINS arrives by value and is then passed by ref to DWM, so the caller's copy is never
    /// altered. Failures here log at L1_Important, unlike the attribute wrappers, which log at
    /// L2_Detailed.
    /// </summary>
    public static bool SafeExtendFrameIntoClientArea(nint windowHandle, MARGINS margins, string reason) {
        try {
            return Melvorix.ExceptionHelper.ReturnFalseOnError(DwmExtendFrameIntoClientArea(windowHandle, ref margins));
        }
        catch (Exception ex) {
            LogWriteLocalError(nameof(SafeExtendFrameIntoClientArea), windowHandle, reason, ex, BFLogLevelEnum.L1_Important);
            return false;
        }
    }

    /// <summary>
    /// Delegates to SafeExtendFrameIntoClientArea with this method's name prefixed to the reason,
    /// so a failure inside is logged there under the combined reason.
    /// </summary>
    public static bool SafeExtendFrameIntoClientAreaAll(nint windowHandle, string reason) {
        try {
            // extends the frame to the entire client area
            return SafeExtendFrameIntoClientArea(windowHandle, new MARGINS(-1, -1, -1, -1), nameof(SafeExtendFrameIntoClientAreaAll) + ": " + reason);
        }
        catch (Exception ex) {
            LogWriteLocalError(nameof(SafeExtendFrameIntoClientAreaAll), windowHandle, reason, ex, BFLogLevelEnum.L1_Important);
            return false;
        }
    }
    
    /// <summary>
    /// On any OS other than Windows 10 or 11 this returns false and Transparent without a log
    /// entry. On those versions a missing or short palette throws into the catch, so the failure is
    /// logged.
    /// </summary>
    public static bool SafeGetAeroColorAccentPalletteWIN10(int index, string reason, out Color colour) {
        try {
            byte[] bytes;
            if (oIRR.hIR9.tIRZ() is BFOSVersionEnum.Win11 || oIRR.hIR9.tIRZ() is BFOSVersionEnum.Win10) {
                bytes = DirectNShell.Registry.DirectNShellRegistryTools.ReadValueByteArray(
                    BFRegistryHiveEnum.CurrentUser,
                    @"Software\Microsoft\Windows\DWM",
                    @"AccentColorPalette",
                    true);
                // An empty value throws so the catch records it; a null array also ends in the
                // catch through the Length access.
                if (bytes.Length == 0)
                    throw new Exception(@"!bytes");
            }
            else {
                colour = Color.Transparent;
                return false;
            }

            // Each palette entry is four bytes, so entry index needs (index + 1) * 4 bytes. For
            // index 5 that is 24, and the entry sits in bytes 20 to 23. A negative index passes
            // this check but makes BitConverter throw, which the catch handles.
            if (bytes.Length < (index + 1) * 4)
                throw new Exception(@"All 4 bytes of the colour were not returned. Looking for index " + index + @" but bytes are length: " + bytes.Length);

            // 0xRRGGBBAA
            // C4 D7 28 FC
            // DWMPersonalization bafflingly uses ARGB32 in the opposite direction. 
            Color colour_4Byte = G9H.L9r.UIntToColourRGBA(BitConverter.ToUInt32(bytes, index * 4));
            
            // 0xAARRGGBB
            // FC C4 D7 28
            // rebuild to just C4, D7, 28
            colour = Color.FromArgb(255, colour_4Byte.R, colour_4Byte.G, colour_4Byte.B);
            // BitConverter.ToUInt32 joins the four bytes in the machine's byte order before
            // UIntToColourRGBA splits them. The alpha it yields is dropped, so every colour
            // returned here is fully opaque.
            return true;
        }
        catch (Exception ex) {
            LogWriteLocalErrorNoWindow(nameof(SafeGetAeroColorAccentPalletteWIN10), reason, ex, BFLogLevelEnum.L1_Important);
            colour = Color.Transparent;
            return false;
        }
    }

    ///<summary>
    ///<para>Gets the colour that will actually be visible when you maximise a Window. Please keep the reason short and don't include new lines. </para>
    ///</summary>
    public static Color SafeGetAeroColorRealVisible(string reason) {
        // Palette entry 5 is tried first. Any failure there is logged inside
        // SafeGetAeroColorAccentPalletteWIN10, so falling back leaves one logged error but still
        // returns a colour. Unsupported OS versions throw into the catch below and get Black.
        try {
            // Windows 11 help
            // https://superuser.com/questions/1243276/windows-10-colors-active-window-border-and-title-is-actually-b8d6f0-not-what-i#1813673
            // https://learn.microsoft.com/en-au/windows/win32/uxguide/vis-color?redirectedfrom=MSDN
            if (oIRR.hIR9.tIRZ() is BFOSVersionEnum.Win11 || oIRR.hIR9.tIRZ() is BFOSVersionEnum.Win10) {
                if (SafeGetAeroColorAccentPalletteWIN10(5, "Method: " + reason, out Color accentColour)) {
                    return accentColour;
                }
                
                // Fallback path: RI70 is given the ColorPrevalence value name under the DWM key
                // with default 0u, and its uint is converted like a palette entry. Its alpha is
                // forced to 255, and that colour, opaque black and 0.29m go to EW2.WWT.oWv, whose
                // result is returned.
                Color themeColour = G9H.L9r.UIntToColourRGBA(DirectNShell.Registry.DirectNShellRegistryTools.RI70(BFRegistryHiveEnum.CurrentUser, @"SOFTWARE\Microsoft\Windows\DWM", @"ColorPrevalence", 0u, true));
                return EW2.WWT.oWv(Color.FromArgb(255, themeColour.R, themeColour.G, themeColour.B), Color.FromArgb(255, 0, 0, 0), 0.29m, false);
            }
            
            throw new Exception(@"The OS is not compatible with this method. " + oIRR.hIR9.tIRZ());
        }
        catch (Exception ex) {
            LogWriteLocalErrorNoWindow(nameof(SafeGetAeroColorRealVisible), reason, ex, BFLogLevelEnum.L1_Important);
            return Color.Black;
        }
    }

    /// <summary>
    /// The three public getters all call SafeGetAeroColorWorker and differ only in which out values
    /// they expose; this one discards both.
    /// </summary>
    public static Color SafeGetAeroColor(string reason) {
        return SafeGetAeroColorWorker(false, out _, out _, reason);
    }

    /// <summary>
    /// isOpaque comes from the worker: true on Windows 10 or 11, false after any failure.
    /// </summary>
    public static Color SafeGetAeroColorOpaque(out bool isOpaque, string reason) {
        return SafeGetAeroColorWorker(true, out isOpaque, out _, reason);
    }

    /// <summary>
    /// colourParameters is a default-constructed DWMCOLORIZATIONPARAMS on every path, because the
    /// worker never fills it from DWM.
    /// </summary>
    public static Color SafeGetAeroColorParameters(
        out DWMCOLORIZATIONPARAMS colourParameters,
        string reason) {
        return SafeGetAeroColorWorker(false, out _, out colourParameters, reason);
    }

    /// <summary>
    /// Please keep the reason short and don't include new lines. 
    /// </summary>
    private static Color SafeGetAeroColorWorker(bool readOpaqueValue, out bool isOpaque, out DWMCOLORIZATIONPARAMS colourParameters, string reason) {
        // On Windows 10 or 11 the result always comes from SafeGetAeroColorRealVisible, with the
        // reason prefixed, and readOpaqueValue does not change the outcome. Other versions throw,
        // and the catch logs, sets isOpaque to false and returns Black.
        try {
            if (oIRR.hIR9.tIRZ() is BFOSVersionEnum.Win11 || oIRR.hIR9.tIRZ() is BFOSVersionEnum.Win10) {
                isOpaque = true;
                colourParameters = new DWMCOLORIZATIONPARAMS();
                return SafeGetAeroColorRealVisible(@"SafeGetAeroColorWorker > " + reason);
            }
            
            throw new Exception(@"The OS is not compatible with this method. " + oIRR.hIR9.tIRZ());
        }
        catch (Exception ex) {
            LogWriteLocalErrorNoWindow(nameof(SafeGetAeroColorWorker), reason, ex, BFLogLevelEnum.L1_Important);
            isOpaque = false;
            colourParameters = new DWMCOLORIZATIONPARAMS();
            return Color.Black;
        }
    }

    /// <summary>
    /// DwmpActivateLivePreview_WIN10 is called with a trailing 0, and only on Windows 10 or 11;
    /// other versions throw into the catch, are logged and return false. The window helpers below
    /// pass mode 3 and the desktop helpers mode 1, and each disable uses the same mode as its
    /// enable.
    /// </summary>
    public static bool SafeActivateLivePreview(uint enabled, nint hTarget, nint hTaskbar, uint mode, string reason) {
        try {
            if (oIRR.hIR9.tIRZ() is BFOSVersionEnum.Win11 or BFOSVersionEnum.Win10)
                return Melvorix.ExceptionHelper.ReturnFalseOnError(DwmpActivateLivePreview_WIN10(enabled, hTarget, hTaskbar, mode, 0));

            throw new Exception(@"The OS is not compatible with this method. " + oIRR.hIR9.tIRZ());
        }
        catch (Exception ex) {
            LogWriteLocalErrorNoWindow(nameof(SafeActivateLivePreview), reason, ex, BFLogLevelEnum.L1_Important);
            return false;
        }
    }

    /// <summary>
    /// A zero handle returns false before any DWM call and without logging. Otherwise the int 2 is
    /// written to DWMWA_EXCLUDED_FROM_PEEK through the int overload, which supplies the 4-byte
    /// size.
    /// </summary>
    public static bool SafeExcludeWindowFromAeroPeek(nint windowHandle, string reason) {
        try {
            if (windowHandle == IntPtr.Zero)
                return false;
            
            int enabled = 2;
            return SafeSetWindowAttribute(windowHandle, DwmGetWindowAttributeEnum.DWMWA_EXCLUDED_FROM_PEEK, ref enabled, @"SafeExcludeWindowFromAeroPeek: " + reason);
        }
        catch (Exception ex) {
            LogWriteLocalError(nameof(SafeExcludeWindowFromAeroPeek), windowHandle, reason, ex, BFLogLevelEnum.L1_Important);
            return false;
        }
    }

    /// <summary>
    /// Renders another Window that is behind the foreground desktop.
    /// </summary>
    public static bool SafeInvokeAeroPeekWindowEnable(nint hTarget, nint hTaskbar, string reason) {
        // Logs the target described by Wma.tme.Skl first, then starts live preview for hTarget
        // with enabled 1 and mode 3, returning SafeActivateLivePreview's result unchanged.
        try {
            LogWriteLocalInfo(nameof(SafeInvokeAeroPeekWindowEnable), @"SafeInvokeAeroPeekSpecificWindowEnable: " + Wma.tme.Skl(hTarget) + @". " + reason);
            return SafeActivateLivePreview(enabled: 1, hTarget, hTaskbar, mode: 3, @"Method: SafeInvokeAeroPeekSpecificWindowEnable > " + reason);
        }
        catch (Exception ex) {
            LogWriteLocalErrorNoWindow(nameof(SafeInvokeAeroPeekWindowEnable), reason, ex, BFLogLevelEnum.L1_Important);
            return false;
        }
    }

    /// <summary>
    /// By desktop I mean back to the desktop.
    /// </summary>
    public static bool SafeInvokeAeroPeekWindowDisable(string reason) {
        // Sends enabled 0, mode 3 and zero handles for both target and taskbar, so nothing from
        // the enable call has to be remembered to turn it off.
        try {
            LogWriteLocalInfo(nameof(SafeInvokeAeroPeekWindowDisable), @"SafeInvokeAeroPeekSpecificWindowDisable: " + reason);
            // Disable Aero Peek
            return SafeActivateLivePreview(0, IntPtr.Zero, IntPtr.Zero, 3, @"SafeInvokeAeroPeekSpecificWindowDisable > " + reason);
        }
        catch (Exception ex) {
            LogWriteLocalErrorNoWindow(nameof(SafeInvokeAeroPeekWindowDisable), reason, ex, BFLogLevelEnum.L1_Important);
            return false;
        }
    }
    
    /// <summary>
    /// Requires the registry key: "HKEY_CURRENT_USER\Software\Microsoft\Windows\DWM\AlwaysHibernateThumbnails" to exist with DWORD value 1. 
    /// </summary>
    public static bool SafeInvokeAeroPeekDesktopEnable(nint hTaskbar, string reason) {
        // EI7u is asked for the AlwaysHibernateThumbnails value with default false. The preview
        // itself uses mode 1 with a zero target, and only hTaskbar is passed.
        try {
            // The preview starts only when the AlwaysHibernateThumbnails check returns true. When
            // it returns false, nothing is activated and false is returned.
            if (DirectNShell.Registry.DirectNShellRegistryTools.EI7u(BFRegistryHiveEnum.CurrentUser, @"Software\Microsoft\Windows\DWM", @"AlwaysHibernateThumbnails", false, true)) {
                LogWriteLocalInfo(nameof(SafeInvokeAeroPeekDesktopEnable), @"SafeInvokeAeroPeek: " + reason);
                return SafeActivateLivePreview(enabled: 1, IntPtr.Zero, hTaskbar, mode: 1, @"SafeInvokeAeroPeek: " + reason);
            }
            LogWriteLocalInfo(nameof(SafeInvokeAeroPeekDesktopEnable), @"Failed due to registry key AlwaysHibernateThumbnails not existing. " + reason);
            return false;
        }
        catch (Exception ex) {
            LogWriteLocalErrorNoWindow(nameof(SafeInvokeAeroPeekDesktopEnable), reason, ex, BFLogLevelEnum.L1_Important);
            return false;
        }
    }

    /// <summary>
    /// Mirrors SafeInvokeAeroPeekWindowDisable but with mode 1, and uses the same
    /// SafeInvokeAeroPeek reason prefix as the desktop enable.
    /// </summary>
    public static bool SafeInvokeAeroPeekDesktopDisable(string reason) {
        try {
            LogWriteLocalInfo(nameof(SafeInvokeAeroPeekDesktopDisable), @"SafeInvokeAeroPeekDesktopDisable: " + reason);
            return SafeActivateLivePreview(0, IntPtr.Zero, IntPtr.Zero, 1, @"SafeInvokeAeroPeek: " + reason);
        }
        catch (Exception ex) {
            LogWriteLocalErrorNoWindow(nameof(SafeInvokeAeroPeekDesktopDisable), reason, ex, BFLogLevelEnum.L1_Important);
            return false;
        }
    }

    /// <summary>
    /// Reads DWMWA_EXTENDED_FRAME_BOUNDS and returns true only when both width and height are
    /// positive. A zero-size or inverted rectangle, a failed query or an exception all give false.
    /// rectBlank keeps the bounds whenever the query succeeds, even if the size test fails.
    /// </summary>
    internal static bool IsPossiblyWindowVisibleDWM(nint handleTarget, out RECT rectBlank) {
        try {
            rectBlank = new RECT();
            if (!SafeGetWindowAttribute(handleTarget, DwmGetWindowAttributeEnum.DWMWA_EXTENDED_FRAME_BOUNDS, ref rectBlank, (uint)Marshal.SizeOf(rectBlank), @"IsPossiblyWindowVisibleDWM")) { // use extended frame bounds
                rectBlank = new RECT();
                return false;
            }
            return rectBlank.Width > 0 && rectBlank.Height > 0;
        }
        catch (Exception ex) {
            LogWriteLocalError(nameof(IsPossiblyWindowVisibleDWM), handleTarget, @"", ex, BFLogLevelEnum.L2_Detailed);
            rectBlank = new RECT();
            return false;
        }
    }
    
    /// <summary>
    /// The DWM button bounds are offset by rectWindowReal, so the result is in whatever coordinates
    /// that rectangle uses.
    /// </summary>
    public static bool SafeGetWindowCaptionButtonBounds(nint windowHandle, Rectangle rectWindowReal, out RECT rect) {
        try {
            RECT buttonBounds = new();
            if (SafeGetWindowAttribute(windowHandle, DwmGetWindowAttributeEnum.DWMWA_CAPTION_BUTTON_BOUNDS, ref buttonBounds, (uint)Marshal.SizeOf(buttonBounds), @"SafeGetWindowCaptionButtonBounds")) {
                // The rectangle starts from the window's own bounds; Left and Top are moved by the
                // button bounds and Bottom is set from their height. Right stays at the window's edge.
                rect = new RECT(rectWindowReal);
                // Example: if rect starts with Left 100 and Top 50 and the button bounds are Left
                // 700, Top 0, height 30, the result has Left 800, Top 50 and Bottom 80, so Height
                // is 30 and true is returned. A zero-height button area returns false but still
                // fills rect.
                rect.Left += buttonBounds.Left;
                rect.Top += buttonBounds.Top;
                rect.Bottom = rect.Top + buttonBounds.Height;
                return rect.Height > 0; // returns true only if the RECT has contents 
            }
            rect = new RECT();
            return false;
        }
        catch (Exception ex) {
            LogWriteLocalError(nameof(SafeGetWindowCaptionButtonBounds), windowHandle, @"", ex, BFLogLevelEnum.L2_Detailed);
            rect = new RECT();
            return false;
        }
    }
    
    /// <summary>
    /// Registers the thumbnail for a Window.
    /// </summary>
    public static bool SafeDwmRegisterThumbnail(nint windowHandleDestination, nint windowHandleSource, out nint phThumbnailId) {
        // On an exception the id is set to zero; after a failing HRESULT it holds whatever the
        // call wrote. The source handle, not the destination, is the one logged.
        try {
            return Melvorix.ExceptionHelper.ReturnFalseOnError(DwmRegisterThumbnail(windowHandleDestination, windowHandleSource, out phThumbnailId));
        }
        catch (Exception ex) {
            LogWriteLocalError(nameof(SafeDwmRegisterThumbnail), windowHandleSource, @"", ex, BFLogLevelEnum.L2_Detailed);
            phThumbnailId = IntPtr.Zero;
            return false;
        }
    }
    
    /// <summary>
    /// Unregisters the thumbnail for a Window.
    /// </summary>
    public static bool SafeDwmUnregisterThumbnail(nint hThumbnailId) {
        // Takes the id obtained from SafeDwmRegisterThumbnail; failures are logged with an empty
        // reason and no window.
        try {
            return Melvorix.ExceptionHelper.ReturnFalseOnError(DwmUnregisterThumbnail(hThumbnailId));
        }
        catch (Exception ex) {
            LogWriteLocalErrorNoWindow(nameof(SafeDwmUnregisterThumbnail), @"", ex, BFLogLevelEnum.L2_Detailed);
            return false;
        }
    }
    
    public static bool SafeSetAeroColour(Color colour, string reason) {
        try {
            if (Melvorix.ExceptionHelper.ReturnFalseOnError(DwmGetColorizationParameters(out DWMCOLORIZATIONPARAMS dwmParamsOrig), "DwmGetColorizationParameters in SafeSetAeroColour after user attempted change. Checking.")) {
                // ToArgb packs A, R, G, B from the high byte to the low, so opaque R 16, G 32, B
                // 48 becomes 0xFF102030. The early return needs both ColorizationColor and
                // ColorizationAfterglow to equal that value.
                UInt32 colourUInt32 = (uint)colour.ToArgb();
                if (dwmParamsOrig.ColorizationColor == colourUInt32 && dwmParamsOrig.ColorizationAfterglow == colourUInt32) {
                    LogWriteLocalWarn(nameof(SafeSetAeroColour), @"Colour unchanged " + Wma.tme.ymz(colour));
                    return true;
                }
                LogWriteLocalInfo(nameof(SafeSetAeroColour), @"Setting colour " + Wma.tme.ymz(colour));
                
                DWMCOLORIZATIONPARAMS dwmParams = dwmParamsOrig;
                dwmParams.ColorizationAfterglow = colourUInt32;
                dwmParams.ColorizationColor = colourUInt32;
                // The DWM parameters are written first, with a trailing 0. On Windows 10 or 11 the
                // immersive colour preference must then be read and written back too, and a
                // failure at either step returns false even though the DWM write already
                // succeeded. Other versions return true after the DWM write alone.
                if (Melvorix.ExceptionHelper.ReturnFalseOnError(DwmSetColorizationParameters(ref dwmParams, 0))) {
                    if (oIRR.hIR9.tIRZ() is BFOSVersionEnum.Win11 || oIRR.hIR9.tIRZ() is BFOSVersionEnum.Win10) {
                        IMMERSIVE_COLOR_PREFERENCE c = default;
                        if (!Melvorix.ExceptionHelper.ReturnFalseOnError(UxThemeGetUserColorPreferenceWIN10(ref c, false)))
                            return false;
                        // Alpha is copied as well, then color1 is set equal to color2, so both
                        // preference slots carry the same colour; true is passed only on the
                        // write.
                        c.color2.R = colour.R;
                        c.color2.G = colour.G;
                        c.color2.B = colour.B;
                        c.color2.A = colour.A;
                        c.color1 = c.color2;
                        if (Melvorix.ExceptionHelper.ReturnFalseOnError(UxThemeSetUserColorPreferenceWIN10(ref c, true)))
                            return true;
                        return false;
                    }

                    return true;
                }
                
                return false;
            }
            return false;
        }
        catch (Exception ex) {
            LogWriteLocalErrorNoWindow(nameof(SafeSetAeroColour), reason, ex, BFLogLevelEnum.L1_Important);
            return false;
        }
    }

    /// <summary>
    /// Reads the static instance field; as a static reference it is null until assigned.
    /// </summary>
    internal static bool IsInstanceNull() {
        return instance == null;
    }

    internal static DwmMethods GetInstance() {
        return instance;
    }

    #region Log Methods

    /// <summary>
    /// Writes the message in InfoUnlessExceptionThenFail mode at L1_Important; the warn helper
    /// below differs only in using Warn mode.
    /// </summary>
    static void LogWriteLocalInfo(string method, string message) {
        dITI.wITl.VITc(message, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
    }
    
    static void LogWriteLocalWarn(string method, string message) {
        dITI.wITl.VITc(message, null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true);
    }
    
    /// <summary>
    /// With an empty reason the message is the formatted exception followed by the window
    /// description; otherwise the reason comes first on its own line. Both forms log in Fail mode
    /// at the caller's level. A null reason throws here, since Length is read directly.
    /// </summary>
    static void LogWriteLocalError(string method, nint windowHandle, string reason, Exception ex, BFLogLevelEnum level) {
        dITI.wITl.VITc(reason.Length == 0
            ? Melvorix.ExceptionHelper
                .Es9(ex, false, true, true, 0) + @" Window handle: " + HIo5.gIoh
                .vIoM(windowHandle, BFLogLevelEnum.L1_Important, false, BFWindowDebugModeEnum.Normal) + @")."
            : reason + Environment.NewLine + Melvorix.ExceptionHelper
                .Es9(ex, false, true, true, 0) + @". Window handle: " + HIo5.gIoh
                .vIoM(windowHandle, BFLogLevelEnum.L1_Important, false, BFWindowDebugModeEnum.Normal) + @".", null, BFLogModeEnum.Fail, level, true, true);
    }

    /// <summary>
    /// Same layout as LogWriteLocalError without the window description, for failures that have no
    /// handle to describe.
    /// </summary>
    static void LogWriteLocalErrorNoWindow(string method, string reason, Exception ex, BFLogLevelEnum level) {
        dITI.wITl.VITc(reason.Length == 0
            ? Melvorix.ExceptionHelper
                .Es9(ex, false, true, true, 0)
            : reason + Environment.NewLine + Melvorix.ExceptionHelper
                .Es9(ex, false, true, true, 0), null, BFLogModeEnum.Fail, level, true, true);
    }

    #endregion
}
