using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElvoRio;

namespace Gj7P
{
    /// <summary>
    /// The list view's state that none of its other files holds: the column fit, the fonts, the
    /// drag rules and the handlers that keep the selection-bound controls up to date.
    /// </summary>
    public partial class ej7o<Pj7G>
    {
        /// <summary>
        /// Set once the columns were fitted to the rows, so FirstTimeOnly fits them only once.
        /// </summary>
        internal bool Ej5E;

        /// <summary>
        /// Whether the list takes the monospaced font, and whether it keeps its own font instead of
        /// the framework's.
        /// </summary>
        private bool oj5T;
        private bool Hj52;

        /// <summary>
        /// The font rows are drawn and measured with.
        /// </summary>
        private Font kjhX => base.Font;

        /// <summary>
        /// Called by the constructor: the enable check of the controls that follow the selection
        /// runs again when the back colour changes and when the list gets the focus.
        /// </summary>
        private void KjJU()
        {
            BackColorChanged += ej7o_BackColorChanged;
            Enter += ej7o_Enter;
            GotFocus += ej7o_GotFocus;
        }

        /// <summary>
        /// Whether dragged rows may move within their group (QjJe) and into another group (yjJV).
        /// </summary>
        public bool QjJe { get; set; }
        public bool yjJV { get; set; }

        /// <summary>
        /// The width text takes in control's font, to tell whether it fits a column.
        /// </summary>
        internal static int WjJE(Control control, string text) => TextRenderer.MeasureText(text ?? "", control.Font).Width;

        /// <summary>
        /// The controls that follow the selection are set again whenever one of them is clicked or
        /// the check box changes.
        /// </summary>
        private void EjJg(object sender, EventArgs e) => ToggleControlsToEnableDisableIfNeededUITHREADONLY();
        private void njJF(object sender, EventArgs e) => ToggleControlsToEnableDisableIfNeededUITHREADONLY();
        private void njJS(object sender, EventArgs e) => ToggleControlsToEnableDisableIfNeededUITHREADONLY();
    }
}
