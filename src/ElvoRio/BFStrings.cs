namespace ElvoRio
{
    /// <summary>
    /// Fixed texts the list view puts in its log and exception messages.
    /// </summary>
    public static partial class BFStrings
    {
        public const string Exception_OSRefusedValidParameters = "Windows refused a call with valid parameters";

        public const string Exception_InvalidParameter = "Invalid parameter";

        /// <summary>Logged in place of a monitor scale that is not known yet.</summary>
        public const string BFMouseMoveInterceptor_CurrentFontBeingEnlargedBecauseWhiteSpaceExists = "no monitor scale";
    }
}
