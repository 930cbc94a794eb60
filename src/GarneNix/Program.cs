/*
 * Starts the program: Main starts BFData on a new thread and runs the rest of startup inside the
 * callback it passes. That callback first handles any context-menu command, then makes sure only
 * one copy runs, builds the main form, runs its message loop, and records the current version in
 * the current user's registry. ProcessContextMenus decides whether startup goes on, and the static
 * FormMain holds the window that other running copies are routed to.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using PISU;
using zIfU;

namespace GarneNix
{
    internal static partial class Program
    {
        static bool bfUnhandledExceptionModeInitOK = false;

        /// <summary>
        /// Assigned inside the startup callback; the using block disposes the form when the
        /// callback leaves it, but the property still holds the reference.
        /// </summary>
        internal static nu.KW FormMain { get; set; }

        static async Task Main()
        {
            // Every step after this call runs inside the async lambda below, which receives the
            // BFData instance that all later calls share.
            await BFData.StartWithNewThreadAsync(BFData.BEpX.None, EIkN.lIkR.vEq5.QEq3(), null, null, Guid.Empty, InH5.AnHh.KnQX(unchecked(-(961298302)) ^ -505798277 ^ BnLs.inLf.pn4Q.wn4j), null, InputLag.AdvancedSettingsSetup.SetupAdvancedSettings, ElvoRio.BFPublicEnums.BFLogFlagsEnum.None, ElvoRio.BFPublicEnums.LinkTagID.garnenix_oldversion, async bfData =>
            {
                // Context-menu commands are handled before the single-instance check, so a run
                // that only adds or removes the menu entry exits without opening a window and
                // without handing anything to a copy that is already running.
                if (ProcessContextMenus(bfData))
                {
                    return;
                }

                // The out flag tells whether another copy already holds the instance; the using
                // block keeps this copy's hold until the message loop below has ended.
                using (wIca.xIce singleInstance = new wIca.xIce(bfData, InH5.AnHh.KnQX(590266369 ^ 4058317 ^ BnLs.inLf.pn4Q.Pn46), true, out bool otherInstanceRunning))
                {
                    if (otherInstanceRunning)
                    {
                        return;
                    }

                    using (FormMain = new nu.KW(bfData))
                    {
                        // Later copies hand their command line to this window.
                        singleInstance.Handler = FormMain.SingleInstanceHandlerCallbackAsync;
                        // Setup must finish before Application.Run, because the form is shown only
                        // once the loop starts.
                        await bfData.SetupMainFormAsyncUITHREADONLY(null, ElvoRio.BFPublicEnums.LinkTagID.garnenix_help_settings_internetconnection, "", ElvoRio.BFPublicEnums.BFAPIAppIDEnum.GarneNix_Windows, TcT.zcX.Oc0, FormMain.SafeExitApplication, (Dictionary<string, bool> features, out string featureExtraJSON) =>
                        {
                            // The delegate must assign its out parameter before returning, so it
                            // sets it to empty and does not read the features dictionary.
                            featureExtraJSON = "";
                        });

                        // Blocks until the main form closes, so the registry write below runs only
                        // after the loop ends without an exception.
                        Application.Run(FormMain);

                        //Write current version.
                        DirectNShell.Registry.DirectNShellRegistryTools.WriteValue(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77(), InH5.AnHh.KnQX(-683474306 ^ -1072785975 ^ BnLs.inLf.pn4Q.fn4x), MUK.DUB.GetVersionCurrentString(ElvoRio.BFPublicEnums.BFVersionFormatEnum.Raw), RegistryValueKind.String);
                    }
                }
            }, BFData.yEps.MainForm, false);
        }

        /// <summary>
        /// Shows a message and returns true on each path that acts, including the failure path, so
        /// Main never goes on to open the window after a context-menu run.
        /// </summary>
        static private bool ProcessContextMenus(BFData bfData)
        {
            //Returns FALSE when no context menu command was given, means continue.
            //Returns TRUE when a context menu command was handled or failed, means stop.

            try
            {
                // When this boolean check is false, no command was given and nothing is changed.
                if (!bfData.gIsx().bDN(InH5.AnHh.KnQX(994190425 << 6 ^ -1388999269 ^ BnLs.inLf.pn4Q.Wn4G), false))
                {
                    return false;
                }

                // An integer value of 1 selects adding the entry; any other value falls through to
                // removing it.
                if (bfData.gIsx().bDO(InH5.AnHh.KnQX(-1176472409 ^ -2054605521 ^ BnLs.inLf.pn4Q.SnW4), false) == 1)
                {
                    Adq.pda contextMenuItem = new Adq.pda(ElvoRio.BFPublicEnums.BFContextMenuFlagsEnum.Files | ElvoRio.BFPublicEnums.BFContextMenuFlagsEnum.Folders, InH5.AnHh.KnQX(-1949401866 >> 4 ^ -264427308 ^ BnLs.inLf.pn4Q.NnL8), InH5.AnHh.KnQX(1447085603 ^ 1697714897 ^ BnLs.inLf.pn4Q.VnWg), bIcc.lIcn.FIcY(), bIcc.lIcn.FIcY(), true);
                    contextMenuItem.CreateItem();

                    // The info message is skipped when this check is true.
                    if (!bfData.gIsx().KD7(InH5.AnHh.KnQX(-1409282273 ^ -2109442993 ^ BnLs.inLf.pn4Q.bn42), false))
                    {
                        TIS2.Show(bfData, null, ElvoRio.BFPublicEnums.BFMessageBlockModeEnum.Block, ElvoRio.BFPublicEnums.BFMessageModeEnum.Info, InH5.AnHh.KnQX(724685064 << 1 ^ 470412312 ^ BnLs.inLf.pn4Q.An4g), "", ElvoRio.BFPublicEnums.LinkTagID.NULL, ElvoRio.BFPublicEnums.BFMessageFocusModeEnum.DoNothing, null, true);
                    }
                    return true;
                }

                // Removal runs by item ID and then by text, so an entry is removed whichever way
                // it was stored.
                Adq.pda.DeleteItemByItemID(InH5.AnHh.KnQX(unchecked(1137618425 + 1594448452) ^ -1178693672 ^ BnLs.inLf.pn4Q.qnWE));
                Adq.pda.DeleteItemByText(InH5.AnHh.KnQX(-1187095866 ^ -1708298132 ^ BnLs.inLf.pn4Q.Pn46));
                TIS2.Show(bfData, null, ElvoRio.BFPublicEnums.BFMessageBlockModeEnum.Block, ElvoRio.BFPublicEnums.BFMessageModeEnum.Info, InH5.AnHh.KnQX(unchecked(-(1635128217)) ^ -1641783279 ^ BnLs.inLf.pn4Q.anLi), "", ElvoRio.BFPublicEnums.LinkTagID.NULL, ElvoRio.BFPublicEnums.BFMessageFocusModeEnum.DoNothing, null, true);
                return true;
            }
            catch (Exception e)
            {
                // The exception is logged first; the error box then adds the formatted exception
                // details below a fixed message.
                dITI.wITl.VITc("", e, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1038437996 ^ -329331740 ^ BnLs.inLf.pn4Q.bn42), InH5.AnHh.KnQX(-2009593143 ^ 29971554 ^ -1013247663 ^ BnLs.inLf.pn4Q.An4g), 81);
                TIS2.ShowError(bfData, null, ElvoRio.BFPublicEnums.BFMessageBlockModeEnum.Block, InH5.AnHh.KnQX(520396443 >> 3 ^ 159913375 ^ BnLs.inLf.pn4Q.RnLG) + Environment.NewLine + Melvorix.ExceptionHelper.Es9(e, false, true, true, 0), "", ElvoRio.BFPublicEnums.LinkTagID.NULL, ElvoRio.BFPublicEnums.BFMessageFocusModeEnum.DoNothing, null, true);
                return true;
            }
        }
    }
}
