/*
 * Wraps the visual-style calls of uxtheme.dll and uses them to render themed parts, their parent
 * backgrounds and themed text into new 32-bit ARGB bitmaps. UxThemeNative declares the native
 * entry points plus thin wrappers that cast the state enum to its int id and the int result to
 * HResultCodesEnum. UxTheme opens a theme class's data and closes it on Dispose. Every bitmap goes
 * through Render, which creates the bitmap, a Graphics on it, the theme data and a device context,
 * then runs the caller's draw callback. Draw failures are logged rather than thrown, so a bitmap
 * comes back even when nothing was drawn.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RECT = ElvoRio.BFNativeStructs.RECT;
using HResultCodesEnum = ElvoRio.BFNativeEnums.HResultCodesEnum;

namespace GIle
{
    /// <summary>The state of a visual-style part (uxtheme's state ids; each part numbers its own).</summary>
    public enum NativeUxThemeStateEnum
    {
        /// <summary>
        /// Each value is passed to uxtheme unchanged as the state id (cast to int), so it must
        /// match the id the part itself defines.
        /// </summary>
        NULL = 0,
        Normal = 1,
        Hot = 2,
        Pressed = 3,
        Disabled = 4,
        Focused = 5,
    }

    /// <summary>The visual-style (uxtheme.dll) calls the themed draws of oIlp make.</summary>
    public static partial class UxThemeNative
    {
        /// <summary>
        /// Unicode marshalling passes the class list as UTF-16; a zero return means no theme data
        /// was opened, which UxTheme checks.
        /// </summary>
        [DllImport("uxtheme.dll", CharSet = CharSet.Unicode)]
        internal static extern IntPtr OpenThemeData(IntPtr hwnd, string pszClassList);

        [DllImport("uxtheme.dll")]
        internal static extern int CloseThemeData(IntPtr hTheme);

        [DllImport("uxtheme.dll")]
        private static extern int DrawThemeBackground(IntPtr hTheme, IntPtr hdc, int iPartId, int iStateId, ref RECT pRect, IntPtr pClipRect);

        [DllImport("uxtheme.dll")]
        private static extern int DrawThemeParentBackground(IntPtr hwnd, IntPtr hdc, ref RECT prc);

        [DllImport("uxtheme.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool IsThemeBackgroundPartiallyTransparent(IntPtr hTheme, int iPartId, int iStateId);

        [DllImport("uxtheme.dll", CharSet = CharSet.Unicode)]
        private static extern int DrawThemeText(IntPtr hTheme, IntPtr hdc, int iPartId, int iStateId, string pszText, int cchText, uint dwTextFlags, uint dwTextFlags2, ref RECT pRect);

        /// <summary>
        /// The clip rectangle is passed as zero, so the part is drawn across all of rect; the
        /// HRESULT comes back as the enum that LogOnError takes.
        /// </summary>
        public static HResultCodesEnum UxThemeDrawBackground(IntPtr theme, IntPtr hdc, int partId, NativeUxThemeStateEnum state, ref RECT rect)
            => (HResultCodesEnum)DrawThemeBackground(theme, hdc, partId, (int)state, ref rect, IntPtr.Zero);

        public static HResultCodesEnum UxThemeDrawParentBackground(IntPtr windowHandle, IntPtr hdc, ref RECT rect)
            => (HResultCodesEnum)DrawThemeParentBackground(windowHandle, hdc, ref rect);

        /// <summary>
        /// True when the part's background has transparent pixels, so whatever lies behind it must
        /// be drawn first, as GetBitmapWithParentBackground does.
        /// </summary>
        public static bool UxThemeIsThemeBackgroundPartiallyTransparent(IntPtr theme, int partId, NativeUxThemeStateEnum state)
            => IsThemeBackgroundPartiallyTransparent(theme, partId, (int)state);

        /// <summary>The text in the part's font and colour; the flags are DrawText's (TextFormatFlags).</summary>
        public static HResultCodesEnum UxThemeDrawText(IntPtr theme, IntPtr hdc, int partId, NativeUxThemeStateEnum state, string text, int length, TextFormatFlags textFormatFlags, ref RECT rect)
            => (HResultCodesEnum)DrawThemeText(theme, hdc, partId, (int)state, text, length, (uint)textFormatFlags, 0, ref rect);
    }

    public static partial class UxThemes
    {
        /// <summary>
        /// The visual-style data of a theme class (such as "BUTTON") for a window, closed on
        /// Dispose. throwIfNotOpened makes a class that can't be opened (no visual styles) throw.
        /// </summary>
        public sealed class UxTheme : IDisposable
        {
            /// <summary>
            /// Zero when opening failed without throwing, and again after Dispose.
            /// </summary>
            public IntPtr _Handle;

            public UxTheme(string reason, IntPtr windowHandle, string themeClassName, bool throwIfNotOpened)
            {
                _Handle = UxThemeNative.OpenThemeData(windowHandle, themeClassName);
                if (_Handle == IntPtr.Zero && throwIfNotOpened)
                {
                    throw new Exception("Theme could not be opened: " + themeClassName + ": " + reason);
                }
            }

            public void Dispose()
            {
                // The zero check lets Dispose run twice without closing the handle twice, and
                // skips a handle that was never opened.
                if (_Handle != IntPtr.Zero)
                {
                    UxThemeNative.CloseThemeData(_Handle);
                    _Handle = IntPtr.Zero;
                }
            }
        }
    }

    /// <summary>
    /// Themed parts rendered into new transparent bitmaps of the given size (the caller disposes
    /// them), for targets that can't take a device context directly.
    /// </summary>
    public static partial class UxThemeBitmaps
    {
        private static Bitmap Render(string themeClassName, Size size, string reason, IntPtr windowHandle, Action<UxThemes.UxTheme, IntPtr, RECT> draw)
        {
            // Bitmap throws for a zero width or height, so each side is at least 1; a requested
            // 0×5 gives a 1×5 bitmap. The alpha channel keeps undrawn pixels transparent.
            var bitmap = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height), PixelFormat.Format32bppArgb);
            try
            {
                // The theme is opened with throwIfNotOpened set, so a class that can't be opened
                // makes Render throw. The usings are disposed in reverse order, so the device
                // context taken from graphics is released before graphics is disposed.
                using (var graphics = Graphics.FromImage(bitmap))
                using (var uxTheme = new UxThemes.UxTheme($"Theme New: {themeClassName}: {reason}", windowHandle, themeClassName, true))
                using (var dcHandle = new DeviceContexts.DeviceContextHandle($"Theme Bitmap Hdc: {themeClassName}: {reason}", graphics))
                {
                    // The RECT uses the requested size, not the clamped bitmap size, so a
                    // zero-wide request draws nothing.
                    draw(uxTheme, dcHandle.Hdc, new RECT(new Rectangle(Point.Empty, size)));
                }
                // From here the caller owns the bitmap and must dispose it.
                return bitmap;
            }
            catch
            {
                // Any failure disposes the bitmap before rethrowing, so it isn't leaked; throw
                // keeps the original stack trace.
                bitmap.Dispose();
                throw;
            }
        }

        public static Bitmap GetBitmap(string themeClassName, int partId, NativeUxThemeStateEnum state, Size size, string reason)
        {
            // No window is given, so the theme data belongs to no window; a failed draw is logged
            // with the class and reason.
            return Render(themeClassName, size, reason, IntPtr.Zero, (theme, hdc, rect) =>
                Melvorix.NativeErrors.LogOnError(UxThemeNative.UxThemeDrawBackground(theme._Handle, hdc, partId, state, ref rect), $"Theme Unable To Draw Background: {themeClassName}: {reason}", ""));
        }

        /// <summary>The window's parent background under the part; the part itself only when drawBackgroundAfterDrawingParentBackground.</summary>
        public static Bitmap GetBitmapWithParentBackground(string themeClassName, int partId, NativeUxThemeStateEnum state, Size size, string reason, IntPtr windowHandle, bool drawBackgroundAfterDrawingParentBackground)
        {
            return Render(themeClassName, size, reason, windowHandle, (theme, hdc, rect) =>
            {
                // The parent is drawn first so the part, drawn next, lies over its pixels; when
                // drawBackgroundAfterDrawingParentBackground is false only the parent background
                // is in the bitmap.
                Melvorix.NativeErrors.LogOnError(UxThemeNative.UxThemeDrawParentBackground(windowHandle, hdc, ref rect), $"Theme Unable To Draw Parent Background: {themeClassName}: {reason}", "");
                if (drawBackgroundAfterDrawingParentBackground)
                {
                    Melvorix.NativeErrors.LogOnError(UxThemeNative.UxThemeDrawBackground(theme._Handle, hdc, partId, state, ref rect), $"Theme Unable To Draw Background: {themeClassName}: {reason}", "");
                }
            });
        }

        public static Bitmap GetBitmapText(string themeClassName, int partId, NativeUxThemeStateEnum state, Size size, string reason, string text, TextFormatFlags textFormatFlags)
        {
            // text.Length counts UTF-16 code units, which is what cchText takes for the Unicode
            // call.
            return Render(themeClassName, size, reason, IntPtr.Zero, (theme, hdc, rect) =>
                Melvorix.NativeErrors.LogOnError(UxThemeNative.UxThemeDrawText(theme._Handle, hdc, partId, state, text, text.Length, textFormatFlags, ref rect), $"Theme Unable To Draw Text: {themeClassName}: {reason}", ""));
        }
    }
}
