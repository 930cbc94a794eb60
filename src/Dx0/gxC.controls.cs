using System;
using System.Windows.Forms;

namespace Dx0
{
    public partial class gxC
    {
        /// <summary>
        /// The advanced settings list as its callers open it: with the data system, the window
        /// that opens it and whether it must stay on top.
        /// </summary>
        public gxC(zIfU.BFData bfData, ValtaRel.ThemedForm owner, bool needTopMost)
            : base(bfData, owner, needTopMost)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the selected setting for editing (qx3.Rx5). The edit dialog answers OK only after
        /// the value was saved; then the list is read again so the row shows the new value.
        /// </summary>
        private void lvSettings_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                xjb.MjP setting = lvSettings.DjJo?.SnTk;
                if (setting == null)
                {
                    return;
                }

                using (var editForm = new qx3.Rx5(setting))
                {
                    if (editForm.ShowDialog(this) == DialogResult.OK)
                    {
                        ListSettings();
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.Exception("", ex);
            }
        }
    }
}
