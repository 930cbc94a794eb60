namespace ElvoRio
{
    public static partial class BFNativeEnums
    {
        /// <summary>The display elements whose colour GetSysColor reads (COLOR_* indices).</summary>
        public enum GetSysColorsElementEnum
        {
            COLOR_WINDOW = 5,
            COLOR_WINDOWTEXT = 8,
            COLOR_HIGHLIGHT = 13,
            COLOR_HIGHLIGHTTEXT = 14,
            COLOR_BTNFACE = 15,
            COLOR_GRAYTEXT = 17,
            COLOR_BTNTEXT = 18,
            COLOR_HOTLIGHT = 26
        }

        /// <summary>The dwFlags of HIGHCONTRASTW.</summary>
        [System.Flags]
        public enum HIGHCONTRASTW_Flags : uint
        {
            HCF_HIGHCONTRASTON = 0x00000001,
            HCF_OPTION_NOTHEMECHANGE = 0x00001000
        }

        /// <summary>The fWinIni of SystemParametersInfo: whether a changed setting is saved and broadcast.</summary>
        [System.Flags]
        public enum SystemParametersUpdateEnum : uint
        {
            NULL = 0,
            SPIF_UPDATEINIFILE = 0x0001,
            SPIF_SENDWININICHANGE = 0x0002
        }
    }
}
