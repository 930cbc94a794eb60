namespace hIXh
{
    /// <summary>
    /// Trial and free licence keys on this machine. A trial key would be made from the product's
    /// licence key material, which this source does not hold (see jsF.gsg), so no trial is set up
    /// and no key is made here; a free key can only come from a key file that validates.
    /// </summary>
    public abstract partial class aIXJ
    {
        /// <summary>Whether a trial licence may be set up on first start: never, since no trial key can be made.</summary>
        public static bool IsTrialLicenseAllowed(zIfU.BFData bfData)
        {
            return false;
        }

        /// <summary>Sets up a trial licence and returns its key; no key is made, so the key is "".</summary>
        public static string SetupTrialLicense(zIfU.BFData bfData)
        {
            return "";
        }

        /// <summary>
        /// The licence key file a free or stored trial key is read from: LicenseKey.txt in the
        /// program's folder. The callers check that it exists and validate what it holds.
        /// </summary>
        public static string tIX5(zIfU.BFData bfData, bool inProgramFolder)
        {
            return bIcc.lIcn.Combine(bIcc.lIcn.gIcd(), "LicenseKey.txt");
        }
    }
}
