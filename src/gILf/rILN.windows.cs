namespace gILf
{
    public static partial class rILN
    {
        /// <summary>The error code the last Windows call of this thread left (GetLastError, for calls declared with SetLastError).</summary>
        public static ElvoRio.BFNativeEnums.HResultCodesEnum GILB()
        {
            return Melvorix.NativeErrors.GetLastErrorAsHResult() ?? ElvoRio.BFNativeEnums.HResultCodesEnum.SUCCESS;
        }
    }
}
