/*
 * Edits the one setting passed to the constructor. OK writes the text box contents through
 * WriteSettingValue and closes only on success. A failed write is traced and reported in a
 * blocking message, and the dialog stays open. Delete clears the text and reuses the OK path.
 */
using System;
using System.Windows.Forms;
using ElvoRio;
using BFClientTools.BFPublicEnums;
using Gj7P;
using Hen4;
using WEYJ;
using Win5;
using Util7;
using sEnd;
using ej7o = Gj7P.ej7o<xjb.MjP>;
using CJt5;
using oK7m;
using hxB3;
using maB8;
using qx3;
using AdS5;

namespace qx3
{
    internal partial class Rx5 : GpV.opq, VInJ.wIn7
    {
        private readonly xjb.MjP setting;

        private void Rx5_Load(object sender, EventArgs e)
        {
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // When the write fails, text holds the error message, which becomes the exception
                // reported below.
                if (!setting.WriteSettingValue(fxw.Text, out var text))
                {
                    throw new Exception(text);
                }

                // OK is set only after a successful write, so callers can tell a saved edit from a
                // cancel.
                DialogResult = DialogResult.OK;

                Close();
            }
            catch (Exception ex)
            {
                Trace.Exception("", ex);
                PISU.TIS2.aIS9(vpT, setting.WEI, this, BFMessageBlockModeEnum.Block, vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettingsAdvanced_Strings_ErrorSaving), ex, BFMessageFocusModeEnum.DoNothing);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                Trace.Exception("", ex);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                fxw.Text = "";
                // Deleting means saving an empty string; the null arguments are fine because
                // btnOk_Click ignores them.
                btnOk_Click(null, null);
            }
            catch (Exception ex)
            {
                Trace.Exception("", ex);
            }
        }

        public override OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(hIgO.fIgK monitorScale)
        {
            return base.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale);
        }
    }
}
