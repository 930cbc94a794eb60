/*
 * Defines a fixed-size themed dialog form. The main constructor clears padding and margin and
 * switches the sizing mode to fixed. Then, inside a suspended layout, it turns on auto-scroll with
 * a 4-pixel margin, disables maximize and sets a single fixed border. The many new read-only
 * properties hide the inherited ones from the designer, the property grid and IntelliSense. The
 * OVERRIDE and Repaint setters forward new values to the base class, and the color setters also
 * record the last color set.
 */
using BFClientTools.BFPublicEnums;
using CommunitySDK;
using DisplayScaling;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ThemedForms;
using UnitTests;

namespace ThemedForms.Dialogs;

/// <summary>
/// DesignerCategory "Form" makes the designer open this class as a form.
/// </summary>
[DesignerCategory("Form")]
public class FixedThemedForm : ThemedForm
{
    /// <summary>
    /// Hiding with new applies only through a FixedThemedForm reference, so code holding a
    /// ThemedForm or Form reference still reaches the writable base property. DefaultValue true
    /// matches what the constructor sets.
    /// </summary>
    [ReadOnly(true)]
    [Bindable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [DefaultValue(true)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public new bool AutoScroll => base.AutoScroll;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [Bindable(false)]
    [ReadOnly(true)]
    public new Size AutoScrollMargin => base.AutoScrollMargin;

    [ReadOnly(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    [Bindable(false)]
    public new Size AutoScrollMinSize => base.AutoScrollMinSize;

    /// <summary>
    /// Returns ScalingDefaults.BaseDimensions rather than the value stored in the base form, so a
    /// read through this type can differ from base.AutoScaleDimensions.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [ReadOnly(true)]
    [Bindable(false)]
    public new SizeF AutoScaleDimensions => ScalingDefaults.BaseDimensions;

    /// <summary>
    /// Always reports None, whatever mode the base form holds.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Bindable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [DefaultValue(AutoScaleMode.None)]
    [ReadOnly(true)]
    public new AutoScaleMode AutoScaleMode => AutoScaleMode.None;

    /// <summary>
    /// DefaultValue FixedSingle matches the border the constructor applies.
    /// </summary>
    [ReadOnly(true)]
    [DefaultValue(FormBorderStyle.FixedSingle)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Bindable(false)]
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public new FormBorderStyle FormBorderStyle => base.FormBorderStyle;

    [DefaultValue(false)]
    [Bindable(false)]
    [ReadOnly(true)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public new bool MaximizeBox => base.MaximizeBox;

    /// <summary>
    /// Overrides only to forward to the base handler and adds no behaviour of its own.
    /// </summary>
    public override OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(CurrentMonitorEnvironment monitorScale) => base.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale);

    /// <summary>
    /// Obsolete with error set to true, so a direct call in code fails to compile, while creation
    /// through reflection still works. It runs none of the setup that the main constructor does.
    /// </summary>
    [Obsolete("This is only here for the crappy VS designer.", true)]
    public FixedThemedForm()
    {
    }

    [Obsolete("This is only here for the crappy VS designer.")]
    public FixedThemedForm(string nominated_inAppInstanceGroupName)
    {
    }

    public FixedThemedForm(AsyncMethodCaller caller, string nominated_inAppInstanceGroupName, bool enableCrossThreadChecks)
        : base(caller, nominated_inAppInstanceGroupName, enableCrossThreadChecks)
    {
        // Clears padding and margin first. ResetSpacing writes through the base OVERRIDE setters.
        ResetSpacing();
        SizingMode = FormSizingMode.Fixed;
        // SuspendLayout batches the property writes below into one layout pass.
        // ResumeLayout(false) lifts the suspension without forcing an immediate layout.
        SuspendLayout();
        base.AutoScroll = true;
        // When content is larger than the client area it scrolls, keeping a 4 by 4 pixel margin
        // past the farthest control. A 0 by 0 minimum size means only the child controls drive the
        // scroll range.
        base.AutoScrollMargin = new Size(4, 4);
        base.AutoScrollMinSize = new Size(0, 0);
        base.MaximizeBox = false;
        base.FormBorderStyle = FormBorderStyle.FixedSingle;
        ResumeLayout(false);
    }

    /// <summary>
    /// Sets both padding and margin to Padding.Empty, zero on all four sides.
    /// </summary>
    private void ResetSpacing()
    {
        base.PaddingOVERRIDE = System.Windows.Forms.Padding.Empty;
        base.MarginOVERRIDE = System.Windows.Forms.Padding.Empty;
    }

    /// <summary>
    /// Returns FontValue from the base class. There is no setter here, so font changes go through
    /// FontOVERRIDE.
    /// </summary>
    [ReadOnly(true)]
    [Bindable(false)]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public new Font Font => FontValue;

    /// <summary>
    /// Set-only, so writes pass to the base setter while reads through this type fail to compile,
    /// which leaves Font for reading.
    /// </summary>
    [Browsable(false)]
    [ReadOnly(true)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Bindable(false)]
    public new Font FontOVERRIDE
    {
        set
        {
            base.FontOVERRIDE = value;
        }
    }

    [ReadOnly(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Bindable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public new System.Windows.Forms.Padding Padding => PaddingValue;

    /// <summary>
    /// Reads return PaddingValue, and writes go to the base OVERRIDE setter. Margin below follows
    /// the same pattern.
    /// </summary>
    [Bindable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [ReadOnly(true)]
    [Browsable(false)]
    public new System.Windows.Forms.Padding PaddingOVERRIDE
    {
        get
        {
            return PaddingValue;
        }

        set
        {
            base.PaddingOVERRIDE = value;
        }
    }

    [Browsable(false)]
    [Bindable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [ReadOnly(true)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public new System.Windows.Forms.Padding Margin => MarginValue;

    [Browsable(false)]
    [Bindable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [ReadOnly(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new System.Windows.Forms.Padding MarginOVERRIDE
    {
        get
        {
            return MarginValue;
        }

        set
        {
            base.MarginOVERRIDE = value;
        }
    }

    [Bindable(false)]
    [ReadOnly(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public new Color BackColor => BackColorValue;

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Bindable(false)]
    [ReadOnly(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new Color ForeColor => ForeColorValue;

    /// <summary>
    /// Performs the same write as BackColorOVERRIDE and then calls Invalidate, which queues a
    /// repaint so the new color shows without waiting for another paint trigger.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Bindable(false)]
    [ReadOnly(true)]
    public Color BackColorRepaint
    {
        get
        {
            return BackColorValue;
        }

        set
        {
            base.BackColorOVERRIDE = value;
            // LastBackColor keeps the value passed in, while the getter reads BackColorValue from
            // the base.
            LastBackColor = value;
            base.Invalidate();
        }
    }

    /// <summary>
    /// Records LastBackColor like BackColorRepaint but does not invalidate, so the caller must
    /// trigger a repaint if one is needed.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [ReadOnly(true)]
    [Bindable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public new Color BackColorOVERRIDE
    {
        get
        {
            return BackColorValue;
        }

        set
        {
            base.BackColorOVERRIDE = value;
            LastBackColor = value;
        }
    }

    /// <summary>
    /// Foreground counterpart of BackColorRepaint: it writes to the base, records LastForeColor,
    /// then calls Invalidate.
    /// </summary>
    [Browsable(false)]
    [Bindable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [ReadOnly(true)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public System.Drawing.Color ForeColorRepaint
    {
        get
        {
            return ForeColorValue;
        }

        set
        {
            base.ForeColorOVERRIDE = value;
            LastForeColor = value;
            base.Invalidate();
        }
    }

    /// <summary>
    /// Records LastForeColor without invalidating, like BackColorOVERRIDE.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Bindable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    [ReadOnly(true)]
    public new System.Drawing.Color ForeColorOVERRIDE
    {
        get
        {
            return ForeColorValue;
        }

        set
        {
            base.ForeColorOVERRIDE = value;
            LastForeColor = value;
        }
    }

    /// <summary>
    /// Read-only view of BackgroundImageValue. Writes go through BackgroundImageOVERRIDE.
    /// </summary>
    [Browsable(false)]
    [ReadOnly(true)]
    [Bindable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public new System.Drawing.Image BackgroundImage => BackgroundImageValue;

    [ReadOnly(true)]
    [Bindable(false)]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public new System.Windows.Forms.ImageLayout BackgroundImageLayout => BackgroundImageLayoutValue;

    /// <summary>
    /// Unlike the color setters, this and the layout setter record no last value and do not
    /// invalidate.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [ReadOnly(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Bindable(false)]
    [Browsable(false)]
    public new System.Drawing.Image BackgroundImageOVERRIDE
    {
        get
        {
            return BackgroundImageValue;
        }

        set
        {
            base.BackgroundImageOVERRIDE = value;
        }
    }

    [ReadOnly(true)]
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Bindable(false)]
    public new System.Windows.Forms.ImageLayout BackgroundImageLayoutOVERRIDE
    {
        get
        {
            return BackgroundImageLayoutValue;
        }

        set
        {
            base.BackgroundImageLayoutOVERRIDE = value;
        }
    }
}
