/*
 * Provides themed drawing and colouring helpers for custom WinForms controls and windows. The
 * scroll arrow and the rounded border both take their sizes from monitor-scaled values that vuI
 * and borderThicknessRight obtain through IUE. They take their colours from
 * BFColourControlsController. The wiring methods push themed back and fore colours into override
 * holders now and again whenever the control's Enabled state changes. The SetWindowThemeIfNeeded
 * overloads reduce a form or native window to a handle, and a shared worker colours its caption on
 * Windows 11 in dark mode.
 */
namespace bul
{
    #region using...

    using ElvoRio;
    using BFClientTools.BFNativeEnums;
    using BFClientTools.BFNativeStructs;
    using BFClientTools.BFPublicEnums;

    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using static ElvoRio.BFNativeEnums;
    using BaseForm2 = ValtaRel.ThemedForm;
    using MainWindow = GarneNix.NativeWindows.NativeWindowBase;
    using COLORREF_RGBA = ElvoRio.BFNativeStructs.COLORREF_RGBA;

    #endregion using...

    public static class BFColourControlsTools
    {
        #region methods

        /// <summary>
        /// Corner roundness for themed backgrounds: the value IUE yields for 2 at this monitor
        /// scale on Windows 11, otherwise 0, which makes Nun draw square corners.
        /// </summary>
        public static int vuI(MonitorScale monitorScale)
        {
            if (oIRR.hIR9.tIRZ() == BFOSVersionEnum.Win11)
            {
                return zIfU.BFData.YIBH().IUE(monitorScale, 2, true);
            }
            else
            {
                return 0;
            }
        }

        #region DrawArrow...

        /// <summary>
        /// Border width used by Nun, taken from IUE for 1 at this monitor scale, so it can grow on
        /// high-DPI monitors.
        /// </summary>
        public static int borderThicknessRight(MonitorScale monitorScale)
        {
            return zIfU.BFData.YIBH().IUE(monitorScale, 1, true);
        }

        /// <summary>
        /// Draws a filled triangle for a scroll arrow inside a square strip of scaled width 20 and
        /// returns that strip in arrowBounds for hit-testing. The triangle is 40% by 30% of the
        /// strip for up and down arrows and 30% by 40% for left and right ones. It is then centred
        /// in the strip; with a thickness of 20 and a container 30 high, a down arrow of about 8×6
        /// moves right by 6 and down by 12.
        /// </summary>
        public static void vuE(MonitorScale monitorScale, GIle.oIlp graphics, Rectangle containerBounds, bool alignRight, bool enabled, bool controlHasFocus, bool mouseOver, ArrowDirection scrollArrowDirection, out Rectangle arrowBounds)
        {
            int arrowThickness = zIfU.BFData.YIBH().IUE(monitorScale, 20, true);
            decimal imageWidthProportion = 0.4m;
            decimal imageHeightProportion = 0.3m;
            if (scrollArrowDirection == ArrowDirection.Left || scrollArrowDirection == ArrowDirection.Right)
            {
                imageWidthProportion = 0.3m;
                imageHeightProportion = 0.4m;
            }

            Rectangle imageBounds;
            // Right alignment hugs containerBounds.Right, while the other branch is computed from
            // the container's width alone; in both, Y is fixed at 0 and the strip spans the full
            // container height.
            if (alignRight)
            {
                arrowBounds = new Rectangle(containerBounds.Right - arrowThickness, 0, arrowThickness, containerBounds.Height);
                imageBounds = new Rectangle(containerBounds.Right - arrowThickness, 0, YgZ.qgM.KgV(arrowThickness * imageWidthProportion), YgZ.qgM.KgV(arrowThickness * imageHeightProportion));
            }
            else
            {
                arrowBounds = new Rectangle((containerBounds.Width - arrowThickness) / 2, 0, arrowThickness, containerBounds.Height);
                imageBounds = new Rectangle((containerBounds.Width - arrowThickness) / 2, 0, YgZ.qgM.KgV(arrowThickness * imageWidthProportion), YgZ.qgM.KgV(arrowThickness * imageHeightProportion));
            }

            imageBounds.X += (arrowBounds.Width - imageBounds.Width) / 2;
            imageBounds.Y += (arrowBounds.Height - imageBounds.Height) / 2;
            // Disabled takes precedence over hover, and hover over focus; the disabled arrow uses
            // the accent colour with every flag off.
            if (!enabled)
            {
                graphics.DrawFilledTriangle(BFColourControlsController.BFThemeAccentColour(false, false, false, BFColourControlsThemeEnum.AutomaticDetection), imageBounds, scrollArrowDirection, false, true);
            }
            else if (mouseOver)
            {
                graphics.DrawFilledTriangle(BFColourControlsController.BFThemeAccentColour(true, true, false, BFColourControlsThemeEnum.AutomaticDetection), imageBounds, scrollArrowDirection, false, true);
            }
            else if (controlHasFocus)
            {
                graphics.DrawFilledTriangle(BFColourControlsController.BFThemeForeColour(true, false, false, BFColourControlsThemeEnum.AutomaticDetection), imageBounds, scrollArrowDirection, false, true);
            }
            else
            {
                graphics.DrawFilledTriangle(BFColourControlsController.BFThemeForeColour(true, false, false, BFColourControlsThemeEnum.AutomaticDetection), imageBounds, scrollArrowDirection, false, true);
            }

            // In the Debug theme mode the arrow strip is outlined so its bounds can be checked
            // visually.
            if (BFColourControlsController.ThemeMode(BFColourControlsThemeEnum.AutomaticDetection) == BFColourControlsThemeEnum.Debug)
            {
                GIle.DebugDrawing.DrawDebugRectangle(graphics, arrowBounds);
            }
        }

        #endregion DrawArrow...

        #region DrawBorder...

        /// <summary>
        /// Paints a control's background and optional border into g and reports the back colour
        /// that was found. The surface is first cleared with the nearest ancestor back colour, so
        /// areas outside rounded corners blend with the parent. Every path that completes returns
        /// true; exceptions are not caught here.
        /// </summary>
        public static bool Nun(MonitorScale monitorScale, GIle.oIlp g, Control control, Rectangle r, Color backColour, Color borderColour, out Color backColourOfControls, bool getBackgroundFromParentControl = false, bool backGroundRoundnessEnabled = true)
        {
            int roundness;
            if (backGroundRoundnessEnabled)
            {
                roundness = vuI(monitorScale);
            }
            else
            {
                roundness = 0;
            }
            backColourOfControls = QUARERA.WindowsFormsExtensions.FindParentControlWithBackColour(control, out var backgroundControl, getBackgroundFromParentControl);
            g.Clear(backColourOfControls);
            // A transparent border colour means no border at all, only the filled background if it
            // is not transparent.
            if (borderColour == Color.Transparent)
            {
                if (backColour != Color.Transparent)
                {
                    g.DrawFilledRectangle(backColour, r, roundness, true);
                }
                return true;
            }

            var borderThickness = borderThicknessRight(monitorScale);
            // With a solid background, the border is drawn by filling the whole rectangle with the
            // border colour and then overpainting an inset rectangle with the back colour, leaving
            // a ring of borderThickness.
            if (backColour != Color.Transparent)
            {
                g.DrawFilledRectangle(borderColour, r, roundness, true);
            }
            else if (roundness <= 0)
            {
                g.DrawBorderInside(r, borderThickness, borderColour, null, 0, DashStyle.Solid, true, XIlm.RIly.IEmK.All);
            }
            else
            {
                g.DrawBorderInsideRounded(r, borderThickness, borderColour, roundness, true);
            }

            // Shrinks r by the thickness on every side; for a 100×30 rectangle and thickness 1
            // this gives (1,1,98,28). Rectangle is a struct, so the caller's rectangle is
            // unchanged.
            r.X += borderThickness;
            r.Y += borderThickness;
            r.Width -= borderThickness * 2;
            r.Height -= borderThickness * 2;
            if (backColour != Color.Transparent)
            {
                g.DrawFilledRectangle(backColour, r, roundness, true);
            }
            return true;
        }

        #endregion DrawBorder...

        #region WireControlForBFColourControls...

        /// <summary>
        /// Applies themed back and fore colours immediately and subscribes to EnabledChanged to
        /// reapply them when the control is enabled or disabled. Each call adds another handler, so
        /// wiring the same control twice makes every change run the work twice. The lambda keeps
        /// controlBack and controlFore alive for as long as the control raises the event.
        /// </summary>
        public static void WireControlForBFColourControls(this Control control, BFColourControlsBackColour controlBack, BFColourControlsForeColour controlFore)
        {
            try
            {
                control.EnabledChanged += (s, e) =>
                {
                    WireControlForBFColourControlsBackColourHandler(control, controlBack);
                    WireControlForBFColourControlsForeColourHandler(control, controlFore);
                };
                WireControlForBFColourControlsBackColourHandler(control, controlBack);
                WireControlForBFColourControlsForeColourHandler(control, controlFore);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
            }
        }

        /// <summary>
        /// A read-only TextBox is treated like a disabled control, so it receives the inactive
        /// theme back colour even while Enabled is true.
        /// </summary>
        public static void WireControlForBFColourControlsBackColourHandler(Control control, BFColourControlsBackColour controlBack)
        {
            try
            {
                var readonlyBackcolour = false;
                if (control is TextBox textBox)
                {
                    readonlyBackcolour = textBox.ReadOnly;
                }
                var BackColourOverride = BFColourControlsController.BFThemeBackColour(control.Enabled && !readonlyBackcolour, false, false, BFColourControlsThemeEnum.AutomaticDetection);
                controlBack.BackColorOVERRIDE = BackColourOverride;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
            }
        }

        /// <summary>
        /// Mirrors the back-colour handler for the fore colour, with the same read-only TextBox
        /// rule.
        /// </summary>
        public static void WireControlForBFColourControlsForeColourHandler(Control control, BFColourControlsForeColour controlFore)
        {
            try
            {
                var readonlyForeColour = false;
                if (control is TextBox textbox)
                {
                    readonlyForeColour = textbox.ReadOnly;
                }
                var ForeColourOverride = BFColourControlsController.BFThemeForeColour(control.Enabled && !readonlyForeColour, false, false, BFColourControlsThemeEnum.AutomaticDetection);
                controlFore.ForeColorOVERRIDE = ForeColourOverride;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
            }
        }

        #endregion WireControlForBFColourControls...

        /// <summary>
        /// A null form yields a zero handle, which the worker treats as nothing to do.
        /// </summary>
        public static void SetWindowThemeIfNeeded(BaseForm2 window)
        {
            IntPtr windowHandle = IntPtr.Zero;
            if (!(window is null))
            {
                windowHandle = window.HandleCACHETHREADSAFE;
            }
            SetWindowThemeIfNeededWorker(windowHandle);
        }

        public static void SetWindowThemeIfNeeded(MainWindow window)
        {
            IntPtr windowHandle = IntPtr.Zero;
            if (window != null)
            {
                windowHandle = window.GetHandle();
            }
            SetWindowThemeIfNeededWorker(windowHandle);
        }

        /// <summary>
        /// Sets the Windows 11 caption colour to the theme back colour only when the detected theme
        /// mode is Dark; other versions and modes leave the caption untouched. Native failures are
        /// logged through LogOnError, and exceptions are logged rather than rethrown.
        /// </summary>
        private static void SetWindowThemeIfNeededWorker(IntPtr windowHandle)
        {
            try
            {
                if (windowHandle == IntPtr.Zero)
                {
                    return;
                }
                if (oIRR.hIR9.tIRZ() == BFOSVersionEnum.Win11 && BFColourControlsController.ThemeMode(BFColourControlsThemeEnum.AutomaticDetection) == BFColourControlsThemeEnum.Dark)
                {
                    var backcolour = BFColourControlsController.BFThemeBackColour(true, false, false, BFColourControlsThemeEnum.AutomaticDetection);
                    // The colour is packed with a zero fourth component and passed by reference as
                    // its 4-byte union value, the size DwmSetWindowAttribute expects for
                    // DWMWA_CAPTION_COLOR.
                    COLORREF_RGBA backcolor2 = new COLORREF_RGBA(backcolour.R, backcolour.G, backcolour.B, 0);
                    Melvorix.NativeErrors.LogOnError(BFNativeMethods.DwmSetWindowAttribute(windowHandle, DwmGetWindowAttributeEnum.DWMWA_CAPTION_COLOR, ref backcolor2.ValueUNION, 4), "DwmSetWindowAttribute", "");
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
            }
        }

        #endregion methods
    }
}
