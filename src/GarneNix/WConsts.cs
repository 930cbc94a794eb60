namespace GarneNix
{
    /// <summary>Registry keys and value names of Windows that the colour schemes read.</summary>
    public static class WConsts
    {
        /// <summary>The DWM's colourization colour (a value name, as Software\Microsoft\Windows\DWM holds it).</summary>
        public const string DWMKEY_COLORIZATIONCOLOR = "ColorizationColor";

        /// <summary>The key of the accent colour and its palette (HKCU).</summary>
        public const string REGSUBK_ACCENT_PALETTE = @"Software\Microsoft\Windows\CurrentVersion\Explorer\Accent";

        /// <summary>The accent colour of the menus under that key: above zero while Windows keeps an accent palette.</summary>
        public const string REGVAL_ACCENT_PALETTE_ENABLED = "AccentColorMenu";

        /// <summary>The key of Windows Defender's controlled folder access.</summary>
        public const string REGSUBK_CONTROLLED_FOLDER_ACCESS_FOLDERS = @"Software\Microsoft\Windows Defender\Windows Defender Exploit Guard\Controlled Folder Access";

        /// <summary>Whether controlled folder access is on (above zero).</summary>
        public const string REGVAL_CONTROLLED_FOLDER_ACCESS_STATUS_STATUS = "EnableControlledFolderAccess";
    }
}
