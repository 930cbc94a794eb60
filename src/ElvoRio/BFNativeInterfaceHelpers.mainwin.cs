using System;
using System.Runtime.InteropServices;

namespace ElvoRio
{
    public static partial class BFNativeInterfaceHelpers
    {
        /// <summary>The ApplicationAssociationRegistration COM class; cast a new one to BFNativeInterfaces.IApplicationAssociationRegistration.</summary>
        [ComImport, Guid("591209C7-767B-42B2-9FBA-44EE4615F2C7")]
        public class CApplicationAssociationRegistration
        {
        }

        /// <summary>A new association registration object, in a holder that releases it when releaseOnDispose.</summary>
        public static pIJO.AIJB<BFNativeInterfaces.IApplicationAssociationRegistration> GetIApplicationAssociationRegistration(bool releaseOnDispose)
        {
            return new pIJO.AIJB<BFNativeInterfaces.IApplicationAssociationRegistration>(releaseOnDispose, nameof(BFNativeInterfaces.IApplicationAssociationRegistration), (BFNativeInterfaces.IApplicationAssociationRegistration)(object)new CApplicationAssociationRegistration());
        }
    }
}
