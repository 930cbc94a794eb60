using System.Drawing;
using System.Windows.Forms;

namespace ValtaRel
{
    /// <summary>
    /// The form's layout, font, colour and background members under the names the themed dialogs
    /// (ThemedForms.Dialogs.FixedThemedForm) use; each forwards to the member ThemedForm holds.
    /// </summary>
    public partial class ThemedForm
    {
        /// <summary>The font in use (CurrentFont).</summary>
        public Font FontValue => CurrentFont;

        /// <summary>Sets the font as given (UnscaledFont).</summary>
        public Font FontOVERRIDE { set => UnscaledFont = value; }

        /// <summary>The padding in use (CurrentPadding).</summary>
        public Padding PaddingValue => CurrentPadding;

        public Padding PaddingOVERRIDE { get => UnscaledPadding; set => UnscaledPadding = value; }

        /// <summary>The margin in use (CurrentMargin).</summary>
        public Padding MarginValue => CurrentMargin;

        public Padding MarginOVERRIDE { get => UnscaledMargin; set => UnscaledMargin = value; }

        public Color BackColorValue => CurrentBackColor;

        public Color ForeColorValue => CurrentForeColor;

        /// <summary>The back colour last set as an override; Transparent when none is (BackColorIsOverridden).</summary>
        public Color LastBackColor { get => fpe; set => fpe = value; }

        /// <summary>The text colour last set as an override; Transparent when none is (ForeColorIsOverridden).</summary>
        public Color LastForeColor { get => Spa; set => Spa = value; }

        public Image BackgroundImageValue => CurrentBackgroundImage;

        public ImageLayout BackgroundImageLayoutValue => mw7;

        public Image BackgroundImageOVERRIDE { get => yw5; set => yw5 = value; }

        public ImageLayout BackgroundImageLayoutOVERRIDE { get => xwM; set => xwM = value; }

        /// <summary>
        /// Whether the user may resize the window: Fixed gives a fixed single border and no
        /// maximize box, Sizable a sizable border with the maximize box.
        /// </summary>
        public ThemedForms.FormSizingMode SizingMode
        {
            get => FormBorderStyle == FormBorderStyle.Sizable || FormBorderStyle == FormBorderStyle.SizableToolWindow ? ThemedForms.FormSizingMode.Sizable : ThemedForms.FormSizingMode.Fixed;
            set
            {
                FormBorderStyle = value == ThemedForms.FormSizingMode.Fixed ? FormBorderStyle.FixedSingle : FormBorderStyle.Sizable;
                MaximizeBox = value != ThemedForms.FormSizingMode.Fixed;
            }
        }
    }
}
