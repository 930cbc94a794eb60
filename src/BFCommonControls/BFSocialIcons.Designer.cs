using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BFCommonControls
{
    public class BFSocialIcons : mjEy.vjEZ
    {
        private IContainer components;
        private nj1Z.aj1M picSocialBluesky;
        private nj1Z.aj1M picSocialX;
        private nj1Z.aj1M picSocialFacebook;
        private nj1Z.aj1M picSocialInstagram;
        private nj1Z.aj1M picSocialLinkedIn;

        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new Size Size
        {
            get { return new Size(120, 24); }
            private set { base.Size = value; }
        }

        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public new Size MinimumSize
        {
            get { return new Size(120, 24); }
            private set { base.MinimumSize = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        [ReadOnly(true)]
        public new Size MaximumSize
        {
            get { return new Size(120, 24); }
            private set { base.MaximumSize = value; }
        }

        public BFSocialIcons()
        {
            FnLg.znLS.zY7Q();
            ResetSpacing();
            InitializeComponent();
        }

        private void picSocialFacebook_Click(object sender, EventArgs e)
        {
            try
            {
                if (zIfU.BFData.TIsX == null)
                    throw new Exception(InH5.AnHh.KnQX(~1619615880 ^ -1354084201 ^ BnLs.inLf.pn4Q.Un4d));

                uIt5.WIth.SafeOpenUrl(zIfU.BFData.TIsX, zIfU.BFData.TIsX.pIKc());
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-539085880 ^ -1434660183 ^ BnLs.inLf.pn4Q.RnLJ), InH5.AnHh.KnQX(-1387356864 ^ -1337175111 ^ BnLs.inLf.pn4Q.HnLV), 50);
            }
        }

        private void picSocialInstagram_Click(object sender, EventArgs e)
        {
            try
            {
                if (zIfU.BFData.TIsX == null)
                    throw new Exception(InH5.AnHh.KnQX(-655652143 << 5 ^ 1901811235 ^ BnLs.inLf.pn4Q.Pn4q));

                uIt5.WIth.SafeOpenUrl(zIfU.BFData.TIsX, zIfU.BFData.TIsX.WIK6());
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(181262066 >> 3 ^ 439831269 ^ BnLs.inLf.pn4Q.qnWE), InH5.AnHh.KnQX(unchecked(-(961298302)) ^ -539098691 ^ BnLs.inLf.pn4Q.cnWU), 65);
            }
        }

        private void picSocialBluesky_Click(object sender, EventArgs e)
        {
            try
            {
                if (zIfU.BFData.TIsX == null)
                    throw new Exception(InH5.AnHh.KnQX(-1107516937 ^ -958906370 ^ BnLs.inLf.pn4Q.WnLy));

                uIt5.WIth.SafeOpenUrl(zIfU.BFData.TIsX, zIfU.BFData.TIsX.JIKX());
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1491047622 ^ -1948065927 ^ BnLs.inLf.pn4Q.knWf), InH5.AnHh.KnQX(1481407671 ^ 3788753 ^ BnLs.inLf.pn4Q.An4B), 80);
            }
        }

        private void picSocialX_Click(object sender, EventArgs e)
        {
            try
            {
                if (zIfU.BFData.TIsX == null)
                    throw new Exception(InH5.AnHh.KnQX(68304398 ^ -2136947291 ^ -594106444 ^ BnLs.inLf.pn4Q.Xn4b));

                uIt5.WIth.SafeOpenUrl(zIfU.BFData.TIsX, zIfU.BFData.TIsX.MIK2());
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1647785640 << 5 ^ 697786056 ^ BnLs.inLf.pn4Q.anLK), InH5.AnHh.KnQX(556414773 ^ 137425756 ^ BnLs.inLf.pn4Q.jn4w), 95);
            }
        }

        private void picSocialLinkedIn_Click(object sender, EventArgs e)
        {
            try
            {
                if (zIfU.BFData.TIsX == null)
                    throw new Exception(InH5.AnHh.KnQX(181262066 >> 3 ^ 906153784 ^ BnLs.inLf.pn4Q.InWD));

                uIt5.WIth.SafeOpenUrl(zIfU.BFData.TIsX, zIfU.BFData.TIsX.lIKS());
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(2031472895 ^ 1510903317 ^ BnLs.inLf.pn4Q.Pn46), InH5.AnHh.KnQX(2031472895 ^ 576580986 ^ BnLs.inLf.pn4Q.Yn4z), 110);
            }
        }

        private void BFSocialIcons_ParentChanged(object sender, EventArgs e)
        {
            try
            {
                if (MUK.DUB.FUG.Value)
                    return;

                if (zIfU.BFData.TIsX == null)
                    throw new Exception(InH5.AnHh.KnQX(-1182085536 ^ -149658748 ^ BnLs.inLf.pn4Q.Qn4F));

                string value;
                if (s6w.q61.H6p(zIfU.BFData.TIsX, InH5.AnHh.KnQX(1249952090 ^ 2089754246 ^ BnLs.inLf.pn4Q.znWL), "", out value))
                    return;

                if (Parent != null)
                    Parent.Controls.Remove(this);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(282449369 ^ 358488214 ^ BnLs.inLf.pn4Q.LnL5), InH5.AnHh.KnQX(1884340331 ^ 800249376 ^ BnLs.inLf.pn4Q.FnLq), 133);
            }
        }

        public override ElvoRio.BFPublicEnums.OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(hIgO.fIgK monitorScale)
        {
            ElvoRio.BFPublicEnums.OverrideReturnValue result = default;
            try
            {
                if (zIfU.BFData.TIsX == null)
                    throw new Exception(InH5.AnHh.KnQX(-1286345664 >> 1 ^ -1026565383 ^ BnLs.inLf.pn4Q.qnWE));

                QUARERA.WindowsFormsExtensions.FindFormAsBFFormBase(this)?.lwl().SetToolTipOnControl((Control)picSocialFacebook, string.Concat(zIfU.BFData.TIsX.MIBA(), InH5.AnHh.KnQX(unchecked(459886330 + -286999969) ^ 693816447 ^ BnLs.inLf.pn4Q.Pn46)));
                QUARERA.WindowsFormsExtensions.FindFormAsBFFormBase(this)?.lwl().SetToolTipOnControl((Control)picSocialInstagram, string.Concat(zIfU.BFData.TIsX.MIBA(), InH5.AnHh.KnQX(545061979 ^ 1532962506 ^ BnLs.inLf.pn4Q.WnLy)));
                QUARERA.WindowsFormsExtensions.FindFormAsBFFormBase(this)?.lwl().SetToolTipOnControl((Control)picSocialBluesky, string.Concat(zIfU.BFData.TIsX.MIBA(), InH5.AnHh.KnQX(~2087252623 ^ -595950661 ^ BnLs.inLf.pn4Q.FnLq)));
                QUARERA.WindowsFormsExtensions.FindFormAsBFFormBase(this)?.lwl().SetToolTipOnControl((Control)picSocialX, string.Concat(zIfU.BFData.TIsX.MIBA(), InH5.AnHh.KnQX(-276942087 ^ -274563695 ^ BnLs.inLf.pn4Q.FnWl)));
                QUARERA.WindowsFormsExtensions.FindFormAsBFFormBase(this)?.lwl().SetToolTipOnControl((Control)picSocialLinkedIn, string.Concat(zIfU.BFData.TIsX.MIBA(), InH5.AnHh.KnQX(unchecked(-296707128 - -1571261031) ^ 1100435071 ^ BnLs.inLf.pn4Q.RnLG)));

                int iconSize = ((Control)picSocialFacebook).Width - zIfU.BFData.YIBH().IUE(BFMonitorScale, 8, true);
                Size actualSize;

                picSocialFacebook.Image = (Image)EIkN.lIkR.NEa2.bEaU().oImV(iconSize, out actualSize, false, ElvoRio.BFPublicEnums.BFImageColourModeEnum.Normal, ElvoRio.BFPublicEnums.BFSvgColourModeEnum.NULL, null, tImq.FIma.FEer.BottomRight, ElvoRio.BFPublicEnums.BFSvgColourModeEnum.NULL).aIji();
                picSocialInstagram.Image = (Image)EIkN.lIkR.sEaO.oEa7().oImV(iconSize, out actualSize, false, ElvoRio.BFPublicEnums.BFImageColourModeEnum.Normal, ElvoRio.BFPublicEnums.BFSvgColourModeEnum.NULL, null, tImq.FIma.FEer.BottomRight, ElvoRio.BFPublicEnums.BFSvgColourModeEnum.NULL).aIji();
                picSocialBluesky.Image = (Image)EIkN.lIkR.wEaj.HEaE().oImV(iconSize, out actualSize, false, ElvoRio.BFPublicEnums.BFImageColourModeEnum.Normal, ElvoRio.BFPublicEnums.BFSvgColourModeEnum.NULL, null, tImq.FIma.FEer.BottomRight, ElvoRio.BFPublicEnums.BFSvgColourModeEnum.NULL).aIji();
                picSocialLinkedIn.Image = (Image)EIkN.lIkR.MEah.EEa5().oImV(iconSize, out actualSize, false, ElvoRio.BFPublicEnums.BFImageColourModeEnum.Normal, ElvoRio.BFPublicEnums.BFSvgColourModeEnum.NULL, null, tImq.FIma.FEer.BottomRight, ElvoRio.BFPublicEnums.BFSvgColourModeEnum.NULL).aIji();

                TIkc.AIkn xIcon = EIkN.lIkR.rEqH.hEqQ();
                if (kW4.DWL.ThemeMode(ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection) == ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.Dark)
                    xIcon = EIkN.lIkR.JEqF.vEqv();

                picSocialX.Image = (Image)xIcon.oImV(iconSize, out actualSize, false, ElvoRio.BFPublicEnums.BFImageColourModeEnum.Normal, ElvoRio.BFPublicEnums.BFSvgColourModeEnum.NULL, null, tImq.FIma.FEer.BottomRight, ElvoRio.BFPublicEnums.BFSvgColourModeEnum.NULL).aIji();

                Control parentWithBackColour;
                BackColorOVERRIDE = QUARERA.WindowsFormsExtensions.FindParentControlWithBackColour(this, out parentWithBackColour, false);
                result = base.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1141904921 ^ -476971991 ^ BnLs.inLf.pn4Q.An4B), InH5.AnHh.KnQX(unchecked(-(1231780666)) ^ -1236839674 ^ BnLs.inLf.pn4Q.FnWl), 167);
                result = base.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale);
            }
            return result;
        }

        protected override void WndProc(ref Message m)
        {
            if (FT9.xTA.sTN(m, true, false, true))
                return;

            base.WndProc(ref m);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            picSocialBluesky = new nj1Z.aj1M();
            picSocialX = new nj1Z.aj1M();
            picSocialFacebook = new nj1Z.aj1M();
            picSocialInstagram = new nj1Z.aj1M();
            picSocialLinkedIn = new nj1Z.aj1M();
            ((ISupportInitialize)picSocialBluesky).BeginInit();
            ((ISupportInitialize)picSocialX).BeginInit();
            ((ISupportInitialize)picSocialFacebook).BeginInit();
            ((ISupportInitialize)picSocialInstagram).BeginInit();
            ((ISupportInitialize)picSocialLinkedIn).BeginInit();
            SuspendLayout();
            //
            // picSocialBluesky
            //
            picSocialBluesky.BackColorOVERRIDE = Color.Transparent;
            ((Control)picSocialBluesky).Cursor = Cursors.Hand;
            ((Control)picSocialBluesky).Location = new Point(48, 0);
            ((Control)picSocialBluesky).Name = InH5.AnHh.KnQX(556414773 ^ 137425118 ^ BnLs.inLf.pn4Q.jn4w);
            ((Control)picSocialBluesky).Size = new Size(24, 24);
            picSocialBluesky.SizeMode = PictureBoxSizeMode.CenterImage;
            picSocialBluesky.TabIndex = 130;
            picSocialBluesky.TabStop = false;
            ((Control)picSocialBluesky).Click += new EventHandler(picSocialBluesky_Click);
            //
            // picSocialX
            //
            picSocialX.BackColorOVERRIDE = Color.Transparent;
            ((Control)picSocialX).Cursor = Cursors.Hand;
            ((Control)picSocialX).Location = new Point(72, 0);
            ((Control)picSocialX).Name = InH5.AnHh.KnQX(-246794088 ^ -1214288747 ^ BnLs.inLf.pn4Q.Yn4U);
            ((Control)picSocialX).Size = new Size(24, 24);
            picSocialX.SizeMode = PictureBoxSizeMode.CenterImage;
            picSocialX.TabIndex = 130;
            picSocialX.TabStop = false;
            ((Control)picSocialX).Click += new EventHandler(picSocialX_Click);
            //
            // picSocialFacebook
            //
            picSocialFacebook.BackColorOVERRIDE = Color.Transparent;
            ((Control)picSocialFacebook).Cursor = Cursors.Hand;
            ((Control)picSocialFacebook).Location = new Point(0, 0);
            ((Control)picSocialFacebook).Name = InH5.AnHh.KnQX(-400762574 ^ -1167234375 ^ 1332969276 ^ BnLs.inLf.pn4Q.HnLV);
            ((Control)picSocialFacebook).Size = new Size(24, 24);
            picSocialFacebook.SizeMode = PictureBoxSizeMode.CenterImage;
            picSocialFacebook.TabIndex = 128;
            picSocialFacebook.TabStop = false;
            ((Control)picSocialFacebook).Click += new EventHandler(picSocialFacebook_Click);
            //
            // picSocialInstagram
            //
            picSocialInstagram.BackColorOVERRIDE = Color.Transparent;
            ((Control)picSocialInstagram).Cursor = Cursors.Hand;
            ((Control)picSocialInstagram).Location = new Point(24, 0);
            ((Control)picSocialInstagram).Name = InH5.AnHh.KnQX(~914771354 ^ -2113130864 ^ BnLs.inLf.pn4Q.Bn4X);
            ((Control)picSocialInstagram).Size = new Size(24, 24);
            picSocialInstagram.SizeMode = PictureBoxSizeMode.CenterImage;
            picSocialInstagram.TabIndex = 128;
            picSocialInstagram.TabStop = false;
            ((Control)picSocialInstagram).Click += new EventHandler(picSocialInstagram_Click);
            //
            // picSocialLinkedIn
            //
            picSocialLinkedIn.BackColorOVERRIDE = Color.Transparent;
            ((Control)picSocialLinkedIn).Cursor = Cursors.Hand;
            ((Control)picSocialLinkedIn).Location = new Point(96, 0);
            ((Control)picSocialLinkedIn).Name = InH5.AnHh.KnQX(~1619615880 ^ -1133657961 ^ BnLs.inLf.pn4Q.Pn46);
            ((Control)picSocialLinkedIn).Size = new Size(24, 24);
            picSocialLinkedIn.SizeMode = PictureBoxSizeMode.CenterImage;
            picSocialLinkedIn.TabIndex = 131;
            picSocialLinkedIn.TabStop = false;
            ((Control)picSocialLinkedIn).Click += new EventHandler(picSocialLinkedIn_Click);
            //
            // BFSocialIcons
            //
            Controls.Add((Control)picSocialLinkedIn);
            Controls.Add((Control)picSocialBluesky);
            Controls.Add((Control)picSocialX);
            Controls.Add((Control)picSocialFacebook);
            Controls.Add((Control)picSocialInstagram);
            MaximumSize = new Size(120, 24);
            MinimumSize = new Size(120, 24);
            Name = InH5.AnHh.KnQX(unchecked(-296707128 - -1571261031) ^ 279976344 ^ BnLs.inLf.pn4Q.Yn4z);
            Size = new Size(120, 24);
            ParentChanged += new EventHandler(BFSocialIcons_ParentChanged);
            ((ISupportInitialize)picSocialBluesky).EndInit();
            ((ISupportInitialize)picSocialX).EndInit();
            ((ISupportInitialize)picSocialFacebook).EndInit();
            ((ISupportInitialize)picSocialInstagram).EndInit();
            ((ISupportInitialize)picSocialLinkedIn).EndInit();
            ResumeLayout(false);
        }

        private void ResetSpacing()
        {
            Bjnc = System.Windows.Forms.Padding.Empty;
            SjnT = System.Windows.Forms.Padding.Empty;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [ReadOnly(true)]
        [Bindable(false)]
        public new Font Font
        {
            get { return VjEG; }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        public Font FontValue
        {
            set { SjEb = value; }
        }

        [DefaultValue(false)]
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public new bool AutoSize
        {
            get { return ejnl; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Padding Padding
        {
            get { return cjnj; }
        }

        [ReadOnly(true)]
        [Bindable(false)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Padding PaddingValue
        {
            get { return cjnj; }
            set { Bjnc = value; }
        }

        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public new Padding Margin
        {
            get { return Fjn6; }
        }

        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        public Padding MarginValue
        {
            get { return Fjn6; }
            set { SjnT = value; }
        }

        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public new Color BackColor
        {
            get { return sjnU; }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        public new Color ForeColor
        {
            get { return Ajng; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        [ReadOnly(true)]
        public Color BackColorValue
        {
            get { return sjnU; }
            set
            {
                base.BackColorOVERRIDE = value;
                ljnh = value;
                Invalidate();
            }
        }

        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Color BackColorOVERRIDE
        {
            get { return sjnU; }
            set
            {
                base.BackColorOVERRIDE = value;
                ljnh = value;
            }
        }

        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public Color ForeColorValue
        {
            get { return Ajng; }
            set
            {
                base.ForeColorOVERRIDE = value;
                Rjn5 = value;
                Invalidate();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        [Browsable(false)]
        [Bindable(false)]
        public new Color ForeColorOVERRIDE
        {
            get { return Ajng; }
            set
            {
                base.ForeColorOVERRIDE = value;
                Rjn5 = value;
            }
        }

        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ReadOnly(true)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new Image BackgroundImage
        {
            get { return fjnW; }
        }

        [Bindable(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        public new ImageLayout BackgroundImageLayout
        {
            get { return NjnD; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        [Bindable(false)]
        public Image BackgroundImageValue
        {
            get { return fjnW; }
            set { gjnA = value; }
        }

        [Bindable(false)]
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ImageLayout BackgroundImageLayoutValue
        {
            get { return NjnD; }
            set { ujnN = value; }
        }
    }
}
