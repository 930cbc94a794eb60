namespace ElvoRio
{
    public static partial class BFNativeInterfaceHelpers
    {
        /// <summary>The ShellLibrary COM class (CLSID_ShellLibrary); cast a new one to BFNativeInterfaces.IShellLibrary.</summary>
        [ComImport, Guid("d9b3211d-e57f-4426-aaef-30a806add397")]
        public class CShellLibrary
        {
        }

        /// <summary>A new, empty shell library in a holder that releases it when releaseOnDispose.</summary>
        public static pIJO.AIJB<BFNativeInterfaces.IShellLibrary> GetIShellLibrary(bool releaseOnDispose)
        {
            return new pIJO.AIJB<BFNativeInterfaces.IShellLibrary>(releaseOnDispose, nameof(BFNativeInterfaces.IShellLibrary), (BFNativeInterfaces.IShellLibrary)new CShellLibrary());
        }
    }
}
