/*
 * Shows the Windows Forms colour dialog and keeps its 16 custom colour slots between calls in a
 * setting object that the static constructor builds once. ShowColourDialog reads the saved
 * '|'-separated text and turns it into the slot list. It then shows the dialog and, on OK, writes
 * the slots back in the same format and returns the chosen colour. The nested TopMostColourDialog
 * hooks the dialog's window messages and, when asked, raises the window to topmost on its first
 * position change. A cancelled dialog and an exception both return Transparent and false, and
 * neither saves the slots.
 */
using ElvoRio;
using BFClientTools.BFPublicEnums;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
namespace BFGarneNix.Dialogs
{
    /// <summary>
    ///     System.Windows.Forms.ColorDialog wrapper, with passed owner, plus persistence of the custom colours the user added.
    /// </summary>
    public abstract class ColourDialogHelper
    {
        /// <summary>
        /// Created once in the static constructor with Registry_RealTime, NotEncrypted and
        /// NoCaching arguments. Because it is static, every ShowColourDialog call reads and writes
        /// this one instance.
        /// </summary>
        private static readonly DIml.FIyz customColoursSetting;

        /// <summary>
        ///    Shows colour dialog with passed initial colour, plus a list of colours the
        ///    user had previously added as custom, and returns the dialog's selection.
        /// </summary>
        /// <remarks>
        ///    The 'needTopMost' parameter makes the dialog a topmost window, and so
        ///    always on top of all other windows.
        /// </remarks>
        public static bool ShowColourDialog(Form owner, Color initialColour, bool needTopMost, out Color colour)
        {
            try
            {
                // The disposable returned by SetLocalInvariantCulture stays alive until this block
                // ends, so both reading and formatting of the colour text happen inside its scope.
                using (BFStaticHelpers.SetLocalInvariantCulture())
                {
                    using var dialog = new ColourDialogHelper.TopMostColourDialog(needTopMost);
                    dialog.SolidColorOnly = false;
                    dialog.AnyColor = true;
                    dialog.Color = initialColour;
                    dialog.FullOpen = true;

                    List<int> customColours = new List<int>();
                    // Each stored colour is followed by '|', including the last one. The trailing
                    // separator therefore leaves an empty piece, which RemoveEmptyEntries drops,
                    // and empty stored text gives no entries at all.
                    string[] savedColours = customColoursSetting.PnDx().Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    // The list is then forced to exactly 16 entries, the number of custom slots
                    // the Win32 colour dialog holds. With 3 saved colours, 13 Transparent fillers
                    // are added; with 20, the last 4 are dropped.
                    for (int i = 0; i < savedColours.Length; i++)
                        customColours.Add(G9H.L9r.A9B(savedColours[i]));
                    while (customColours.Count > 16) customColours.RemoveAt(customColours.Count - 1);
                    while (customColours.Count < 16) customColours.Add(ColorTranslator.ToOle(Color.Transparent));
                    // The last slot is overwritten with the initial colour so it shows among the
                    // custom colours, unless the initial colour is Transparent.
                    if (initialColour != Color.Transparent) customColours[15] = ColorTranslator.ToOle(initialColour);
                    dialog.CustomColors = customColours.ToArray();

                    // Returning here skips the save below, so slots the user edited in a cancelled
                    // dialog are not kept.
                    if (dialog.ShowDialog(owner) != DialogResult.OK)
                    {
                        colour = Color.Transparent;
                        return false;
                    }

                    // Every slot is saved, Transparent fillers included, so the next call reads
                    // back 16 entries in the same order.
                    int[] chosenColours = dialog.CustomColors;
                    string coloursText = "";
                    for (int i = 0; i < chosenColours.Length; i++)
                        coloursText += o5T.t5X.e52(chosenColours[i], null)+"|";
                    customColoursSetting.aIZf(coloursText);

                    colour = dialog.Color;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including one while reading or saving the setting, ends here with
                // Transparent and false.
                BFSingleton.Logger.BFLog("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
                colour = Color.Transparent;
                return false;
            }
        } // End ShowColourDialog()

        /// <summary>
        /// ColorDialog subclass that can make its window topmost once it has been positioned.
        /// </summary>
        private class TopMostColourDialog : ColorDialog
        {
            private readonly bool needTopMost;
            /// <summary>
            /// Set on the first WM_WINDOWPOSCHANGED so the topmost step runs at most once per
            /// dialog instance.
            /// </summary>
            private bool topMostApplied;
            internal static TopMostColourDialog current;
            internal TopMostColourDialog(
                    bool needTopMost
                )
            {
                FnLg.znLS.zY7Q();
                this.needTopMost = needTopMost;
            }

            protected override nint HookProc(nint hwnd, int msg, nint wparam, nint lparam)
            {
                const int WM_WINDOWPOSCHANGED = 0x0047;

                // Without the topmost request, every message goes straight to the base hook.
                if (!needTopMost)
                    return base.HookProc(hwnd, msg, wparam, lparam);

                if (!topMostApplied)
                {
                    // Messages that arrive before the first position change pass through
                    // untouched.
                    if (msg != WM_WINDOWPOSCHANGED)
                        return base.HookProc(hwnd, msg, wparam, lparam);

                    topMostApplied = true;


                    // HWND_TOPMOST with SWP_NOSIZE, SWP_NOMOVE, SWP_NOACTIVATE and
                    // SWP_NOOWNERZORDER changes only the z-order. The window keeps its size and
                    // place and is not activated.
                    BFStaticHelpers.NativeMethods.SetWindowPos(hwnd
                            , BFStaticHelpers.NativeMethods.HWND_TOPMOST
                            , ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOSIZE 
                                    | ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOMOVE
                                    | ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOACTIVATE
                                    | ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOOWNERZORDER
                            , false
                        );

                    // When zIfU.BFData.TIsX is null, only a failure is logged; otherwise it is
                    // passed with the dialog handle to FocusWindow. The topmost change above has
                    // already been made in both cases.
                    if (zIfU.BFData.TIsX == null)
                    {
                        BFSingleton.Logger.BFLog("Owner dis null, this cnnt work", null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important);
                    }
                    else
                    {
                        HIo5.gIoh.FocusWindow(zIfU.BFData.TIsX, hwnd, true, InH5.AnHh.KnQX(-1909027890 >> 1 ^ -1324336384 ^ BnLs.inLf.pn4Q.Rn47), false, false);
                    }
                } 

                // Every message, including the one that triggered the topmost step, still reaches
                // the base hook.
                return base.HookProc(hwnd, msg, wparam, lparam);

            } // End HookProc()

            internal static bool IsCurrentNull()
            {
                return current == null;
            }
            internal static TopMostColourDialog GetCurrent()
            {
                return current;
            }
        }

        /// <summary>
        /// Runs before the first use of the class, so customColoursSetting exists before
        /// ShowColourDialog reads it.
        /// </summary>
        static ColourDialogHelper()
        {
            FnLg.znLS.zY7Q();
            customColoursSetting = new DIml.FIyz(BFSettingModeEnum.Registry_RealTime, null, "", InH5.AnHh.KnQX(50030686 ^ 736829207 ^ BnLs.inLf.pn4Q.jn4w), "", "", BFSettingEncryptionModeEnum.NotEncrypted, BFOSVersionEnum.Win10, BFSettingCacheModeEnum.NoCaching);
        }
        internal static bool IsInstanceNull()
        {
            return instance == null;
        }
        internal static ColourDialogHelper GetInstance()
        {
            return instance;
        }
        internal static ColourDialogHelper instance;
    }
}
