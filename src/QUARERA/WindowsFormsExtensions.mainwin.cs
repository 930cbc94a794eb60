using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace QUARERA
{
    /// <summary>
    /// A rich text box of the framework: the back-colour search stops at it and takes its own back
    /// colour.
    /// </summary>
    public partial class BF4RichTextBox : System.Windows.Forms.RichTextBox
    {
    }

    /// <summary>
    /// A control that keeps the GDI font handle WindowsFormsExtensions.SetNativeFont gave it, so the next call can
    /// delete it.
    /// </summary>
    public interface IFontHandleOwner
    {
        nint FontHandle { get; set; }
    }

    /// <summary>
    /// The helpers WindowsFormsExtensions's extensions call under their framework names: the window messages and
    /// themes, the error display, the theme colours, the mouse.
    /// </summary>
    public static partial class WindowsFormsExtensions
    {
        /// <summary>ApplyThemeToComboBox under the name its callers use.</summary>
        public static void UOl(this System.Windows.Forms.ComboBox comboBox) => ApplyThemeToComboBox(comboBox);

        /// <summary>The Windows calls the extensions make.</summary>
        private static class NativeMethods
        {
            private const uint CB_GETCOMBOBOXINFO = 0x0164;

            [DllImport("user32.dll", EntryPoint = "SendMessageW")]
            private static extern IntPtr SendMessageComboBoxInfo(IntPtr hWnd, uint msg, IntPtr wParam, ref COMBOBOXINFO lParam);

            internal static IntPtr SendMessage(bool quiet, IntPtr hWnd, sIbB.CIbs.WindowsMessage msg, UIntPtr wParam, IntPtr lParam)
                => HI46.iI4Y.SendMessage(quiet, hWnd, msg, wParam, lParam);

            internal static IntPtr SendMessage(bool quiet, IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
                => HI46.iI4Y.SendMessage(quiet, hWnd, msg, unchecked((UIntPtr)(ulong)(long)wParam), lParam);

            /// <summary>CB_GETCOMBOBOXINFO: fills the handles of a combo box's parts.</summary>
            internal static IntPtr SendMessage(bool quiet, IntPtr hWnd, uint msg, int wParam, ref COMBOBOXINFO info)
            {
                try
                {
                    return SendMessageComboBoxInfo(hWnd, msg, new IntPtr(wParam), ref info);
                }
                catch (Exception ex)
                {
                    if (!quiet)
                        dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                    return IntPtr.Zero;
                }
            }

            [DllImport("user32.dll", EntryPoint = "WindowFromPoint")]
            private static extern IntPtr WindowFromPointNative(Point point);

            /// <summary>The window under a screen point; zero where the call is not there.</summary>
            internal static IntPtr WindowFromPoint(BFPoint point)
            {
                try
                {
                    return WindowFromPointNative(point.ToSystemDrawingPoint());
                }
                catch (Exception ex)
                {
                    dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                    return IntPtr.Zero;
                }
            }

            internal static bool SetWindowTheme(IntPtr windowHandle, string themeName) => PIWF.hIWg.NIWv(windowHandle, themeName);

            internal static bool SetDarkTheme(IntPtr windowHandle) => PIWF.hIWg.NIWv(windowHandle, "DarkMode_Explorer");

            internal static bool SetLightTheme(IntPtr windowHandle) => PIWF.hIWg.NIWv(windowHandle, "Explorer");
        }

        /// <summary>COMBOBOXINFO of user32.</summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct COMBOBOXINFO
        {
            public uint cbSize;
            public ElvoRio.BFNativeStructs.RECT rcItem;
            public ElvoRio.BFNativeStructs.RECT rcButton;
            public uint stateButton;
            public IntPtr hwndCombo;
            public IntPtr hwndItem;
            public IntPtr hwndList;
        }

        /// <summary>An error of an extension: logged, and shown when logging shows failures.</summary>
        private static class BFUtility
        {
            internal static void ShowError(string message, Exception ex)
                => dITI.wITl.VITc(message, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
        }

        /// <summary>The theme colours the extensions fall back to.</summary>
        private static class BFDPIAware
        {
            internal static class DPIControlHelperStatic
            {
                /// <summary>The back colour behind a control's glyphs: the theme's control background.</summary>
                internal static Color GetGlyphBackColour(bool enabled, bool pressed, bool hovered, BFColourControlsThemeEnum theme)
                    => kW4.DWL.BW0(enabled, pressed, hovered, theme);

                internal static BFColourControlsThemeEnum ThemeMode(BFColourControlsThemeEnum theme) => kW4.DWL.ThemeMode(theme);
            }
        }

        /// <summary>The mouse position and the window under it.</summary>
        private static class BFStaticScreen
        {
            internal static BFPoint GetMousePoint() => new BFPoint(System.Windows.Forms.Cursor.Position);

            internal static IntPtr GetWindowHandleFromPoint(BFPoint point) => NativeMethods.WindowFromPoint(point);
        }

        private static class PointLocation
        {
            internal static bool IsMouseInsideElement(Rectangle screenBounds, BFPoint mouse) => screenBounds.Contains(mouse.ToSystemDrawingPoint());
        }

        private enum BFMouseButtonQueryTypeEnum
        {
            IsPressedDown
        }

        private static class BFStaticMouse
        {
            internal static bool GetMouseState(BFMouseButtonsEnum buttons, BFMouseButtonQueryTypeEnum query) => WFT.nFX.QFF(buttons);
        }
    }
}
