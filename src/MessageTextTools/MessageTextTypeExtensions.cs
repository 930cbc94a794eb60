/*
 * Sorts message text kinds into error and non-error. IsErrorMessageText is an extension on the
 * nested MessageTextTypeEnum that returns true for a fixed list of values and false for every
 * other value.
 */
using System.Windows.Forms;

namespace MessageTextTools
{
    public static partial class MessageTextTypeExtensions
    {
        /// <summary>
        /// This has no side effects. An integer cast to the enum that matches no listed member also
        /// returns false, because none of the equality tests hold.
        /// </summary>
        public static bool IsErrorMessageText(this MessageTextTypeExtensions.MessageTextTypeEnum messageTextType)
        {
            // Membership is an equality check against fourteen listed values:
            // ReportBugErrorString, plus goodbye texts from the Generic and KnownProductError
            // families, including Result_Success and the Help and NeedHelp variants. For example,
            // KnownProductError_GoodbyeMessageText_NeedHelp gives true. A new enum member counts
            // as an error only after a matching clause is added here.
            return messageTextType == MessageTextTypeExtensions.MessageTextTypeEnum.ReportBugErrorString || messageTextType == MessageTextTypeExtensions.MessageTextTypeEnum.KnownProductError_GoodbyeMessageText || messageTextType == MessageTextTypeExtensions.MessageTextTypeEnum.KnownProductError_GoodbyeMessageText_ErrorFalseNoInternetCantWriteLicense || messageTextType == MessageTextTypeExtensions.MessageTextTypeEnum.Generic_GoodbyeMessageText_NoLicense || messageTextType == MessageTextTypeExtensions.MessageTextTypeEnum.Generic_GoodbyeMessageText_Result_Success || messageTextType == MessageTextTypeExtensions.MessageTextTypeEnum.Generic_GoodbyeMessageText_NeedHelp_ErrorPickerFileProfile_ProfileLoadSetup || messageTextType == MessageTextTypeExtensions.MessageTextTypeEnum.Generic_GoodbyeMessageText_NeedHelp_ErrorPickerFileProfile || messageTextType == MessageTextTypeExtensions.MessageTextTypeEnum.Generic_GoodbyeMessageText_NeedHelp_ProfileLoadSetup || messageTextType == MessageTextTypeExtensions.MessageTextTypeEnum.Generic_GoodbyeMessageText_NeedHelp || messageTextType == MessageTextTypeExtensions.MessageTextTypeEnum.Generic_GoodbyeMessageText_Help_Rescort_NoOtherCommandLineOption || messageTextType == MessageTextTypeExtensions.MessageTextTypeEnum.KnownProductError_GoodbyeMessageText_Help_Advanced || messageTextType == MessageTextTypeExtensions.MessageTextTypeEnum.Generic_GoodbyeMessageText_Help || messageTextType == MessageTextTypeExtensions.MessageTextTypeEnum.KnownProductError_GoodbyeMessageText_NeedHelp || messageTextType == MessageTextTypeExtensions.MessageTextTypeEnum.Generic_GoodbyeMessageText_Help_Advanced;
        }
    }
}
