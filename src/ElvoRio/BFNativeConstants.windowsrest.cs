namespace ElvoRio
{
    public static partial class BFNativeConstants
    {
        /// <summary>The interface id of IShellItem, as text.</summary>
        public const string Guid_IShellItem = "43826d1e-e718-42ee-bc55-a1e261c37bfe";

        /// <summary>The interface id of IShellItemArray, as text.</summary>
        public const string Guid_IShellItemArray = "b63ea76d-1f85-456f-a19c-48159efa858b";

        /// <summary>The success result of a COM call.</summary>
        public const BFNativeEnums.HResultCodesEnum S_OK = BFNativeEnums.HResultCodesEnum.SUCCESS;
    }
}
