using System;
using System.Windows.Forms;

namespace GpV
{
    /// <summary>
    /// Base of the app's dialogs: a ValtaRel.ThemedForm window that its callers open with ShowDialog,
    /// built with the data system, the window that opens it and whether it must stay on top.
    /// </summary>
    public partial class opq : ValtaRel.ThemedForm
    {
        [Obsolete("Only for the designer; a dialog is built with its data system, its owner and its top-most choice.")]
        public opq()
            : base()
        {
        }

        public opq(zIfU.BFData bfData, ValtaRel.ThemedForm owner, bool needTopMost)
            : base(bfData, nameof(opq), false)
        {
            Name = GetType().Name;
            // A dialog opens over the window that opened it; without one, in the middle of the screen.
            StartPosition = owner != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
            TopMost = needTopMost;
        }
    }
}
