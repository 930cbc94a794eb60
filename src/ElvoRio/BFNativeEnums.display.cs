using System;

namespace ElvoRio
{
    public static partial class BFNativeEnums
    {
        /// <summary>What ChangeDisplaySettingsEx returns (DISP_CHANGE_*).</summary>
        public enum ChangeDisplaySettingsExReturnCodesEnum : int
        {
            DISP_CHANGE_SUCCESSFUL = 0,
            DISP_CHANGE_RESTART = 1,
            DISP_CHANGE_FAILED = -1,
            DISP_CHANGE_BADMODE = -2,
            DISP_CHANGE_NOTUPDATED = -3,
            DISP_CHANGE_BADFLAGS = -4,
            DISP_CHANGE_BADPARAM = -5,
            DISP_CHANGE_BADDUALVIEW = -6
        }

        /// <summary>How ChangeDisplaySettingsEx applies a mode (CDS_*); NULL applies the changes staged in the registry.</summary>
        [Flags]
        public enum ChangeDisplaySettingsExFlagsEnum : uint
        {
            NULL = 0,
            CDS_UPDATEREGISTRY = 0x00000001,
            CDS_SET_PRIMARY = 0x00000010,
            CDS_NORESET = 0x10000000
        }

        /// <summary>Which fields of a DEVMODE are set (DM_*).</summary>
        [Flags]
        public enum DevModeFieldsEnum : uint
        {
            NULL = 0,
            DM_POSITION = 0x00000020,
            DM_DISPLAYORIENTATION = 0x00000080,
            DM_PELSWIDTH = 0x00080000,
            DM_PELSHEIGHT = 0x00100000,
            DM_DISPLAYFREQUENCY = 0x00400000
        }

        /// <summary>A display's rotation in a DEVMODE (DMDO_*).</summary>
        public enum DevModeDisplayOrientationEnum : uint
        {
            DMDO_DEFAULT = 0,
            DMDO_90 = 1,
            DMDO_180 = 2,
            DMDO_270 = 3
        }
    }
}
