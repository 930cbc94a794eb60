using System;

namespace ejc0
{
    public partial class rjcC
    {
        // The account sign-in of the settings pages: it lists the licences of the signed-in
        // account and hands a chosen key to onLicenseLoaded. This build reaches no licence
        // server, so no sign-in succeeds and no licence is ever loaded or handed on.

        /// <summary>
        /// Sets the control up for the product and its callbacks for a loaded licence and a
        /// successful sign-in. With no licence server to sign in to, there is nothing to start
        /// (no automatic sign-in) and neither callback is ever called.
        /// </summary>
        public void SetupRealTime(zIfU.BFData bfData, ElvoRio.BFPublicEnums.BFProductID productID, MImc.iImn cancellation, bool allowLogin, bool autoLogin, knYh onLicenseLoaded, knY5 onLoginSuccessful)
        {
        }

        /// <summary>
        /// Shows the signed-in account's licences. No account is signed in (no sign-in can
        /// succeed in this build), so the caller's focusLogin is run to bring the sign-in
        /// control into view instead.
        /// </summary>
        public void ShowMyLicensesWindow(bool showNeedLicenseWarning, UTv.xTF.KEiY focusLogin)
        {
            try
            {
                focusLogin?.Invoke();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }
    }
}
