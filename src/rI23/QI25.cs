/*
 * Shows a message dialog that plays a system sound when it loads. It can expand to show extra
 * detail text, copy the message and details to the clipboard, and close with Cancel as its result.
 * Create calls the private constructor, which stores the message and mode, works out the taller
 * height needed to show the hidden detail box, and fills the label and box.
 * btnMoreInformation_Click switches to that height once, btnCopy_Click joins the message and
 * details, and the theme override relabels the buttons with localized text. The static InxQ points
 * at the most recent dialog until it closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using ElvoRio;
using ValtaRel;
using EjdW;
using ijx;
using pE6K;
using SLi;
using ujYt;

namespace rI23
{
    internal class QI25 : ThemedForm
    {
        #region Properties - Private - Readonly
        /// <summary>
        /// Kept after construction so Copy can rebuild the clipboard text. It is never null because
        /// the constructor substitutes an empty string.
        /// </summary>
        private readonly string message;
        /// <summary>
        /// Outer form height that makes the detail box fully visible with an 8-pixel bottom margin.
        /// It is fixed at construction.
        /// </summary>
        private readonly int expandedHeight;
        private readonly BFPublicEnums.BFMessageModeEnum messageMode;
        #endregion

        #region Designer
        private IContainer components;
        private djYV btnOk;
        private xE6B txtExceptionInformation;
        private djYV btnMoreInformation;
        private djYV btnCopy;
        private Ujd4 pbImage;
        #endregion
        
        #region Initialisation
        /// <summary>
        /// btnOk is both AcceptButton and CancelButton and carries DialogResult Cancel, so Enter,
        /// Escape and a click all close the dialog with Cancel. The detail box starts hidden at
        /// y=104 with height 192, below the 97-pixel client area, and expandedHeight is what brings
        /// it into view.
        /// </summary>
        private void InitializeComponent()
        {
            // Btn 1
            this.btnOk = new djYV();
            // ExceptionInformationText
            this.txtExceptionInformation = new xE6B();
            // btnView
            this.btnMoreInformation = new djYV();
            // btnCopy
            this.btnCopy = new djYV();
            // pbImage
            this.pbImage = new Ujd4();
            this.SuspendLayout();

            //
            // Btn 1
            //
            this.btnOk.DialogResult = DialogResult.Cancel;
            this.btnOk.Location = new Point(416, 64);
            this.btnOk.Name = InH5.AnHh.KnQX(679816319 << 6 ^ 1797406940 ^ BnLs.inLf.pn4Q.An4g);
            this.btnOk.Size = new Size(80, 24);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = InH5.AnHh.KnQX(873860987 ^ 1103071374 ^ BnLs.inLf.pn4Q.RnLJ);
            this.btnOk.Click += this.btnOk_Click;

            //
            // ExceptionInformationText
            //
            this.txtExceptionInformation.Location = new Point(8, 104);
            this.txtExceptionInformation.MaxLength = 1000000;
            this.txtExceptionInformation.Name = InH5.AnHh.KnQX(~1022739090 ^ -1919886093 ^ BnLs.inLf.pn4Q.Qn4F);
            this.txtExceptionInformation.ReadOnly = true;
            this.txtExceptionInformation.Size = new Size(488, 192);
            this.txtExceptionInformation.TabIndex = 10;
            this.txtExceptionInformation.Visible = false;

            //
            // btnView
            //
            this.btnMoreInformation.Location = new Point(256, 64);
            this.btnMoreInformation.Name = InH5.AnHh.KnQX(-1949401866 >> 4 ^ -168596977 ^ BnLs.inLf.pn4Q.Nn4J);
            this.btnMoreInformation.Size = new Size(152, 24);
            this.btnMoreInformation.TabIndex = 3;
            this.btnMoreInformation.Text = InH5.AnHh.KnQX(-962612217 ^ -837116770 ^ BnLs.inLf.pn4Q.NnL8);
            this.btnMoreInformation.Click += this.btnMoreInformation_Click;

            // 
            // btnCopy
            // 
            this.btnCopy.Location = new Point(96, 64);
            this.btnCopy.Name = InH5.AnHh.KnQX(unchecked(-(931778163)) ^ -1878060519 ^ BnLs.inLf.pn4Q.An4B);
            this.btnCopy.Size = new Size(152, 24);
            this.btnCopy.TabIndex = 2;
            this.btnCopy.Text = InH5.AnHh.KnQX(1208456493 ^ 1832200690 ^ BnLs.inLf.pn4Q.YnLz);
            this.btnCopy.Click += this.btnCopy_Click;

            // 
            // pbImage
            // 
            this.pbImage.Location = new Point(8, 64);
            this.pbImage.Name = InH5.AnHh.KnQX(unchecked(-(931778163)) ^ -549932490 ^ BnLs.inLf.pn4Q.fn4x);
            this.pbImage.Size = new Size(80, 24);
            this.pbImage.TabIndex = 1;
            this.pbImage.Text = InH5.AnHh.KnQX(~1022739090 ^ -1919473407 ^ BnLs.inLf.pn4Q.Qn4F);
            
            // 
            // BFFormMessage
            //
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnOk;
            this.ClientSize = new Size(504, 97);
            this.Controls.Add(this.pbImage);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.btnMoreInformation);
            this.Controls.Add(this.txtExceptionInformation);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Location = new Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = InH5.AnHh.KnQX(1884340331 ^ 1859449230 ^ BnLs.inLf.pn4Q.xnW0);
            this.Text = InH5.AnHh.KnQX(1126882936 ^ 1060865868 ^ 1987918204 ^ BnLs.inLf.pn4Q.RnLG);
            this.Load += this.BFFormMessage_Load;
            this.ResumeLayout(false);
        } 
        #endregion
        
        #region Events - Form
        private void BFFormMessage_Load(object sender, EventArgs e)
        {
            try
            {
                //Play a sound when the window loads
                if (this.messageMode == BFPublicEnums.BFMessageModeEnum.Info)
                {
                    // Info gets the asterisk sound, and every other mode gets the exclamation
                    // sound.
                    SystemSounds.Asterisk.Play();
                }
                else
                {
                    SystemSounds.Exclamation.Play();
                }
            }
            catch (Exception except)
            {
                dITI.wITl.VITc("", except, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-603801112 ^ -318461323 ^ BnLs.inLf.pn4Q.TnW9), InH5.AnHh.KnQX(-645596526 ^ -2069550244 ^ BnLs.inLf.pn4Q.Vn44), 110);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        } 
        #endregion

        #region Events - Buttons
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // The Cancel result comes from the button's DialogResult. This handler only closes
                // the form.
                this.Close();
            }
            catch (Exception except)
            {
                dITI.wITl.VITc("", except, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-364667116 >> 3 ^ -732310621 ^ BnLs.inLf.pn4Q.jn4w), InH5.AnHh.KnQX(1178697754 ^ 1700154598 ^ BnLs.inLf.pn4Q.Pn46), 122);
            }
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            try
            {
                // Joins the message, a blank line and the details, then trims the result. With no
                // details, "Saved" plus two newlines plus "" becomes just "Saved", so only the
                // message is copied.
                IL3.SetClipboardText(HandleCACHETHREADSAFE, false, (this.message + Environment.NewLine + Environment.NewLine + this.txtExceptionInformation.Text).Trim());
            }
            catch (Exception except)
            {
                dITI.wITl.VITc("", except, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1640334930 ^ 1224468028 ^ BnLs.inLf.pn4Q.Tn48), InH5.AnHh.KnQX(-1093591618 ^ -1713739286 ^ BnLs.inLf.pn4Q.bnLO), 134);
            }
        }

        private void btnMoreInformation_Click(object sender, EventArgs e)
        {
            try
            {
                // The box must be visible and resized before its scrollbars are evaluated on the
                // last line.
                this.txtExceptionInformation.Visible = true;
                this.Height = this.expandedHeight;
                // Disabling the button makes the expansion one-way, since there is no path that
                // collapses the form.
                this.btnMoreInformation.Enabled = false;
                // Focus moves back to OK so that Enter still closes the dialog once the pressed
                // button is disabled.
                this.btnOk.Focus();
                this.txtExceptionInformation.ShowHideScrollBarsIfNeeded();
            }
            catch (Exception except)
            {
                dITI.wITl.VITc("", except, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-476038363 ^ -710347263 ^ BnLs.inLf.pn4Q.znWL), InH5.AnHh.KnQX(-246794088 ^ -765594524 ^ BnLs.inLf.pn4Q.Pn46), 151);
            }
        }
        #endregion

        #region Theme
        public override BFPublicEnums.OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(hIgO.fIgK monitorScale)
        {
            // Button texts are refreshed from vpT.bIs1() before the base handler runs, so each
            // theme, language or DPI change relabels them. The message label keeps the caller's
            // text.
            btnOk.Text = vpT.bIs1().uIdB();
            btnCopy.Text = vpT.bIs1().OIdD(Vj8.Key.BFMessage_btnCopy);
            btnMoreInformation.Text = vpT.bIs1().OIdD(Vj8.Key.BFMessage_btnMoreInformation);
            return base.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale);
        }
        #endregion

        #region Singleton
        [System.Obsolete("Designer only; use the constructor that takes the startup object.", true)]
        private QI25()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The message sits above the buttons; the details, when given, wait in the hidden box
        /// that More Information opens. While the dialog is open InxQ holds it.
        /// </summary>
        private QI25(zIfU.BFData bfData, string message, string details, BFPublicEnums.BFMessageModeEnum messageMode) : base(bfData, nameof(QI25), false)
        {
            Wk8(InitializeComponent);
            this.message = message ?? "";
            this.messageMode = messageMode;
            // Uses the sizes present after Wk8(InitializeComponent). With the designer values the
            // box bottom is 104+192=296, so the height grows by 296+8-97=207, giving a 304-pixel
            // client area.
            this.expandedHeight = this.Height + (this.txtExceptionInformation.Bottom + 8 - this.ClientSize.Height);
            this.Controls.Add(new Label { Location = new Point(8, 8), Size = new Size(488, 48), Text = this.message, AutoEllipsis = true });
            this.txtExceptionInformation.Text = details ?? "";
            // More Information only appears when there are details to show, and null details count
            // as empty.
            this.btnMoreInformation.Visible = this.txtExceptionInformation.Text.Length > 0;
            InxQ = this;
            // Clearing on close makes nnxL report true again.
            this.FormClosed += (sender, e) => InxQ = null;
        }

        internal static QI25 Create(zIfU.BFData bfData, string message, string details, BFPublicEnums.BFMessageModeEnum messageMode)
        {
            return new QI25(bfData, message, details, messageMode);
        }

        internal static bool nnxL()
        {
            return InxQ == null;
        }

        internal static QI25 lnx4()
        {
            return InxQ;
        }
        #endregion

        internal static QI25 InxQ;
    }
}
