/*
 * A settings dialog, built on a shared settings-form base, that adds a group box with two buttons
 * whose labels offer to show or hide a 'Sprache ändern' entry in the File Explorer right-click
 * menu. The constructor passes InitializeComponent and the dialog event handlers to the base setup
 * routine. Each button asks a helper to start a process with administrator rights. A false result
 * or any exception is logged and shown to the user as a blocking error.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ElvoRio;
using CAT_WinFormTools;
using CAT_WinFormTools.Tools;
using DA_Tools;
using DA_Trace_Tools;
using DotNetApps;
using WinFormTools;
using WinFormTools2;

namespace hI2
{
    public class oIT : ZENMEREN.FormSettings
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Controls are built through the InitializeComponent delegate given to
        /// FormSetupConstructorOnly, not by a direct call here.
        /// </summary>
        public oIT(BFData parentForm, ValtaRel.ThemedForm parentMk7, bool

            forceTopMost) : base(parentForm, null, false, false, false, forceTopMost)
        {
            FormSetupConstructorOnly(parentMk7, Rectangle.Empty, "",

                BFPublicEnums.BFAPIAppIDEnum.VoiceBot_Windows,
                InitializeComponent, null,
                DialogWindowEvent2,
                async (_, __, ___) => true,
                null, null, DialogWindowEvent3, null, null,
                null, null, null, 
                BFPublicEnums.LinkTagID.NULL,
                BFPublicEnums.LinkTagID.NULL,
                BFPublicEnums.LinkTagID.NULL,
                BFPublicEnums.LinkTagID.NULL,
                BFPublicEnums.LinkTagID.NULL,
                BFPublicEnums.LinkTagID.NULL
            );
        }

        private void DialogWindowEvent2(bool windowIsInSettingsMode) // Dialog-Window-Event 2
        {
        }
        
        private void DialogWindow_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Always returns true, so this callback never vetoes the dialog.
        /// </summary>
        private bool DialogWindowEvent3() // Dialog-Window-Event N
        {
            return true;
        }
        
        /// <summary>
        /// Turning a false result into an exception makes both failure kinds go through the one
        /// log-and-show path below.
        /// </summary>
        private void btnContextMenuSet_Click(object sender, EventArgs e)
        {
            try
            {
                if (!cINy.lINZ.StartProcessAsAdministrator(mParentMk7, bIcc.lIcn.FIcY(), InH5.AnHh.KnQX(-603795128), FS5.cSh.QSM(15m), true, out int exitCode, out string standardOutput))
                {
                    throw new Exception(InH5.AnHh.KnQX(-665416313));
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-499312041), InH5.AnHh.KnQX(-539081657));
                // Blocking mode holds the caller until the user closes the error shown for the
                // exception.
                PISU.TIS2.ShowError(mParentMk7, this, BFPublicEnums.BFMessageBlockModeEnum.Block, Melvorix.ExceptionHelper.Es9(ex), "", BFPublicEnums.LinkTagID.NULL, BFPublicEnums.BFMessageFocusModeEnum.DoNothing, null, true, false, null, true);
            }
        }
        /// <summary>
        /// Follows the Set handler step for step and differs only in the encoded strings it passes.
        /// </summary>
        private void btnContextMenuRemove_Click(object sender, EventArgs e)
        {
            try
            {
                if (!cINy.lINZ.StartProcessAsAdministrator(mParentMk7, bIcc.lIcn.FIcY(), InH5.AnHh.KnQX(-706708021), FS5.cSh.QSM(15m), true, out int exitCode, out string standardOutput))
                {
                    throw new Exception(InH5.AnHh.KnQX(1458668752));
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-886068800), InH5.AnHh.KnQX(-270371126));
                PISU.TIS2.ShowError(mParentMk7, this, BFPublicEnums.BFMessageBlockModeEnum.Block, Melvorix.ExceptionHelper.Es9(ex), "", BFPublicEnums.LinkTagID.NULL, BFPublicEnums.BFMessageFocusModeEnum.DoNothing, null, true, false, null, true);
            }
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// SetChildIndex(x, 0) moves x to the front of the z-order, so in vP8 the final
        /// front-to-back order is blockContextMenu, KP1, FP3, rPi, rPZ.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(oIT));
            blockContextMenu = new Fjug.EjuS();
            btnContextMenuSet = new IjTP.bjTG();
            btnContextMenuRemove = new IjTP.bjTG();
            blockContextMenu.SuspendLayout();
            YPq.SuspendLayout();
            gPa.SuspendLayout();
            HPw.SuspendLayout();
            gPt.SuspendLayout();
            tPA.SuspendLayout();
            KP1.SuspendLayout();
            vP8.SuspendLayout();
            MPV.SuspendLayout();
            SuspendLayout();
            // 
            // bPJ
            // 
            bPJ.Width = 65;
            // 
            // FPh
            // 
            FPh.Width = 73;
            // 
            // nP5
            // 
            nP5.Width = 92;
            // 
            // FP3
            // 
            FP3.Location = new Point(16, 208);
            FP3.TabIndex = 20;
            // 
            // WPM
            // 
            WPM.TabIndex = 4;
            // 
            // dPy
            // 
            dPy.TabIndex = 2;
            // 
            // HPm
            // 
            HPm.TabIndex = 1;
            // 
            // mPk
            // 
            mPk.TabIndex = 3;
            // 
            // KP1
            // 
            KP1.TabIndex = 0;
            // 
            // MPV
            // 
            MPV.Controls.SetChildIndex(CPO, 0);
            MPV.Controls.SetChildIndex(cPK, 0);
            MPV.Controls.SetChildIndex(xPB, 0);
            MPV.Controls.SetChildIndex(iPs, 0);
            MPV.Controls.SetChildIndex(wPf, 0);
            MPV.Controls.SetChildIndex(dPN, 0);
            MPV.Controls.SetChildIndex(PPR, 0);
            MPV.Controls.SetChildIndex(tPA, 0);
            MPV.Controls.SetChildIndex(HP0, 0);
            MPV.Controls.SetChildIndex(vPx, 0);
            MPV.Controls.SetChildIndex(jPz, 0);
            // 
            // vP8
            // 
            vP8.Controls.Add(blockContextMenu);
            vP8.Controls.SetChildIndex(rPZ, 0);
            vP8.Controls.SetChildIndex(rPi, 0);
            vP8.Controls.SetChildIndex(FP3, 0);
            vP8.Controls.SetChildIndex(KP1, 0);
            vP8.Controls.SetChildIndex(blockContextMenu, 0);
            // 
            // blockContextMenu
            // 
            blockContextMenu.Controls.Add(btnContextMenuSet);
            blockContextMenu.Controls.Add(btnContextMenuRemove);
            blockContextMenu.Location = new Point(16, 128);
            blockContextMenu.Name = "blockContextMenu";
            blockContextMenu.Size = new Size(672, 64);
            blockContextMenu.TabIndex = 10;
            blockContextMenu.TabStop = false;
            blockContextMenu.Text = "Kontextmenü aktivieren in File-Explorer beim Rechts-Klick (Button Sprache ändern anzeigen)";
            // 
            // btnContextMenuSet
            // 
            btnContextMenuSet.Location = new System.Drawing.Point(344, 24);
            btnContextMenuSet.Name = "btnContextMenuSet";
            btnContextMenuSet.Size = new System.Drawing.Size(312, 24);
            btnContextMenuSet.TabIndex = 12;
            btnContextMenuSet.Text = "Button \'Sprache ändern\' beim Rechts-Klick auf Dokument-/Voice-Datei einblenden";
            btnContextMenuSet.Click += new System.EventHandler(btnContextMenuSet_Click);
            // 
            // btnContextMenuRemove
            // 
            btnContextMenuRemove.Location = new System.Drawing.Point(16, 24);
            btnContextMenuRemove.Name = "btnContextMenuRemove";
            btnContextMenuRemove.Size = new System.Drawing.Size(312, 24);
            btnContextMenuRemove.TabIndex = 11;
            btnContextMenuRemove.Text = "Button \'Sprache ändern\' beim Rechts-Klick auf Dokument-/Voice-Datei ausblenden";
            btnContextMenuRemove.Click += new System.EventHandler(btnContextMenuRemove_Click);
            // 
            // oIT
            // 
            ((Form)this).ClientSize = new Size(905, 673);
            Location = new Point(0, 0);
            Name = "FormGarneNix_BasicWindow";
            Text = "GarneNix - Jan Muster, Musterfirma AG";
            Load += new System.EventHandler(DialogWindow_Load);
            blockContextMenu.ResumeLayout(false);
            YPq.ResumeLayout(false);
            gPa.ResumeLayout(false);
            HPw.ResumeLayout(false);
            gPt.ResumeLayout(false);
            tPA.ResumeLayout(false);
            KP1.ResumeLayout(false);
            vP8.ResumeLayout(false);
            MPV.ResumeLayout(false);
            ResumeLayout(false);
        }
        /// <summary>
        /// Group box, hosted in vP8, that holds both context-menu buttons.
        /// </summary>
        private Fjug.EjuS blockContextMenu;
        private IjTP.bjTG btnContextMenuSet;
        private IjTP.bjTG btnContextMenuRemove;
    }
}
