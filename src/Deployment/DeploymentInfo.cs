namespace Deployment
{
    /// <summary>How the running program was installed.</summary>
    public partial class DeploymentInfo
    {
        private const int APPMODEL_ERROR_NO_PACKAGE = 15700;

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetCurrentPackageFullName(ref int packageFullNameLength, StringBuilder packageFullName);

        public static DeploymentInfo Current { get; } = new DeploymentInfo();

        /// <summary>
        /// True when the program runs from an app package (it has a package identity). False when
        /// it has none, and where the call does not exist (before Windows 8, or not Windows).
        /// </summary>
        public bool IsPackaged()
        {
            try
            {
                int length = 0;
                int result = GetCurrentPackageFullName(ref length, null);
                return result != APPMODEL_ERROR_NO_PACKAGE;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
