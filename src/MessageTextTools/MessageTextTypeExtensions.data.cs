/*
 * Lists the kinds of message text the program can show, from bug-report text to goodbye and help
 * texts for known and generic outcomes.
 */
namespace MessageTextTools
{
    public static partial class MessageTextTypeExtensions
    {
        /// <summary>
        /// The kinds of message text the program shows (bug reports, goodbye and help texts).
        /// </summary>
        public enum MessageTextTypeEnum
        {
            /// <summary>
            /// None is 0, the enum's default, so an unset value means no message text.
            /// </summary>
            None = 0,
            /// <summary>
            /// The later members take 1, 2, 3 and so on in listed order, so inserting one renumbers
            /// every member after it.
            /// </summary>
            ReportBugErrorString,
            KnownProductError_GoodbyeMessageText,
            KnownProductError_GoodbyeMessageText_ErrorFalseNoInternetCantWriteLicense,
            KnownProductError_GoodbyeMessageText_Help_Advanced,
            KnownProductError_GoodbyeMessageText_NeedHelp,
            Generic_GoodbyeMessageText_NoLicense,
            Generic_GoodbyeMessageText_Result_Success,
            Generic_GoodbyeMessageText_NeedHelp_ErrorPickerFileProfile_ProfileLoadSetup,
            Generic_GoodbyeMessageText_NeedHelp_ErrorPickerFileProfile,
            Generic_GoodbyeMessageText_NeedHelp_ProfileLoadSetup,
            Generic_GoodbyeMessageText_NeedHelp,
            Generic_GoodbyeMessageText_Help_Rescort_NoOtherCommandLineOption,
            Generic_GoodbyeMessageText_Help,
            Generic_GoodbyeMessageText_Help_Advanced
        }
    }
}
