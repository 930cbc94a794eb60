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
    }
}
