namespace ElvoRio
{
    /// <summary>
    /// The members of BFPublicEnums that the main window's list view and link opening use.
    /// </summary>
    public partial class BFPublicEnums
    {
        /// <summary>
        /// What a list view's batch update clears when it starts: nothing, the items, or the items
        /// and their groups.
        /// </summary>
        public enum BFListViewClearModeEnum
        {
            DoNothing = 0,
            ClearItemsOnly = 1,
            ClearItemsAndGroups = 2
        }

        /// <summary>
        /// When a list view's batch update sizes the columns to their contents as it ends: only the
        /// first time the list gets rows, or every time.
        /// </summary>
        public enum BFListViewResizeColumnsModeEnum
        {
            FirstTimeOnly = 0,
            Always = 1
        }

        /// <summary>
        /// Whether opening a link waits a moment afterwards, so that several links opened in a row
        /// reach the browser one after the other.
        /// </summary>
        public enum BFWebOpenUrlSleepModeEnum
        {
            SleepAfterOpeningUrl = 0,
            NeverSleepAfterOpeningUrlNOTRECOMMENDED = 1
        }

        /// <summary>
        /// How a stream is read to its end: from its start, and checked against its length.
        /// </summary>
        [System.Flags]
        public enum ReadToEndOfStreamFlagsEnum
        {
            None = 0,
            SeekToBeginning = 1,
            CheckStreamLengthAgainstReadLength = 2
        }

        /// <summary>
        /// Which image types an image file dialog offers beyond the common ones: icons, and the
        /// types that need an installed codec.
        /// </summary>
        [System.Flags]
        public enum ImageFileExtensionFlagsEnum
        {
            Normal = 0,
            IncludeIcons = 1,
            IncludeExtraExtensionsThatRequireCodecs = 2
        }

        /// <summary>
        /// The area a tooltip is kept inside: the monitor's work area or its full bounds.
        /// </summary>
        public enum BFToolTipMonitorModeEnum
        {
            WorkArea = 0,
            Bounds = 1
        }

        /// <summary>
        /// Where a tooltip sits against what it describes: outside one of its sides or corners
        /// (the "Or" values flip to the opposite side when there is no room), or inside a corner.
        /// </summary>
        public enum BFToolTipSideEnum
        {
            Outside_BottomLeft = 0,
            Outside_BottomMiddle,
            Outside_BottomMiddleOrTopMiddle,
            Outside_TopLeft,
            Outside_TopLeftOrBottomLeft,
            Outside_TopMiddle,
            Outside_TopMiddleOrBottomMiddle,
            Outside_TopRight,
            Outside_LeftMiddle,
            Outside_LeftMiddleOrRightMiddle,
            Outside_RightMiddle,
            Outside_RightMiddleOrLeftMiddle,
            Inside_TopLeft,
            Inside_TopRight,
            Inside_BottomLeft,
            Inside_BottomRight
        }

        /// <summary>
        /// The colours a tooltip takes: those of the app's windows.
        /// </summary>
        public enum BFToolTipColourThemeModeEnum
        {
            AppWindow = 0
        }
    

        /// <summary>A default font's size as a percent of the recommended size (12px × 110 / 100).</summary>
        public enum BuildDefaultFontSizePercentEnum
        {
            Size_100_Percent = 100,
            Size_110_Percent = 110,
            Size_125_Percent = 125,
            Size_150_Percent = 150,
            Size_200_Percent = 200
        }

        /// <summary>Which default font family a control gets: the normal one or the monospaced one.</summary>
        public enum BFFontModeEnum
        {
            Normal = 0,
            Monospace = 1
        }

        /// <summary>Where ScrollToItem puts the item: toCenter, the middle of the rows below the header.</summary>
        public enum ScrollToItemModeEnum
        {
            toCenter = 0
        }

        /// <summary>
        /// Holder of the enums the framework names by namespace; QUARERA's extensions import it
        /// with "using static" and use none of it yet.
        /// </summary>
        public static partial class BFPublicNameSpaceEnums
        {
        }
    }
}
