namespace Melvorix
{
    /// <summary>The error checks under the readable names (ErrorHelpers, global.cs) ElvoRio.BFFunctions calls.</summary>
    public static partial class ExceptionHelper
    {
        /// <summary>Throws unless the code is SUCCESS (RsC).</summary>
        public static void CheckHResultSucceededOrThrowException(ElvoRio.BFNativeEnums.HResultCodesEnum? hr, string method, string notes = "") => RsC(hr, method, notes);

        /// <summary>Throws unless the HRESULT number is 0 (ThrowOnHResult).</summary>
        public static void CheckHResultCodeSucceededOrThrowException(long hResult, string method, string notes = "") => ThrowOnHResult(hResult, method, notes);

        /// <summary>The calling thread's last Windows error, as text to add to a message (AsA).</summary>
        public static string GetLastErrorDescriptionExtra() => AsA();
    }
}
