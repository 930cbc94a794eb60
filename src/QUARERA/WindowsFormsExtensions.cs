/*
 * Extension methods for WinForms controls that switch window redraw off and on, suspend or resume
 * layout over a whole control tree, and walk the parent chain to find an effective background
 * colour, the root control or the enclosing themed form. They also shrink a font until text fits a
 * width, test whether the mouse is over a control, and apply a font both through the managed Font
 * property and as a native HFONT sent to the control's inner windows. Font sizing keeps its state
 * on the IScaleDownNotTruncate members, and native fonts are tracked through
 * IFontHandleOwner.FontHandle. Most methods report exceptions through BFUtility.ShowError and
 * return a fallback instead of throwing, but qKo throws.
 */
using System;
using ElvoRio;
using BFClientTools.BFNativeStructs;
using BFClientTools.BFPublicEnums;
using QUARERA_CMM_Control_Calendar_Month_SavedControls;
using IScaleDownNotTruncate = OInB.DIns;
using static ElvoRio.BFPublicEnums.BFPublicNameSpaceEnums;
using WindowsMessage = sIbB.CIbs.WindowsMessage;
using BFFormDialogBoxBase = GpV.opq;
using IIncludeInBackColorSearch = VjnZ.YjnM;
using BFTextFormatFlags = TIIC.xIID;

namespace QUARERA
{
    public static partial class WindowsFormsExtensions
    {
        /// <summary>
        /// Converts a screen-coordinate BFPoint into the control's client coordinates by going
        /// through System.Drawing.Point, then builds the result with BFPoint.FromMouse.
        /// </summary>
        public static BFPoint PointToClient(this System.Windows.Forms.Control control, BFPoint point)
        {
            var ptScreen = control.PointToClient(point.ToSystemDrawingPoint());
            return BFPoint.FromMouse(ptScreen);
        }

        /// <summary>
        /// Sends WM_SETREDRAW with wParam 0 so the window stops repainting. It returns early when
        /// no handle exists, so it never forces the handle to be created. AK8 turns redraw back on.
        /// </summary>
        public static void hKt(this System.Windows.Forms.Control control)
        {
            if (!control.IsHandleCreated) { return; }

            NativeMethods.SendMessage(false, control.Handle, WindowsMessage.WM_SETREDRAW, UIntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Sends WM_SETREDRAW with wParam 1, then calls Refresh so that changes made while redraw
        /// was off get painted. Without a handle it returns before the refresh.
        /// </summary>
        public static void AK8(this System.Windows.Forms.Control control)
        {
            if (!control.IsHandleCreated) { return; }

            NativeMethods.SendMessage(false, control.Handle, WindowsMessage.WM_SETREDRAW, new UIntPtr(1), IntPtr.Zero);
            control.Refresh();
        }


        /// <summary>
        /// Suspends the control first and then each child, depth first, so the whole subtree is
        /// suspended. Because SuspendLayout calls nest, each call needs a matching
        /// ResumeLayoutAllControlsAndChildren. If an exception is caught part way, the controls
        /// already visited stay suspended.
        /// </summary>
        public static void SuspendLayoutAllControlsAndChildren(this System.Windows.Forms.Control control)
        {
            try
            {
                control.SuspendLayout();

                foreach (System.Windows.Forms.Control ctl in control.Controls)
                {
                    if (ctl == null) { continue; }

                    SuspendLayoutAllControlsAndChildren(ctl);
                } 
            }


            catch (Exception ex)
            {
                BFUtility.ShowError("", ex);
            }
        }

        /// <summary>
        /// Resumes the parent before its children. ResumeLayout() may therefore lay out the parent
        /// while its children are still suspended. Exceptions are shown and then swallowed.
        /// </summary>
        public static void ResumeLayoutAllControlsAndChildren(this System.Windows.Forms.Control control)
        {
            try
            {
                control.ResumeLayout();

                foreach (System.Windows.Forms.Control ctl in control.Controls)
                {
                    if (ctl == null) { continue; }

                    ResumeLayoutAllControlsAndChildren(ctl);
                }
            }


            catch (Exception ex)
            {
                BFUtility.ShowError("", ex);
            }
        }




        /// <summary>
        /// Replaces any colour with alpha below 255 by the themed glyph background, so a colour
        /// such as Transparent (alpha 0) is never passed on. On an exception, controlUsed is null
        /// and the themed glyph colour is returned.
        /// </summary>
        public static System.Drawing.Color FindParentControlWithBackColour(this System.Windows.Forms.Control control, out System.Windows.Forms.Control? controlUsed, bool lookAtThisControlBackColor = true)
        {
            try
            {
                var color = FindParentControlWithBackColourStatic( control, out controlUsed, lookAtThisControlBackColor);

                if (color.A < 255)
                {
                    color = BFDPIAware.DPIControlHelperStatic.GetGlyphBackColour(true, false, false, BFColourControlsThemeEnum.AutomaticDetection);
                }

                return color;
            }

            catch (Exception ex)
            {
                controlUsed = null;
                BFUtility.ShowError("", ex);
                return BFDPIAware.DPIControlHelperStatic.GetGlyphBackColour(true, false, false, BFColourControlsThemeEnum.AutomaticDetection);
            }
        }
        /// <summary>
        /// The order of the checks decides the result: a dialog-box base gives the themed glyph
        /// colour for its Enabled state. BF4RichTextBox and ThemedForm give their own BackColor.
        /// Next comes a control whose BackColorIsOverridden is set, but only if
        /// lookAtThisControlBackColor is true, and then the topmost control. Anything else recurses
        /// into Parent with the flag forced true. For example, an overridden panel called with
        /// false skips its own colour and asks its parent. The flag does not bypass the first three
        /// type checks.
        /// </summary>
        static System.Drawing.Color FindParentControlWithBackColourStatic(this System.Windows.Forms.Control control, out System.Windows.Forms.Control controlUsed, bool lookAtThisControlBackColor)
        {
            if (control is BFFormDialogBoxBase)
            {
                controlUsed = control;
                return BFDPIAware.DPIControlHelperStatic.GetGlyphBackColour(control.Enabled, false, false, BFColourControlsThemeEnum.AutomaticDetection);
            }
            else if (control is BF4RichTextBox)
            {
                controlUsed = control;
                return control.BackColor;
            }
            else if (control is ValtaRel.ThemedForm)
            {
                controlUsed = control;
                return control.BackColor;
            }
            else if (lookAtThisControlBackColor && control is IIncludeInBackColorSearch colorControl && colorControl.BackColorIsOverridden)
            {
                controlUsed = control;
                return control.BackColor;
            }
            else if (control.Parent == null)
            {
                controlUsed = control;
                return control.BackColor;
            }
            else
            {
                return FindParentControlWithBackColourStatic(control.Parent, out controlUsed, true);
            }
        }

        /// <summary>
        /// Follows Parent until it is null and returns that topmost ancestor, or the control itself
        /// when it has no parent. On an exception it returns the control reached at that point.
        /// </summary>
        public static System.Windows.Forms.Control FindParentControlRoot(this System.Windows.Forms.Control control)
        {
            try
            {
                if (control.Parent == null)
                {
                    return control;
                }
                else
                {
                    return FindParentControlRoot(control.Parent);
                }
            }

            catch (Exception ex)
            {
                BFUtility.ShowError("", ex);
                return control;
            }
        }

        /// <summary>
        /// Returns null both when FindForm finds no form and when the form found is not a
        /// ThemedForm.
        /// </summary>
        public static ValtaRel.ThemedForm? FindFormAsBFFormBase(this System.Windows.Forms.Control control)
        {
            try
            {
                return control.FindForm() as ValtaRel.ThemedForm;
            }

            catch (Exception ex)
            {
                BFUtility.ShowError("", ex);
                return null;
            }
        }


        /// <summary>
        /// Gives a non-null ThemedForm or throws. FindFormAsBFFormBase swallows its own exceptions
        /// and returns null, so those failures also end in this throw.
        /// </summary>
        public static ValtaRel.ThemedForm qKo(this System.Windows.Forms.Control control)
        {
            var ret = FindFormAsBFFormBase(control);

            if (ret == null) { throw new Exception("This control is not inside a BFFormBase"); }

            return ret;
        }

        /// <summary>
        /// Searches for a font size at which the text fits maxWidth on one line. It starts from the
        /// unsized default and drops 0.2pt per step down to 7pt. It returns immediately when both
        /// text and maxWidth equal the last stored ones. Text and MaxWidth are stored only when the
        /// text fits at full size, so shrunk results are measured again on every call.
        /// </summary>
        public static void SetScaledDownFontToFitTextInGivenWidthUITHREADONLY(this IScaleDownNotTruncate control, System.Windows.Forms.Control controlRaw, GIle.oIlp g, string text, int maxWidth)
        {
            try
            {
                if (String.Equals(control.LastMeasuredForFontSizing_Text, text))
                {
                    if (control.LastMeasuredForFontSizing_MaxWidth == maxWidth)
                    {
                        return;
                    }
                }



                // Starting from FontDefaultUnsized makes each call begin at full size rather than
                // from a font already shrunk. The current font is used only when that member is
                // null.
                var fontToSize = control.FontDefaultUnsized ?? controlRaw.Font;

                var size = g.MeasureString(text, fontToSize, new BFTextFormatFlags(BFTextFormatFlags.NEmO.Near, BFTextFormatFlags.NEmO.Near, BFTextFormatFlags.wEm7.SingleLine, BFTextFormatFlags.cEmJ.Hide, false), 0, true, true);

                decimal fontSize = (decimal)fontToSize.SizeInPoints;
                decimal minFontSize = 7;

                // The text fits at full size: the method stores the text, the width and the spare
                // width. It then sets the font with setFontDefaultUnsizedIfNeeded true, which also
                // records that font as FontDefaultUnsized.
                if (size.Width <= maxWidth)
                {
                    control.LastMeasuredForFontSizing_Text = text;
                    control.LastMeasuredForFontSizing_MaxWidth = maxWidth;
                    control.LastMeasuredForFontSizing_ExtraWidth = maxWidth - size.Width;
                    control.LastMeasuredForFontSizing_IsTextTruncated = false;
                    SetControlFontUITHREADONLY(controlRaw, fontToSize, true);
                    return;
                }
                else
                {
                    // Example: a 9pt base tries 8.8, 8.6 and so on down to 7.0. Decimal steps are
                    // exact, so ten steps reach 7.0 exactly and the minimum check fires there.
                    while (fontSize > minFontSize)
                    {
                        fontSize -= 0.2m;
                        // Only the size changes; family, style, GDI charset and the vertical flag
                        // come from the base font. A rejected candidate is disposed at the end of
                        // the iteration. An accepted one is handed to the control.
                        var newFont = new System.Drawing.Font(fontToSize.FontFamily, (float)fontSize, fontToSize.Style, System.Drawing.GraphicsUnit.Point, fontToSize.GdiCharSet, fontToSize.GdiVerticalFont);
                        size = g.MeasureString(text, newFont, new BFTextFormatFlags(BFTextFormatFlags.NEmO.Near, BFTextFormatFlags.NEmO.Near, BFTextFormatFlags.wEm7.SingleLine, BFTextFormatFlags.cEmJ.Hide, false), 0, true, true);

                        if (size.Width <= maxWidth)
                        {
                            SetControlFontUITHREADONLY(controlRaw, newFont, false);
                            control.LastMeasuredForFontSizing_IsTextTruncated = false;
                            control.LastMeasuredForFontSizing_ExtraWidth = 0;
                            return;
                        }

                        // At the 7pt floor the text still does not fit, so the 7pt font is applied
                        // anyway and truncation is flagged.
                        if (fontSize <= minFontSize)
                        {
                            SetControlFontUITHREADONLY(controlRaw, newFont, false);
                            control.LastMeasuredForFontSizing_IsTextTruncated = true;
                            control.LastMeasuredForFontSizing_ExtraWidth = 0;
                            return;
                        }


                        newFont.Dispose();
                    }
                    // Reached only when the base font is already 7pt or smaller, since every pass
                    // through the loop returns once it reaches 7pt. The font is left as it is and
                    // marked truncated.
                    control.LastMeasuredForFontSizing_IsTextTruncated = true;
                    control.LastMeasuredForFontSizing_ExtraWidth = 0;
                    return;
                }
            }

            catch (Exception ex)
            {
                BFUtility.ShowError("", ex);
                return;
            }
        }

        /// <summary>
        /// True only if the control has a parent, the mouse lies inside the control's bounds mapped
        /// to the screen through that parent, and the window under the mouse is this control's own
        /// handle. A child window or an overlapping window at that point gives false.
        /// </summary>
        public static bool iKG(this System.Windows.Forms.Control control)
        {
            if (control.Parent == null) { return false; }

            var mouse = BFStaticScreen.GetMousePoint();

            if (!PointLocation.IsMouseInsideElement(control.Parent.RectangleToScreen(control.Bounds), mouse)) { return false; }

            return BFStaticScreen.GetWindowHandleFromPoint(mouse) == control.Handle;
        }


        /// <summary>
        /// Adds a check that the primary mouse button is currently pressed to iKG.
        /// </summary>
        public static bool aKP(this System.Windows.Forms.Control control)
        {
            return iKG(control) && BFStaticMouse.GetMouseState(BFMouseButtonsEnum.Primary, BFMouseButtonQueryTypeEnum.IsPressedDown);
        }


        /// <summary>
        /// Applies the font through the managed property, through reflection, and, for TextBox,
        /// ComboBox, DateTimePicker and NumericUpDown, as a native HFONT. The font-fitting code
        /// passes false so that a shrunk font does not become FontDefaultUnsized. It returns false
        /// after showing any exception.
        /// </summary>
        public static bool SetControlFontUITHREADONLY(this System.Windows.Forms.Control control, System.Drawing.Font font, bool setFontDefaultUnsizedIfNeeded = true)
        {
            try
            {
                if (setFontDefaultUnsizedIfNeeded)
                {
                    if (control is IScaleDownNotTruncate notTruncate) { notTruncate.FontDefaultUnsized = font; }
                }

                // .NET Framework's setter ignores an equal font; Mono's repaints for any new Font
                // object, and this runs from OnPaint, so an equal font is not set again.
                if (!font.Equals(control.Font)) control.Font = font;

                // Also writes the non-public FontHandle property when it is writable and accepts a
                // font, and calls
                // InvalidateMeasureAndPaint by reflection so the new font is remeasured and
                // repainted. This throws if the framework does not have these members, and the
                // catch below turns that into a false result.
                System.Reflection.PropertyInfo prop_FontHandle = typeof(System.Windows.Forms.Control).GetProperty("FontHandle", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                if (prop_FontHandle == null) { throw new Exception("FontHandle property not found"); }
                if (prop_FontHandle.CanWrite && prop_FontHandle.PropertyType.IsInstanceOfType(font)) { prop_FontHandle.SetValue(control, font); }

                var method_InvalidateMeasureAndPaint = typeof(System.Windows.Forms.Control).GetMethod("InvalidateMeasureAndPaint", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                if (method_InvalidateMeasureAndPaint == null) { throw new Exception("method_InvalidateMeasureAndPaint not found"); }
                method_InvalidateMeasureAndPaint.Invoke(control, null);

                // TextBox and DateTimePicker receive the HFONT on their own window, a ComboBox on
                // its three part windows, and a NumericUpDown on its UpDownEdit child. Other
                // control types get only the managed font.
                if (control is System.Windows.Forms.TextBox)
                {
                    SetNativeFont(control, font);
                }
                else if (control is System.Windows.Forms.ComboBox cbo)
                {
                    // If the part handles cannot be read, this branch is skipped and the method
                    // still returns true.
                    if (GetControlPartsHandlesComboBox(cbo, out var hwndCbo, out var hwndTb, out var hwndList))
                    {
                        var fontHandleControl = control as IFontHandleOwner;

                        // The previous HFONT recorded in IFontHandleOwner is deleted before a new
                        // one is made. Controls that do not implement the interface keep no record
                        // of it.
                        if (fontHandleControl != null && fontHandleControl.FontHandle != IntPtr.Zero)
                        {
                            BFNativeMethods.DeleteObject(fontHandleControl.FontHandle);
                            fontHandleControl.FontHandle = IntPtr.Zero;
                        }

                        var hfont = font.ToHfont();

                        if (fontHandleControl != null)
                        {
                            fontHandleControl.FontHandle = hfont;
                        }

                        // Each call registers its own Disposed handler. That handler deletes the
                        // HFONT created in this call and clears FontHandle.
                        control.Disposed += (_, __) =>
                        {
                            BFNativeMethods.DeleteObject(hfont);
                            if (fontHandleControl != null)
                            {
                                fontHandleControl.FontHandle = IntPtr.Zero;
                            }
                        };


                        // The same HFONT is sent with message 48 and lParam 1 to the combo window,
                        // its edit window and its list window.
                        NativeMethods.SendMessage(false, hwndCbo, 48, hfont, new IntPtr(1));
                        NativeMethods.SendMessage(false, hwndTb, 48, hfont, new IntPtr(1));
                        NativeMethods.SendMessage(false, hwndList, 48, hfont, new IntPtr(1));
                    }
                }
                else if (control is System.Windows.Forms.DateTimePicker)
                {
                    SetNativeFont(control, font);
                }

                else if (control is System.Windows.Forms.NumericUpDown num)
                {
                    // Both inner parts must be found, otherwise the method throws and the catch
                    // turns that into false. The font goes only to the UpDownEdit child.
                    if (GetControlPartsNumericUpDown(num, out var controlU, out var controlD) && controlU != null)
                    {
                        SetNativeFont(controlU, font);
                    }
                    else
                    {
                        throw new Exception("Failed control notfound");
                    }
                }
                return true;
            }

            catch (Exception ex)
            {
                BFUtility.ShowError("", ex);
                return false;
            }
        }

        /// <summary>
        /// Values below 1 are clamped, so SetWidth(0) sets Width to 1. An unchanged width is not
        /// assigned.
        /// </summary>
        public static void SetWidth(this System.Windows.Forms.Control control, int width)
        {
            if (width < 1) { width = 1; }

            if (control.Width == width) { return; }

            control.Width = width;
        }

        /// <summary>
        /// Same clamping as SetWidth: SetHeight(-5) sets Height to 1, and an equal height is left
        /// unassigned.
        /// </summary>
        public static void SetHeight(this System.Windows.Forms.Control control, int height)
        {
            if (height < 1) { height = 1; }

            if (control.Height == height) { return; }

            control.Height = height;
        }


        #region NumericUpDown Helpers

        /// <summary>
        /// Sets cbSize to the marshalled size of COMBOBOXINFO before sending message 356, which
        /// fills the struct. The message result is not checked, so true only means no exception
        /// occurred, and the handles may still be zero.
        /// </summary>
        public static bool GetControlPartsHandlesComboBox(this System.Windows.Forms.ComboBox cbo, out IntPtr windowHandleComboBox, out System.IntPtr windowHandleTextBox, out System.IntPtr windowHandleList)
        {
            try
            {
                COMBOBOXINFO cbi = new COMBOBOXINFO();
                cbi.cbSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf(cbi);
                NativeMethods.SendMessage(false, cbo.Handle, 356, 0, ref cbi);

                windowHandleComboBox = cbi.hwndCombo;
                windowHandleTextBox = cbi.hwndItem;
                windowHandleList = cbi.hwndList;

                return true;
            }

            catch (Exception ex)
            {
                windowHandleComboBox = IntPtr.Zero;
                windowHandleTextBox = IntPtr.Zero;
                windowHandleList = IntPtr.Zero;
                BFUtility.ShowError("", ex);
                return false;
            }
        }

        /// <summary>
        /// In Dark mode the combo window's theme is set to an empty string while its edit and list
        /// windows get the dark theme. Otherwise all three windows get the light theme. Nothing
        /// happens if the part handles cannot be read.
        /// </summary>
        public static void ApplyThemeToComboBox(this System.Windows.Forms.ComboBox comboBox)
        {
            if (GetControlPartsHandlesComboBox(comboBox, out var windowHandleComboBox, out var windowHandleTextBox, out var windowHandleList))
            {
                if (BFDPIAware.DPIControlHelperStatic.ThemeMode(BFColourControlsThemeEnum.AutomaticDetection) == BFColourControlsThemeEnum.Dark)
                {
                    NativeMethods.SetWindowTheme(windowHandleComboBox, "");
                    NativeMethods.SetDarkTheme(windowHandleTextBox);
                    NativeMethods.SetDarkTheme(windowHandleList);
                }
                else
                {
                    NativeMethods.SetLightTheme(windowHandleComboBox);
                    NativeMethods.SetLightTheme(windowHandleTextBox);
                    NativeMethods.SetLightTheme(windowHandleList);
                }
            }
        }

        /// <summary>
        /// Identifies the inner children by their runtime type name, compared ignoring case. If
        /// several children match, the last one wins. It returns true only when both parts are
        /// found. Both out values are reset to null on an exception.
        /// </summary>
        public static bool GetControlPartsNumericUpDown(this System.Windows.Forms.NumericUpDown num, out System.Windows.Forms.Control? controlUpDownEdit, out System.Windows.Forms.Control? controlUpDownButtons)
        {
            try
            {
                controlUpDownEdit = null;
                controlUpDownButtons = null;

                foreach (var ctl in num.Controls)
                {
                    var ctlAsCtl = (System.Windows.Forms.Control)ctl;
                    var typeName = ctlAsCtl.GetType()?.Name ?? "";

                    if (String.Equals(typeName, "UpDownEdit", StringComparison.OrdinalIgnoreCase))
                    {
                        controlUpDownEdit = ctlAsCtl;
                    }
                    else if (String.Equals(typeName, "UpDownButtons", StringComparison.OrdinalIgnoreCase))
                    {
                        controlUpDownButtons = ctlAsCtl;
                    }
                }

                return controlUpDownEdit != null && controlUpDownButtons != null;
            }
            catch (Exception ex)
            {
                BFUtility.ShowError("", ex);
                controlUpDownEdit = null;
                controlUpDownButtons = null;
                return false;
            }
        }

        #endregion


        #region Font Helpers

        /// <summary>
        /// Accessing control.Handle creates the window if it does not exist yet. The HFONT from
        /// ToHfont is sent with message 48 and lParam 1. It is recorded in IFontHandleOwner when
        /// the control implements it and is deleted when the control is disposed.
        /// </summary>
        internal static void SetNativeFont(System.Windows.Forms.Control control, System.Drawing.Font font)
        {
            var fontHandleControl = control as IFontHandleOwner;

            if (fontHandleControl != null && fontHandleControl.FontHandle != IntPtr.Zero)
            {
                BFNativeMethods.DeleteObject(fontHandleControl.FontHandle);
                fontHandleControl.FontHandle = IntPtr.Zero;
            }

            var hfont = font.ToHfont();

            if (fontHandleControl != null)
            {
                fontHandleControl.FontHandle = hfont;
            }

            control.Disposed += (_, __) =>
            {
                BFNativeMethods.DeleteObject(hfont);
                if (fontHandleControl != null)
                {
                    fontHandleControl.FontHandle = IntPtr.Zero;
                }
            };


            NativeMethods.SendMessage(false, control.Handle, 48, hfont, new IntPtr(1));

        }

        #endregion
    }

}
