namespace DirectNCore
{
    /// <summary>
    /// Turning a failed Windows result code into an exception.
    /// </summary>
    public static partial class HResultCodesEnumExtensions
    {
        /// <summary>
        /// Throws when the code is not success (0); the message is the prefix, the code and the
        /// suffix.
        /// </summary>
        public static void ThrowIfError(BFNativeEnums.HResultCodesEnum code, string messagePrefix, string messageSuffix)
        {
            if (code == BFNativeEnums.HResultCodesEnum.SUCCESS)
            {
                return;
            }
            throw new System.ComponentModel.Win32Exception(unchecked((int)code), messagePrefix + EnumExtensions.ToStringHeaderSpace(unchecked((uint)code)) + messageSuffix);
        }
    }
}
