using System;
using System.Drawing;
using System.Windows.Forms;

namespace pE6K
{
    /// <summary>
    /// The multi-line text box of the dialogs (a message, a licence key, an exception's text):
    /// words wrap, and the vertical scroll bar is shown only while the text is taller than the box.
    /// </summary>
    public partial class xE6B : TextBox
    {
        private bool useMonospacedFont;

        public xE6B()
        {
            Multiline = true;
            WordWrap = true;
            ScrollBars = ScrollBars.None;
        }

        /// <summary>The timer that raises the control's change events; null for none.</summary>
        public TIeT.AIeX BFTimerChangeEvents { get; set; }

        /// <summary>Shows the text in the system's monospaced font (licence keys, exception text).</summary>
        public bool BFUseMonospacedFont
        {
            get => useMonospacedFont;
            set
            {
                useMonospacedFont = value;
                if (value)
                {
                    Font = new Font(FontFamily.GenericMonospace, Font.Size, Font.Style);
                }
            }
        }

        /// <summary>Keeps the plain system font instead of the app's nicer default font.</summary>
        public bool BFDontUseNiceFont { get; set; }

        /// <summary>
        /// Shows the vertical scroll bar when the wrapped text needs more lines than fit in the box,
        /// and hides it otherwise. Call it after the text or the size changed.
        /// </summary>
        public void ShowHideScrollBarsIfNeeded()
        {
            try
            {
                int lineHeight = Math.Max(1, TextRenderer.MeasureText("X", Font).Height);
                int visibleLines = Math.Max(1, ClientSize.Height / lineHeight);
                int lines = GetLineFromCharIndex(Math.Max(0, TextLength)) + 1;
                ScrollBars = lines > visibleLines ? ScrollBars.Vertical : ScrollBars.None;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
            }
        }
    }
}
