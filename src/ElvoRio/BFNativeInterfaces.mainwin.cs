using System;
using System.Runtime.InteropServices;

namespace ElvoRio
{
    public static partial class BFNativeInterfaces
    {
        /// <summary>
        /// The default-handler queries of the shell (shobjidl_core.h, IApplicationAssociationRegistration).
        /// QueryCurrentDefault is the first method of the vtable.
        /// </summary>
        [ComImport, Guid("4E530B0A-E611-4C77-A3AC-9031D022281B"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IApplicationAssociationRegistration
        {
            /// <summary>The association string (ProgID) of the current default handler of a protocol or extension.</summary>
            [PreserveSig] BFNativeEnums.HResultCodesEnum QueryCurrentDefault([MarshalAs(UnmanagedType.LPWStr)] string pszQuery, uint atQueryType, uint alQueryLevel, [MarshalAs(UnmanagedType.LPWStr)] out string ppszAssociation);
        }
    }
}
