/*
 * Shows the input box and hands back the accepted text. Both Show overloads, which differ only in
 * where focusMode sits, and uIgI pass their arguments to ShowWORKER; only uIgI passes no owner and
 * may ask for a top-most box. ShowWORKER gives a blocking DialogPresenter a factory that builds
 * the dialog, then reads the dialog's text when the result is OK. Any exception is logged and
 * reported as false.
 */
using System.Windows.Forms;

namespace IISz
{
    public static partial class YISb
    {
        public static bool Show(zIfU.BFData bfData, ValtaRel.ThemedForm owner, LinkTagID linkTagId, string title, string description, string defaultText, tEkY inputType, iEk6 validateInput, out string result, BFMessageFocusModeEnum focusMode)
        {
            return ShowWORKER(bfData, owner, focusMode, linkTagId, title, description, defaultText, inputType, false, validateInput, out result);
        }

        /// <summary>
        /// Same as the overload above with focusMode moved ahead; like it, it passes false for
        /// needTopMostNoOwner.
        /// </summary>
        public static bool Show(zIfU.BFData bfData, ValtaRel.ThemedForm owner, BFMessageFocusModeEnum focusMode, LinkTagID linkTagId, string title, string description, string defaultText, tEkY inputType, iEk6 validateInput, out string result)
        {
            return ShowWORKER(bfData, owner, focusMode, linkTagId, title, description, defaultText, inputType, false, validateInput, out result);
        }

        /// <summary>The input box with no owner; needTopMostNoOwner keeps it above other windows.</summary>
        public static bool uIgI(zIfU.BFData bfData, BFMessageFocusModeEnum focusMode, LinkTagID linkTagId, string title, string description, string defaultText, tEkY inputType, bool needTopMostNoOwner, iEk6 validateInput, out string result)
        {
            return ShowWORKER(bfData, null, focusMode, linkTagId, title, description, defaultText, inputType, needTopMostNoOwner, validateInput, out result);
        }

        private static bool ShowWORKER(zIfU.BFData bfData, ValtaRel.ThemedForm owner, BFMessageFocusModeEnum focusMode, LinkTagID linkTagId, string title, string description, string defaultText, tEkY inputType, bool needTopMostNoOwner, iEk6 validateInput, out string result)
        {
            // Set first so that every false return, including after an exception, leaves result as
            // "".
            result = "";
            try
            {
                var presenter = new GarneNix.MessageBoxes.DialogPresenter(bfData, owner, BFMessageBlockModeEnum.Block, focusMode, needTopMostNoOwner,
                    () => BIUr.DIUv.Create(bfData, title, description, linkTagId, defaultText, inputType, validateInput));
                // Cancel, any other non-OK result, or a dialog of another type all count as no
                // input.
                if (presenter.GetDialogResult() != DialogResult.OK || !(presenter.Dialog is BIUr.DIUv dialog))
                {
                    return false;
                }

                // A null text becomes "", so a true return never gives null.
                result = dialog.EIUC ?? "";
                return true;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return false;
            }
        }
    }
}
