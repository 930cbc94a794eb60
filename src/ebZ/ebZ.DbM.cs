/*
 * Renders an About page as a SkiaSharp bitmap and shows it, converted to a GDI bitmap, as the
 * page's centred background. HandlerPageSelected calls BuildAboutImage with the current client
 * size. It keeps the cached aboutImage when that image still matches the size, and otherwise
 * disposes it and draws a new one. The image is rebuilt on page selection and, while FngA is set,
 * on client-size changes and on theme, language or DPI changes. Two clickable controls open the
 * product's about link. Every handler logs exceptions through wITl.VITc instead of letting them
 * escape.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ElvoRio;
using dITI;
using DmL;
using EIkN;
using FnLg;
using VALLATRO;
using g6D;
using Hj9d;
using hIgO;
using ijx;
using oIRR;
using SkiaSharp;
using tImq;
using TmU;
using uIt5;
using Wma;
using YMn;
using zIfU;
using looper = mjbn.LjbE;

namespace ebZ
{
public class DbM : looper.zngW
{

    /// <summary>
    /// Runs znLS.zY7Q() and sets up an initial aboutImage before the designer controls are created.
    /// </summary>
    public DbM() : base()
    {
        znLS.zY7Q();
        this.aboutImage = KYu.dYC(true);
        InitializeComponent();
    }

    public DbM(BFPublicEnums.LinkTagID linkTagId) : base()
    {
        znLS.zY7Q();
        this.aboutImage = KYu.dYC(true);
        InitializeComponent();
        // The link tag is stored only after InitializeComponent, so it is set on a fully built
        // page.
        this.Rngm = linkTagId;
    }

    public override TIkc.AIkn MnhI
    {
        get
        {
            return lIkR.hEP6.cEPd();
        }
    }

    public override object PageTextLangKey
    {
        get
        {
            return Vj8.Key.BFFormSettings_Controls_tabAbout;
        }
    }

    public override void HandlerOnLoadCalledRepeatable()
    {
        try
        {
            // Places a branding logo in the bottom-right corner and registers the returned
            // control, unscaled, with the scaling cache.
            this.ingJ().AddUnscaledControlToControlScalingCache(this.qngO().BrandingAddLogoControl(this, this.ClientSize, BFPublicEnums.BFBrandingLogoModeEnum.Size200px, BFPublicEnums.BFBrandingLogoCornerEnum.BottomRight, 20, 130, Color.Transparent, Color.Transparent));
        }
        catch (Exception poe)
        {
            wITl.VITc("", poe, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
        }
    }

    public override AEn9.nEnA.GnF5 HandlerFeatureInUseCheck()
    {
        // Always reports the Exclusive feature-in-use state.
        return AEn9.nEnA.GnF5.Exclusive;
    }

    public override void HandlerPageSelected()
    {
        try
        {
            // aboutImage is passed by ref so BuildAboutImage can either keep it or replace it with
            // a newly drawn bitmap.
            BuildAboutImage(this.qngO(), this.BFMonitorScale, this.ClientSize.NMc(), ref this.aboutImage);
            // A new GDI bitmap is made on every selection, so the previous one is disposed first.
            // If aboutImage is null, MnFW becomes null.
            this.MnFW?.Dispose();
            this.MnFW = this.aboutImage?.ToGdiBitmapTHROWS();
            this.VnFC = ImageLayout.Center;
            this.ingJ().lwl().SetToolTipOnControl(this.pbw, Lang.lBk_g + this.ProductName + " - " + Lang.lBk_g);
            this.ingJ().lwl().SetToolTipOnControl(this.abp, Lang.lBk_D + this.ProductName + " - " + Lang.lBk_D);
        }
        catch (Exception poe)
        {
            wITl.VITc("", poe, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
        }
    }

    /// <summary>
    /// Draws onto the base slate from BuildAboutImageBase. The title block is always drawn; the
    /// bottom caption, the icon and the credit lines are drawn only when WIfM() is false.
    /// </summary>
    internal static void BuildAboutImage(BFData bfData, fIgK monitorScale, BFSize sizeTargetScaled, ref KYu bmpAboutImageScaled)
    {
        try
        {
            // Returns early, after logging, when NYp() holds and the cached image already has the
            // target size, so repeated calls at one size skip redrawing.
            if (bmpAboutImageScaled.NYp() && bmpAboutImageScaled.Size == sizeTargetScaled)
            {
                wITl.VITc("BuildAboutImage: bmpAboutImageScaled = " + bmpAboutImageScaled.ToString() + ",sizeTargetScaled = " + tme.Mkc(sizeTargetScaled), null, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return;
            }
            // The old bitmap is disposed before the ref parameter is pointed at the new one, so
            // the caller's field never keeps the stale image.
            if (bmpAboutImageScaled != null) bmpAboutImageScaled.Dispose();
            int height;
            SKColor backgroundColour;
            int captionMarginsScaled;
            int iconSizeScaled;
            BFRectangle loadingRectangleScaled;
            BFSize minimumSizeScaled;
            bmpAboutImageScaled = bfData.BuildAboutImageBase(monitorScale, bfData.AIBU(), sizeTargetScaled, 0, out backgroundColour, out captionMarginsScaled, out height, out loadingRectangleScaled, out minimumSizeScaled); //This will create me a usable slate
            // The icon edge is a size computed from monitorScale and 24, and it is used for both
            // the caption row and the icon.
            iconSizeScaled = BFData.YIBH().IUE(monitorScale, 24, true);
            using (KYu.rE3p d_surface = bmpAboutImageScaled.zYN())
            {
                if (!bfData.WIfM())
                {
                    using (var mainFontCaption = NmQ.BuildDefaultFont(monitorScale, true, Am2.LEyd.Regular, BFPublicEnums.BuildDefaultFontSizePercentEnum.Size_200_Percent))
                    {
                        // The caption box is twice the icon height and shares the icon's vertical
                        // centre. For example, with Height 600, margin 10 and icon 24, the box
                        // spans y 554 to 602 (centre 578), and the icon spans y 566 to 590 (centre
                        // 578). With Width 800, the box's right edge is at 761, which leaves half
                        // a margin before the icon at 766.
                        d_surface.DrawString("Jordan's Listing and Selling Tools (JL&ST)", mainFontCaption, SKColors.White, new BFRectangle(captionMarginsScaled, bmpAboutImageScaled.Height - iconSizeScaled - captionMarginsScaled - iconSizeScaled / 2, bmpAboutImageScaled.Width - (int)(captionMarginsScaled * 2.5m) - iconSizeScaled, iconSizeScaled * 2), new W6u(W6u.UE3P.Far, W6u.UE3P.Centre, W6u.uE3b.SingleLineWithEllipsisEnd, false));
                    }

                    // The icon sits one margin in from the bottom-right corner.
                    d_surface.DrawBitmap(lIkR.HEqD.zEqC().JIm8(new BFSize(iconSizeScaled), false, BFPublicEnums.BFImageColourModeEnum.Normal, BFPublicEnums.BFSvgColourModeEnum.White, null, FIma.FEer.BottomRight, BFPublicEnums.BFSvgColourModeEnum.NULL), new BFRectangle(bmpAboutImageScaled.Width - captionMarginsScaled - iconSizeScaled, bmpAboutImageScaled.Height - iconSizeScaled - captionMarginsScaled, iconSizeScaled, iconSizeScaled));
                }

                using (var mainFontTitle = NmQ.BuildDefaultFont(monitorScale, true, Am2.LEyd.Regular, BFPublicEnums.BuildDefaultFontSizePercentEnum.Size_125_Percent))
                {
                    // The box height is Height minus three margins minus the icon size: with
                    // Height 600, margin 10 and icon 24, that is 546. This ends the title just
                    // above the caption box, which starts at 554.
                    d_surface.DrawString(bfData.SIBf() +
                           Environment.NewLine +
                           hIR9.GetWindowsNameNice(true), mainFontTitle, SKColors.White, new BFRectangle(0, 0, bmpAboutImageScaled.Width - captionMarginsScaled, bmpAboutImageScaled.Height - captionMarginsScaled * 2 - captionMarginsScaled - iconSizeScaled), new W6u(W6u.UE3P.Far, W6u.UE3P.Far, W6u.uE3b.WrapTextIfNeeded, false));
                }

                if (!bfData.WIfM())
                {
                    using (var mainFontLarge = NmQ.BuildDefaultFont(monitorScale, true, Am2.LEyd.Italic, BFPublicEnums.BuildDefaultFontSizePercentEnum.Size_150_Percent))
                    using (var mainFontHumongous = NmQ.BuildDefaultFont(monitorScale, true, Am2.LEyd.Regular, BFPublicEnums.BuildDefaultFontSizePercentEnum.Size_200_Percent))
                    {
                        var lalignment = new W6u(W6u.UE3P.Near, W6u.UE3P.Near, W6u.uE3b.WrapTextIfNeeded, false);

                        // The text stack starts three margins below the height returned by
                        // BuildAboutImageBase. Each later DrawString moves h down by a truncated
                        // 1.4 times the font's Nmv for each line.
                        int h = height + captionMarginsScaled * 3;
                        int largeLineHeight = (int)(mainFontLarge.Nmv * 1.4m);
                        int humongousLineHeight = (int)(mainFontHumongous.Nmv * 1.4m);
                        d_surface.DrawString("Data & code ©2023-2024", mainFontLarge, SKColors.White, new BFRectangle(captionMarginsScaled, h, bmpAboutImageScaled.Width, bmpAboutImageScaled.Height), lalignment);
                        h = h + largeLineHeight;
                        d_surface.DrawString("Author & Beard-Owner: Jordan Blake" + Environment.NewLine + "Product Supervisor: BTA" + Environment.NewLine + "Sales Executive: " + Environment.NewLine + "Support Team: BTA, BTB & BTC" + Environment.NewLine + "Integration Executive BTD" + Environment.NewLine + "Hair Strengthener: Contoso Group SE & CTO" + Environment.NewLine + "", mainFontHumongous, SKColors.White, new BFRectangle(captionMarginsScaled * 2, h, bmpAboutImageScaled.Width, bmpAboutImageScaled.Height), lalignment);
                        // Skips eight large-font line heights, which clears the multi-line credit
                        // block before the next text.
                        h = h + humongousLineHeight * 8;
                        d_surface.DrawString("", mainFontLarge, SKColors.White, new BFRectangle(captionMarginsScaled, h, bmpAboutImageScaled.Width, bmpAboutImageScaled.Height), lalignment);
                        h = h + largeLineHeight;
                        d_surface.DrawString("Free with all our Pro product bundles" + Environment.NewLine + "", mainFontHumongous, SKColors.White, new BFRectangle(captionMarginsScaled * 2, h, bmpAboutImageScaled.Width, bmpAboutImageScaled.Height), lalignment);
                    }
                }
            }
            wITl.VITc("BuildAboutImage: bmpAboutImageScaled = " + bmpAboutImageScaled.ToString() + ",sizeTargetScaled = " + tme.Mkc(sizeTargetScaled), null, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
        }
        catch (Exception poe)
        {
            wITl.VITc("", poe, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
        }
    }

    private void AboutLink_Click(object sender, EventArgs e)
    {
        // Both pbw and abp call this handler. The URL is looked up by the product ID and the
        // "AboutPageLink" key.
        WIth.SafeOpenUrl(qngO(), WIth.GetLinkTagFromStringLMSERVERCODEONLY(qngO().ProductID, "AboutPageLink"));
    }

    protected override void OnClientSizeChanged(EventArgs e)
    {
        try
        {
            base.OnClientSizeChanged(e);

            // The image is rebuilt only while FngA is set; at an unchanged size, BuildAboutImage
            // returns early.
            if (this.FngA)
            {
                this.HandlerPageSelected();
            }
        }
        catch (Exception poe)
        {
            wITl.VITc("", poe, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
        }
    }

    public override BFPublicEnums.OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(fIgK monitorScale)
    {
        try
        {
            if (this.FngA)
            {
                this.HandlerPageSelected();
            }
            // The base handler runs on both the normal path and the exception path, so its own
            // processing is not skipped when the rebuild throws.
            return base.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale);
        }
        catch (Exception poe)
        {
            wITl.VITc("", poe, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            return base.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale);
        }
    }

    protected override void Dispose(bool disposing)
    {
        // components is checked for null before it is disposed.
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates two clickable Nj96 controls. pbw stays at the top-left, and abp is anchored
    /// top-right so that it follows the right edge when the page is resized.
    /// </summary>
    private void InitializeComponent()
    {
        this.pbw = new Hj9d.Nj96();
        this.abp = new Hj9d.Nj96();
        this.SuspendLayout();
        //
        // pbw
        //
        this.pbw.Cursor = System.Windows.Forms.Cursors.Hand;
        this.pbw.Location = new System.Drawing.Point(8, 8);
        this.pbw.Name = "pbw";
        this.pbw.Size = new System.Drawing.Size(520, 72);
        this.pbw.TabIndex = 98;
        this.pbw.uj9v = System.Drawing.ContentAlignment.MiddleRight;
        this.pbw.Click += new System.EventHandler(this.AboutLink_Click);
        this.Controls.Add(this.pbw);
        //
        // abp
        //
        this.abp.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
        this.abp.Cursor = System.Windows.Forms.Cursors.Hand;
        this.abp.Location = new System.Drawing.Point(616, 8);
        this.abp.Name = "abp";
        this.abp.Size = new System.Drawing.Size(176, 176);
        this.abp.TabIndex = 99;
        this.abp.uj9v = System.Drawing.ContentAlignment.MiddleRight;
        this.abp.Click += new System.EventHandler(this.AboutLink_Click);
        this.Controls.Add(this.abp);
        //
        // Aby
        //
        this.Name = "Aby";
        this.Size = new System.Drawing.Size(800, 608);
        this.ResumeLayout(false);
    }

    /// <summary>
    /// Reports whether the shared static rnqM is unset.
    /// </summary>
    internal static bool jnqZ()
    {
        return DbM.rnqM == null;
    }

    internal static DbM hnqy()
    {
        return DbM.rnqM;
    }

    /// <summary>
    /// Cached About bitmap that BuildAboutImage reuses, or disposes and replaces.
    /// </summary>
    private KYu aboutImage;

    private System.ComponentModel.IContainer components;
    protected Nj96 pbw;
    protected Nj96 abp;
    /// <summary>
    /// Shared static instance that jnqZ and hnqy read.
    /// </summary>
    internal static DbM rnqM;
}
}
