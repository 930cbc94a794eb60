namespace dITI
{
    public partial class wITl
    {
        /// <summary>
        /// The product this program is licensed as (the LicenseManagerID attribute of its
        /// assemblies, NULL without one); the log folder and the server checks go by it.
        /// </summary>
        public static GarneNix.General.Satellite.LicenseManagerID.LicenseManagerIDEnum kITH()
        {
            return GarneNix.General.Satellite.LicenseManagerID.DetectLicenseManagerIDEnum(out _);
        }
    }
}
