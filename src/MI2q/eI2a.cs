/*
 * Shows a fixed-size dialog with a message above a row of caller-supplied buttons, and closes with
 * the DialogResult carried by whichever button is clicked. Create calls the private constructor,
 * which lays out the label and buttons. Button_Click reads the kIS5 held in the clicked button's
 * Tag, lets its dISM callback keep the dialog open, and otherwise sets the result and closes. The
 * static fnxW points at the most recently built dialog until that dialog closes, and Xnxu and PnxD
 * read it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElvoRio;
using ValtaRel;
using EjdW;
using uIS3;

namespace MI2q
{
    /// <summary>
    /// Minimal choice dialog built on ThemedForm; a static field holds the single instance and the
    /// constructor is private.
    /// </summary>
    internal class eI2a : ThemedForm
    {
        #region Constructor
        #region Constructor - Designer
        /// <summary>
        /// InitializeComponent does not assign this, so it stays null and Dispose only runs the
        /// base disposal.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Created by the designer layout but hidden by the runtime constructor, which builds the
        /// visible buttons from the kIS5 list instead.
        /// </summary>
        private Ujd4 btnCancel;

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new Ujd4();
            this.SuspendLayout();

            //
            // btnCancel
            //
            btnCancel.Location = new Point(8, 64);
            btnCancel.Name = InH5.AnHh.KnQX(-53543183 ^ -1535865705 ^ BnLs.inLf.pn4Q.XnLw);
            btnCancel.Size = new Size(80, 24);
            btnCancel.TabIndex = 2;
            btnCancel.Text = InH5.AnHh.KnQX(-276942087 ^ -549370735 ^ BnLs.inLf.pn4Q.Un4d);

            // 
            // BFFormChoose
            // 
            ClientSize = new Size(514, 97);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = InH5.AnHh.KnQX(2128409294 ^ 939865641 ^ BnLs.inLf.pn4Q.Yn4U);
            this.Text = InH5.AnHh.KnQX(1585541603 ^ 96853600 ^ BnLs.inLf.pn4Q.Yn4z);
            this.Load += new EventHandler(this.BFFormChoose_Load);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion

        #region Resources
        private void BFFormChoose_Load(object sender, EventArgs e)
        {
        }
        #endregion

        #region Events
        private void Button_Click(object sender, EventArgs e)
        {
            try
            {
                if (sender == null)
                {
                    throw new Exception(InH5.AnHh.KnQX(1219370206 >> 2 ^ 526649723 ^ BnLs.inLf.pn4Q.Nn4J));
                }

                // Each button built by the constructor carries its kIS5 in Tag, so any other
                // sender ends up in the catch below and is logged.
                if (!(((Button) sender).Tag is kIS5 returnObj))
                {
                    throw new Exception(InH5.AnHh.KnQX(~1619615880 ^ -1134473005 ^ BnLs.inLf.pn4Q.Pn46));
                }

                // A null dISM means there is no check. A false result keeps the dialog open with
                // no result set, so the user can choose again.
                if (returnObj.dISM != null)
                {
                    if (returnObj.dISM() == false)
                    {
                        return;
                    }
                }

                this.DialogResult = returnObj.BISZ;
                this.Close();
            }
            catch (Exception except)
            {
                // Failures are logged and the dialog stays open.
                dITI.wITl.VITc("", except, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1982361036 ^ 2070405724 ^ BnLs.inLf.pn4Q.Nn4J), InH5.AnHh.KnQX(520396443 >> 3 ^ 1822263413 ^ BnLs.inLf.pn4Q.anLK), 86);
            }
        }
        #endregion

        #region Theme
        public override BFPublicEnums.OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(hIgO.fIgK monitorScale)
        {
            return base.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale);
        }
        #endregion

        #region Singleton
        /// <summary>
        /// Kept only for the designer. The error flag makes any call to it from code fail to
        /// compile, so real instances come through Create.
        /// </summary>
        [System.Obsolete("Designer only; use the constructor that takes the startup object.", true)]
        private eI2a()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The message sits above a row of the given buttons, right-aligned in the order given;
        /// each button's Tag holds its kIS5. Closing any other way leaves the result Cancel.
        /// </summary>
        private eI2a(zIfU.BFData bfData, string message, System.Collections.Generic.List<kIS5> buttons) : base(bfData, nameof(eI2a), false)
        {
            Wk8(InitializeComponent);
            this.btnCancel.Visible = false;
            this.Controls.Add(new Label { Location = new Point(8, 8), Size = new Size(498, 48), Text = message ?? "", AutoEllipsis = true });
            // Buttons are placed from right to left, starting 8 pixels in from the right edge with
            // 8-pixel gaps, and the list is read backwards so the on-screen order matches the
            // list. With the 514-wide client and widths 80 then 100, the last button (100) goes at
            // x=406, right becomes 398, and the first button (80) goes at x=318.
            int right = this.ClientSize.Width - 8;
            for (int i = (buttons?.Count ?? 0) - 1; i >= 0; i--)
            {
                // TabIndex 3+i keeps the tab order equal to the list order even though the buttons
                // are added backwards. A null list skips the loop and leaves only the message.
                Ujd4 button = new Ujd4 { Text = buttons[i].Text, Tag = buttons[i], Size = new Size(buttons[i].Width, 24), TabIndex = 3 + i };
                button.Location = new Point(right - button.Width, 64);
                button.Click += this.Button_Click;
                this.Controls.Add(button);
                right = button.Left - 8;
            }
            fnxW = this;
            // Clearing on close makes Xnxu report true again once this dialog is gone.
            this.FormClosed += (sender, e) => fnxW = null;
        }

        internal static eI2a Create(zIfU.BFData bfData, string message, System.Collections.Generic.List<kIS5> buttons)
        {
            return new eI2a(bfData, message, buttons);
        }

        internal static bool Xnxu()
        {
            return fnxW == null;
        }

        internal static eI2a PnxD()
        {
            return fnxW;
        }
        #endregion

        internal static eI2a fnxW;
    }
}
