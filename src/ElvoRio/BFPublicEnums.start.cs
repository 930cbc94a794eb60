using System;

namespace ElvoRio
{
    public static partial class BFPublicEnums
    {
        /// <summary>The Explorer locations a context-menu entry is registered under; one bit each.</summary>
        [Flags]
        public enum BFContextMenuFlagsEnum
        {
            Files = 1,
            Folders = 2,
            DesktopBackground = 4
        }

        /// <summary>Groups of products a product list is built from; one bit each, combined freely.</summary>
        [Flags]
        public enum BFProductListModeEnum
        {
            CSharpDesktopAppsFree = 1,
            CSharpDesktopAppsPaid = 2,
            CSharpConsoleFree = 4,
            NativeConsoleFree = 8,
            HostedWebApps = 16,
            InternalApps = 32,
            RetiredApps = 64,
            NullValue = 128
        }

        /// <summary>The kind of a licence key.</summary>
        public enum BFLicenseKeyTypeEnum
        {
            NULL = 0,
            StandardLicense = 1,
            PersonalLicense = 2,
            SiteLicense = 3,
            EnterpriseLicense = 4,
            Steam = 5
        }
    }
}
