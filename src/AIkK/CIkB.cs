/*
 * Supplies the colours and Windows taskbar geometry that the taskbar UI draws with. The colour
 * methods let a custom theme from cILP.EILG.XILz win over the Windows light or dark theme whenever
 * it is set. The bounds methods ask the shell (SHAppBarMessage) for the taskbar edge, then size
 * the visible strip from the taskbar's child windows. GetWindowsTaskbarBoundsMouseLeave and
 * IsWindowsTaskbarAutoHiddenRightNow both build on GetWindowsTaskbarBoundsMouseOver and read the
 * auto-hide flag XIkP. Every taskbar member catches its own exceptions, logs them at L1_Important,
 * and returns false or Rectangle.Empty.
 */
using BFClientTools.BFNativeEnums;
using BFClientTools.BFNativeStructs;
using BFClientTools.BFPublicEnums;
using BnLs;
using cILP;
using HBo7;
using HIo5;
using InH5;
using oIRR;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using YMn;
using zcq;
using static ElvoRio.BFNativeEnums.SHAppBarMessageMessageEnum;
using static ElvoRio.BFNativeMethods;
using static ElvoRio.BFNativeStructs;
using Color = System.Drawing.Color;
using Rectangle = System.Drawing.Rectangle;
using Size = System.Drawing.Size;

namespace AIkK
{
    public static partial class CIkB
    {
        /// <summary>The time between updates that the start menu settings below share; made by the static constructor.</summary>
        internal static readonly FS5.cSh dIkt;
        /// <summary>
        /// The saved name of the monitor whose taskbar shows the window list (compared with
        /// hIgO.fIgK.wIgZ); the static constructor makes the setting.
        /// </summary>
        internal static readonly DIml.FIyz sIk8;
        /// <summary>Whether the taskbar strip is given back to the split monitors that don't hold the taskbar (a registry setting); made by the static constructor.</summary>
        public static readonly YIyE.jIyj hIkx;
        public static readonly xQK.JQs<bool> TIko;
        private static readonly xQK.JQs<int> LIkG;
        /// <summary>Whether the Windows taskbar auto-hides (ABM_GETSTATE); made by the static constructor.</summary>
        public static xQK.JQs<bool> XIkP;

        /// <summary>
        /// Alpha is 255, or 150 when dimmed, and is reported through the out parameter even when a
        /// custom theme colour is returned. For example, dimmed text under the dark theme with no
        /// custom theme gives ARGB(150, 255, 255, 255). The final Color.Black is used when the
        /// Windows theme is neither Light nor Dark.
        /// </summary>
        public static Color GetForegroundColour(bool isDimmed, out byte alpha, bool useCustomTheme = true)
        {
            alpha = 255;
            if (isDimmed) alpha = 150;
            // The custom theme's own colours (kEwg for dimmed, iEwU otherwise) are returned as
            // they stand, so the alpha computed above is not applied to them.
            if (useCustomTheme)
            {
                var customTheme = cILP.EILG.XILz.Value;
                if (customTheme != null) return isDimmed ? customTheme.kEwg : customTheme.iEwU;
            }
            if (MUK.DUB.AUb.Value == WindowsColourThemeEnum.Light) return Color.FromArgb(alpha, 0, 0, 0);
            if (MUK.DUB.AUb.Value == WindowsColourThemeEnum.Dark) return Color.FromArgb(alpha, 255, 255, 255);
            return Color.Black;
        }

        /// <summary>
        /// A transparent background mode gives Color.Transparent only while the item is neither
        /// selected nor hovered; a selected or hovered item still gets a visible fill.
        /// </summary>
        public static Color GetBackgroundColour(Nnju backgroundMode, bool isActive, bool isSelected, bool isHovered, bool allowTransparency = true)
        {
            if (backgroundMode == Nnju.Transparent && !isSelected && !isHovered) return Color.Transparent;
            var customTheme = cILP.EILG.XILz.Value;
            if (customTheme != null) return customTheme.kEwE;
            var colour = GetThemeBackgroundColour(isActive, isSelected, isHovered, allowTransparency);
            // Any theme colour with alpha below 150 is raised to exactly 150, keeping its RGB
            // values. For example, a colour of alpha 100 becomes alpha 150. This floor is not
            // reached by the custom theme colour, which returns earlier.
            if (colour.A < 150) colour = Color.FromArgb(150, (int)colour.R, (int)colour.G, (int)colour.B);
            return colour;
        }

        /// <summary>
        /// The order of checks matters: custom theme first, then the dark translucent palette, then
        /// the fixed light and dark greys.
        /// </summary>
        private static Color GetThemeBackgroundColour(bool isActive, bool isSelected, bool isHovered, bool allowTransparency = true)
        {
            var customTheme = cILP.EILG.XILz.Value;
            if (customTheme != null) return customTheme.kEwE;

            var windowsTheme = MUK.DUB.AUb.Value;
            // The translucent palette from lD6.IDY is used only when transparency is allowed,
            // MUK.DUB.OUz is on and the theme is dark. Selection wins over hover in this branch.
            if (allowTransparency && MUK.DUB.OUz.Value && windowsTheme == WindowsColourThemeEnum.Dark)
            {
                if (isSelected) return lD6.IDY.eDU.Value;
                return isHovered ? lD6.IDY.zD2.Value : lD6.IDY.hDT.Value;
            }

            // Alpha is 230 only when transparency is allowed and lD6.IDY.CDv is set, otherwise
            // 255. For example, a hovered item in the light theme with both set gives ARGB(230,
            // 249, 249, 249).
            var alpha = (byte)(allowTransparency && lD6.IDY.CDv.Value ? 230 : 255);

            if (windowsTheme == WindowsColourThemeEnum.Light)
            {
                if (isSelected) return Color.FromArgb(alpha, 247, 247, 247);
                return isHovered ? Color.FromArgb(alpha, 249, 249, 249) : Color.FromArgb(alpha, 243, 243, 243);
            }

            if (windowsTheme == WindowsColourThemeEnum.Dark)
            {
                if (isSelected) return Color.FromArgb(alpha, 41, 41, 41);
                return isHovered ? Color.FromArgb(alpha, 45, 45, 45) : Color.FromArgb(alpha, 32, 32, 32);
            }

            return Color.Black;
        }

        [Gca]
        public static bool IsHorizontal(this TaskbarSideEnum side) => side == TaskbarSideEnum.Top || side == TaskbarSideEnum.Bottom;

        [Gca]
        public static bool IsVertical(this TaskbarSideEnum side) => side == TaskbarSideEnum.Left || side == TaskbarSideEnum.Right;

        /// <summary>
        /// True when any one of the nine listed settings has a non-empty value.
        /// </summary>
        public static bool HasAnyCustomValue =>
            bnjF.anjr.Value.Length > 0
            || onjD.Anj0.Value.Length > 0
            || Vnj9.hnjN.Value.Length > 0
            || enjy.Onjk.Value.Length > 0
            || unj7.lnjh.Value.Length > 0
            || xnj3.cnjM.Value.Length > 0
            || znj1.Anjp.Value.Length > 0
            || dnja.fnjV.Value.Length > 0
            || Vnj8.Bnjo.Value.Length > 0;

        public static bool IsWindowsSecondaryTaskbarEnabled
        {
            get
            {
                try
                {
                    var osVersion = oIRR.hIR9.tIRZ();
                    // Only Windows 10 and 11 are checked; on any other version the result is false
                    // without a window lookup.
                    if (osVersion != BFOSVersionEnum.Win11 && osVersion != BFOSVersionEnum.Win10) return false;
                    // A top-level window is searched by the class name nameof(_.ADyA); the result
                    // is true only if that window exists and is visible.
                    var secondaryTaskbar = FindWindowEx(IntPtr.Zero, IntPtr.Zero, nameof(_.ADyA), IntPtr.Zero);
                    if (secondaryTaskbar == IntPtr.Zero) return false;
                    return gIoh.IsWindowVisible(secondaryTaskbar, "", out string _, false);
                }
                catch (Exception ex)
                {
                    dITI.wITl
                        .VITc(
                            "",
                            ex,
                            BFLogModeEnum.InfoUnlessExceptionThenFail,
                            BFLogLevelEnum.L1_Important,
                            true,
                            true,
                            nameof(ADxp).KnQX(),
                            nameof(_.ADyN));
                    return false;
                }
            }
        }

        public static bool IsWindowsTaskbarAutoHiddenRightNow
        {
            get
            {
                try
                {
                    // When auto-hide is off, the taskbar is never reported as hidden.
                    if (!XIkP.GQV()) return false;
                    var mouseOverBounds = GetWindowsTaskbarBoundsMouseOver(out var _);
                    if (mouseOverBounds.IsEmpty) throw new Exception(_.ADyr);
                    if (!gIoh.IIot(cIkm(false), out Rectangle currentBounds)) throw new Exception(_.ADyR);
                    // The bounds the taskbar would have when shown are compared with the current
                    // bounds of the window from cIkm(false); any difference counts as hidden. A
                    // failure to get either rectangle throws, and that path returns false after
                    // logging.
                    return mouseOverBounds != currentBounds;
                }
                catch (Exception ex)
                {
                    dITI.wITl.VITc(
                        "",
                        ex,
                        BFLogModeEnum.InfoUnlessExceptionThenFail,
                        BFLogLevelEnum.L1_Important,
                        true,
                        true,
                        nameof(ADxp).KnQX(),
                        nameof(_.ADxl));
                    return false;
                }
            }
        }

        [Gca]
        public static Rectangle GetWindowsTaskbarBoundsMouseOver(out TaskbarSideEnum windowsTaskbarSide)
        {
            try
            {
                // A failure to get the taskbar rectangle throws, so the catch returns
                // Rectangle.Empty with the side set to Bottom.
                var taskbarHandle = cIkm(true);
                if (!gIoh.IIot(taskbarHandle, out Rectangle taskbarBounds)) throw new Exception(_.ADyh);
                var appBarData = new APPBARDATA();
                appBarData.cbSize = (uint)Marshal.SizeOf(appBarData);
                appBarData.hWnd = taskbarHandle;
                // ABM_GETTASKBARPOS fills uEdge and rc; a zero return is treated as failure, and
                // the message includes the window details from gIoh.vIoM.
                if (SHAppBarMessage(ABM_GETTASKBARPOS, ref appBarData) == UIntPtr.Zero)
                    throw new Exception(_.ADyG + gIoh.vIoM(taskbarHandle, BFLogLevelEnum.L1_Important, false, BFWindowDebugModeEnum.Normal));
                windowsTaskbarSide = (TaskbarSideEnum)appBarData.uEdge;
                var appBarBounds = appBarData.rc.ToRectangle();
                // Only the thickness of this size is worked out from child windows; the length
                // along the edge comes from the taskbar rectangle.
                var size = Size.Empty;

                // When xnj3.cnjM has a value, the thickness comes from the single child window of
                // class TaskbarChildClass1.
                if (xnj3.cnjM.Value.Length > 0)
                {
                    gIoh.IIot(FindWindowEx(taskbarHandle, IntPtr.Zero, "TaskbarChildClass1", IntPtr.Zero), out Rectangle customBounds);
                    if (windowsTaskbarSide.IsHorizontal())
                    {
                        size.Width = taskbarBounds.Width;
                        size.Height = customBounds.Height;
                    }
                    else
                    {
                        size.Width = customBounds.Width;
                        size.Height = taskbarBounds.Height;
                    }
                }
                else
                {
                    gIoh.IIot(FindWindowEx(taskbarHandle, IntPtr.Zero, nameof(_.ADyk), IntPtr.Zero), out Rectangle firstBounds);
                    // When rnjU.Qnjg is set, the first child's rectangle is ignored, so only the
                    // other two children decide the thickness.
                    if (rnjU.Qnjg.Value) firstBounds = Rectangle.Empty;
                    gIoh.IIot(FindWindowEx(taskbarHandle, IntPtr.Zero, "TaskbarChildClass2", IntPtr.Zero), out Rectangle secondBounds);
                    gIoh.IIot(FindWindowEx(taskbarHandle, IntPtr.Zero, "TaskbarChildClass3", IntPtr.Zero), out Rectangle thirdBounds);

                    // The steps pick the smallest positive thickness among the three children,
                    // with zeros skipped. For example, heights 60, 48 and 40 give 40, and heights
                    // 0, 48 and 0 give 48. If all three are zero the thickness stays 0.
                    if (windowsTaskbarSide.IsHorizontal())
                    {
                        size.Width = taskbarBounds.Width;
                        if (firstBounds.Height > 0) size.Height = firstBounds.Height;
                        if (size.Height == 0) size.Height = secondBounds.Height;
                        if (secondBounds.Height > 0 && secondBounds.Height < size.Height) size.Height = secondBounds.Height;
                        if (size.Height == 0) size.Height = thirdBounds.Height;
                        if (thirdBounds.Height > 0 && thirdBounds.Height < size.Height) size.Height = thirdBounds.Height;
                    }
                    else
                    {
                        size.Height = taskbarBounds.Height;
                        if (firstBounds.Width > 0) size.Width = firstBounds.Width;
                        if (size.Width == 0) size.Width = secondBounds.Width;
                        if (secondBounds.Width > 0 && secondBounds.Width < size.Width) size.Width = secondBounds.Width;
                        if (size.Width == 0) size.Width = thirdBounds.Width;
                        if (thirdBounds.Width > 0 && thirdBounds.Width < size.Width) size.Width = thirdBounds.Width;
                    }
                }

                // The size is clamped so it never exceeds the taskbar rectangle in either
                // dimension.
                if (size.Width > taskbarBounds.Width) size.Width = taskbarBounds.Width;
                if (size.Height > taskbarBounds.Height) size.Height = taskbarBounds.Height;

                dITI.wITl.VITc(
                    $"Taskbar {s5L.D5Q.ToStringBF(taskbarHandle)} side {windowsTaskbarSide} bounds {wiC.RiD.ToStringBF(taskbarBounds)} size {YMn.vME.ToStringBF(size)}",
                    null,
                    BFLogModeEnum.InfoUnlessExceptionThenFail,
                    BFLogLevelEnum.L2_Detailed,
                    true,
                    true,
                    nameof(ADxp).KnQX(),
                    nameof(_.ADxk));

                // The strip is anchored to the outer edge of the appbar rectangle and spans the
                // taskbar's full length. For example, a bottom taskbar with appbar Bottom 1080 and
                // thickness 48 gives a rectangle starting at Y 1032 with height 48. Any side other
                // than Left, Right or Top is treated as Bottom.
                if (windowsTaskbarSide == TaskbarSideEnum.Left)
                    return new Rectangle(appBarBounds.X, taskbarBounds.Y, size.Width, taskbarBounds.Height);
                if (windowsTaskbarSide == TaskbarSideEnum.Right)
                    return new Rectangle(appBarBounds.Right - size.Width, taskbarBounds.Y, size.Width, taskbarBounds.Height);
                if (windowsTaskbarSide == TaskbarSideEnum.Top)
                    return new Rectangle(taskbarBounds.X, appBarBounds.Y, taskbarBounds.Width, size.Height);
                return new Rectangle(taskbarBounds.X, appBarBounds.Bottom - size.Height, taskbarBounds.Width, size.Height);
            }
            catch (Exception ex)
            {
                dITI.wITl
                        .VITc("",
                        ex,
                        BFLogModeEnum.InfoUnlessExceptionThenFail,
                        BFLogLevelEnum.L1_Important,
                        true,
                        true,
                        nameof(ADxp).KnQX(),
                        nameof(_.ADxk));
                windowsTaskbarSide = TaskbarSideEnum.Bottom;
                return Rectangle.Empty;
            }
        }

        /// <summary>
        /// Returns the area that keeps the taskbar shown after the mouse leaves it. With auto-hide
        /// off, this is the full MouseOver rectangle.
        /// </summary>
        [Gca]
        public static Rectangle GetWindowsTaskbarBoundsMouseLeave(out TaskbarSideEnum windowsTaskbarSide)
        {
            try
            {
                var bounds = GetWindowsTaskbarBoundsMouseOver(out windowsTaskbarSide);
                if (bounds.IsEmpty) throw new Exception(_.ADyC);
                if (!XIkP.GQV()) return bounds;
                // With auto-hide on, only a 2-pixel strip along the outer edge is returned. For
                // example, bottom bounds at Y 1032 with height 48 give Y 1078 with height 2.
                if (windowsTaskbarSide == TaskbarSideEnum.Left) return new Rectangle(bounds.X, bounds.Y, 2, bounds.Height);
                if (windowsTaskbarSide == TaskbarSideEnum.Right) return new Rectangle(bounds.Right - 2, bounds.Y, 2, bounds.Height);
                if (windowsTaskbarSide == TaskbarSideEnum.Top) return new Rectangle(bounds.X, bounds.Y, bounds.Width, 2);
                return new Rectangle(bounds.X, bounds.Bottom - 2, bounds.Width, 2);
            }
            catch (Exception ex)
            {
                dITI.wITl
                        .VITc("",
                        ex,
                        BFLogModeEnum.InfoUnlessExceptionThenFail,
                        BFLogLevelEnum.L1_Important,
                        true,
                        true,
                        nameof(ADxp).KnQX(),
                        nameof(_.ADxR));
                windowsTaskbarSide = TaskbarSideEnum.Bottom;
                return Rectangle.Empty;
            }
        }

        public static bool SetWindowsTaskbarAutoHide(bool isAutoHidden)
        {
            try
            {
                var appBarData = new APPBARDATA();
                appBarData.cbSize = (uint)Marshal.SizeOf(appBarData);
                appBarData.hWnd = cIkm(true);
                // The lParam values are shell appbar state flags: 3 is ABS_AUTOHIDE with
                // ABS_ALWAYSONTOP, and 2 is ABS_ALWAYSONTOP alone.
                appBarData.lParam = (nint)(isAutoHidden ? 3 : 2);
                SHAppBarMessage(ABM_SETSTATE, ref appBarData);
                // The return value of SHAppBarMessage is not checked, so true means only that no
                // exception was thrown.
                return true;
            }
            catch (Exception ex)
            {
                dITI.wITl
                        .VITc("",
                        ex,
                        BFLogModeEnum.InfoUnlessExceptionThenFail,
                        BFLogLevelEnum.L1_Important,
                        true,
                        true,
                        nameof(ADxp).KnQX(),
                        nameof(_.ADxZ));
                return false;
            }
        }
    }
}
