namespace ElvoRio
{
    public static partial class BFPublicEnums
    {
        /// <summary>Which block lists a licence key is checked against while it is validated.</summary>
        public enum BFLicenseCheckListEnum
        {
            CheckNothing = 0,
            CheckLists = 1,
            Check = 2,
            PersonalLicense = 3
        }

        /// <summary>The outcome of validating a licence key.</summary>
        public enum BFLicenseKeyStatusEnum
        {
            Invalid = 0,
            Valid = 1,
            Expired = 2,
            InvalidReseller = 3
        }

        /// <summary>The edition a licence gives: free, a pro trial, or pro bought.</summary>
        public enum BFLicenseProEnum
        {
            NULL = 0,
            Free = 1,
            ProTrial = 2,
            ProLicensed = 3
        }
    }
}
