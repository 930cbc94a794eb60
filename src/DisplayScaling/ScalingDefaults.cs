namespace DisplayScaling
{
    /// <summary>The scaling values a themed window reports.</summary>
    public static class ScalingDefaults
    {
        /// <summary>The dimensions the windows are designed at (Jd3.AppConstants.Sdk, 96 by 96).</summary>
        public static System.Drawing.SizeF BaseDimensions => Jd3.AppConstants.Sdk;
    }
}
