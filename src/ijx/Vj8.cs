/*
 * Defines two key sets, shared texts (Key) and product-worded texts (KeyProductSpecific), and
 * turns a key plus optional arguments into its fallback string. xjo and HjG each take the member's
 * name through ToString and pass it with the arguments to WithArguments. WithArguments appends the
 * arguments, separated by spaces and formatted in the invariant culture. Nothing is shared between
 * calls, so they can run in any order, and the result depends only on the key and the arguments.
 */
using System;
using BFClientTools.BFPublicEnums;

namespace ijx
{
    /// <summary>
    /// The keys of the program's translatable texts, and the text a key gives when no language
    /// file supplies one. The built-in English texts are not part of this source, so that text is
    /// the key's own name (with the arguments the caller passes after it), a placeholder like the
    /// hidden strings' "#id".
    /// </summary>
    public abstract partial class Vj8
    {
        /// <summary>Texts shared by all products.</summary>
        public enum Key
        {
            /// <summary>
            /// NULL is the first member, so its value is 0 and it is what default(Key) and an unset
            /// Key field hold; its fallback text is the word NULL.
            /// </summary>
            NULL,
            /// <summary>
            /// Each member's value is its position in the list (this one is 1), so inserting or
            /// reordering members shifts the values of every later member while leaving their
            /// names, and so their fallback texts, unchanged.
            /// </summary>
            BFAPI_ErrorClientVersionTooOld,
            BFAPI_ErrorFailClientTime,
            BFAPI_ErrorFailLogin,
            BFAPI_ErrorInvalidProTrialLicenseKey,
            BFAPI_ErrorItemSizeTooLarge,
            BFAPI_ErrorTrialExpiredPrompt,
            BFAPI_ErrorUnknownProPurchasedLicenseKey,
            BFAPI_PromptTwoFactor,
            /// <summary>
            /// The list is not strictly alphabetical, as this member placed after
            /// BFAPI_PromptTwoFactor shows; appending a new member at the end keeps every existing
            /// value as it is.
            /// </summary>
            BFAPI_ErrorCommunicatingWithServer,
            BFFormAPIMyLicenses_Strings_ConfirmUseLicense,
            BFFormAPIMyLicenses_Strings_ErrorSelectLicense,
            BFFormAPIMyLicenses_Strings_ShowNeedLicenseWarning,
            BFFormDownload_Strings_ConfirmCancel,
            BFFormDownload_Strings_Error,
            BFFormDownload_Strings_Progress,
            BFFormDownload_Strings_ProgressUnknownSize,
            /// <summary>
            /// The whole name, prefix and all, becomes the fallback text, so this key shows as
            /// BFFormProxySettings_Controls_btnSave when no other text is supplied.
            /// </summary>
            BFFormProxySettings_Controls_btnSave,
            BFFormProxySettings_Controls_lblProxyAddress,
            BFFormProxySettings_Controls_lblProxyPassword,
            BFFormProxySettings_Controls_lblProxyPassword2,
            BFFormProxySettings_Controls_lblProxyPort,
            BFFormProxySettings_Controls_lblProxyUsername,
            BFFormProxySettings_Controls_rdoCustomSettings,
            BFFormProxySettings_Controls_rdoNoProxy,
            BFFormProxySettings_Controls_rdoUseIESettings,
            BFFormProxySettings_Strings_EnterServerAddress,
            BFFormProxySettings_Strings_EnterServerPort,
            BFFormProxySettings_Strings_PasswordsNotMatch,
            BFFormProxySettings_Strings_PasswordDecryptionFailed,
            BFFormSettingsAdvanced_Strings_ErrorSaving,
            BFFormSettings_Controls_btnAutoUpdateCheckNow,
            BFFormSettings_Controls_btnBackupSettings,
            BFFormSettings_Controls_btnLanguageHelp,
            BFFormSettings_Controls_btnLicenseChangeToFree,
            BFFormSettings_Controls_btnLicenseKeyRequestTrial,
            BFFormSettings_Controls_btnLicenseKeyRestoreTrial,
            BFFormSettings_Controls_btnLicenseLoadOnline,
            BFFormSettings_Controls_btnLicensePasteFromClipboard,
            BFFormSettings_Controls_btnProxySettings,
            BFFormSettings_Controls_btnRestoreSettings,
            BFFormSettings_Controls_btnTroubleshootingExportBASE,
            BFFormSettings_Controls_chkAutoUpdate,
            BFFormSettings_Controls_chkAutoUpdateBeta,
            BFFormSettings_Controls_chkAutoUpdateSteam,
            BFFormSettings_Controls_gbAutoUpdate,
            BFFormSettings_Controls_gbLicenseReseller,
            BFFormSettings_Controls_gbTheme,
            BFFormSettings_Controls_lblAutoUpdateWarningBASE,
            BFFormSettings_Controls_lblLicenseExpires,
            BFFormSettings_Controls_lblLicenseKey,
            BFFormSettings_Controls_lblLicenseTo,
            BFFormSettings_Controls_tabAbout,
            BFFormSettings_Controls_tabLicense,
            BFFormSettings_Controls_tabOptions,
            BFFormSettings_Controls_tabOurApps,
            BFFormSettings_Strings_ChangeToFreeFromPaidPrompt,
            BFFormSettings_Strings_ChangeToFreeFromTrialPrompt,
            BFFormSettings_Strings_FreeVersion,
            BFFormSettings_Strings_LanguageHelpMessage,
            BFFormSettings_Strings_LanguageHelpMessageDescription,
            BFFormSettings_Strings_LanguageRightToLeft,
            BFFormSettings_Strings_LicenseKeyRequestTrialDescription,
            BFFormSettings_Strings_LicenseKeyRequestTrialMessage,
            BFFormSettings_Strings_RegistryExportSuccess,
            BFFormSettings_Strings_RegistryRestoreFailure,
            BFFormSettings_Strings_RegistryRestoreSuccess,
            BFFormSettings_Strings_RestoreSettingsFailed,
            BFFormSettings_Strings_RestoreSettingsPrompt,
            BFFormSettings_Strings_RestoreSettingsSuccess,
            BFFormSettings_Strings_RevertRTLicenseToDefaultTrialFromRTPrompt,
            BFFormSettings_Strings_ThemeMode_Dark,
            BFFormSettings_Strings_ThemeMode_Light,
            BFFormSettings_Strings_TipLogIn,
            BFFormSettings_Strings_TipLogInPaste,
            BFFormSettings_Strings_TipLogInRequest,
            BFFormSettings_Strings_TipUpdate,
            BFFormSettings_Strings_Title,
            BFFormSupportRequest_Controls_btnAttachmentsClear,
            BFFormSupportRequest_Controls_lblWarning,
            BFFormSupportRequest_Strings_EnterEmailAddress,
            BFFormSupportRequest_Strings_EnterMessage,
            BFFormSupportRequest_Strings_EnterName,
            BFFormSupportRequest_Strings_EnterSubject,
            BFFormSupportRequest_Strings_PromptClearAttachments,
            BFFormSupportRequest_Strings_SendSuccess,
            BFFormSupportRequest_Strings_Title,
            BFFormSupportRequest_Strings_TooLongEmailAddress,
            BFFormSupportRequest_Strings_TooLongName,
            BFFormUpdateInvalidLicense_btnBuyNow,
            BFFormUpdateInvalidLicense_Strings_Message,
            BFFormUpdate_Controls_btnSkipVersion,
            BFFormUpdate_Strings_DownloadFailedSave,
            BFFormUpdate_Strings_ErrorDownload,
            BFHelpButton_Controls_mniDiscussions,
            BFHelpButton_Controls_mniOnlineHelp,
            BFHelpButton_Controls_mniSupportRequest,
            BFHotKey_ButtonRemoveInvalidHotKey,
            BFHotKey_ErrorHotKeyBindFailed,
            BFHotKey_ErrorHotKeyComboInUse,
            BFHotKey_ErrorIncorrectKeyValue,
            BFHotKey_ErrorIncorrectNumberElements,
            BFHotKey_ErrorIncorrectNumberKeyMods,
            BFHotKey_ErrorInvalidKeyCombo,
            BFHotKey_ErrorSystemReserved,
            BFHotKey_ErrorTooManyModifiers,
            BFMessage_btnCopy,
            BFMessage_btnMoreInformation,
            BFTextQuery_CaseSensitive,
            BFTextQuery_ErrorBracketMismatch,
            BFTextQuery_ErrorEscapeCharAtEnd,
            BFTextQuery_ErrorExpectedMatchCountChar,
            BFTextQuery_ErrorExpectedQuote,
            BFTextQuery_ErrorInvalidChar,
            BFTextQuery_ErrorInvalidDigit,
            BFTextQuery_ErrorInvalidWordBoundary,
            BFTextQuery_MayContain,
            BFTextQuery_MayEqual,
            BFTextQuery_MayHave,
            BFTextQuery_MayNotContain,
            BFTextQuery_MayNotEqual,
            BFTextQuery_MayNotHave,
            BFTextQuery_MustContain,
            BFTextQuery_MustEqual,
            BFTextQuery_MustHave,
            BFTextQuery_MustNotContain,
            BFTextQuery_MustNotEqual,
            BFTextQuery_MustNotHave,
            BFTextQuery_Time,
            BFTextQuery_Times,
            BFUpdateCheck_AlreadyInProgress,
            BFUpdateCheck_NoUpdate,
            CommonControls_PromptInstallWebView2,
            LicenseValidate_Strings_Invalid,
            LicenseValidate_Strings_LicenseProcessPro,
            LicenseValidate_Strings_LicenseProcessProRestoreSettingsPrompt,
            LicenseValidate_Strings_LicenseProcessRemoved,
            Words_AdminSettingsLock,
            Words_ButtonLater,
            Words_ButtonMoreInformation,
            Words_ButtonUseFreeVersion,
            Words_Cancel,
            Words_Close,
            Words_EnterALicenseKey,
            Words_Error,
            Words_FileTypes_AllFiles,
            Words_FileTypes_ApplicationFiles,
            Words_FileTypes_HTMLFiles,
            Words_FileTypes_ImageFiles,
            Words_FileTypes_RegistryFiles,
            Words_FileTypes_SoundFiles,
            Words_FileTypes_VideoFiles,
            Words_FileTypes_ZipFiles,
            Words_Help,
            Words_InvalidImageFile,
            Words_Never,
            Words_No,
            Words_OK,
            Words_ProOnlyNotice,
            Words_ProOnlyQuestion,
            Words_Unknown,
            Words_Yes,
            /// <summary>
            /// Last member of Key, with value 162 (163 members counting NULL at 0); it sits after
            /// Words_Yes, out of alphabetical order.
            /// </summary>
            Words_ErrorNotAdminUACDisabled
        }

        /// <summary>Texts worded per product.</summary>
        public enum KeyProductSpecific
        {
            /// <summary>
            /// KeyProductSpecific also starts with NULL at 0, so its values overlap those of Key,
            /// but the two are distinct types and a key of one set can't be passed where the other
            /// is expected without a cast.
            /// </summary>
            NULL,
            LicenseValidate_Strings_ExpiredPrompt,
            LicenseValidate_Strings_InvalidReseller,
            LicenseValidate_Strings_LicenseProcessTrial,
            /// <summary>
            /// Last product-worded member, with value 4.
            /// </summary>
            LicenseValidate_Strings_TrialAlmostDonePrompt
        }

        /// <summary>The fallback text of a shared key: its name, then the arguments.</summary>
        public static string xjo(Key key, params object[] args)
        {
            // For a defined member ToString gives its name, so xjo(Key.Words_Error) returns
            // Words_Error; a value outside the enum, such as (Key)999, gives the digits 999
            // instead.
            return WithArguments(key.ToString(), args);
        }

        /// <summary>The fallback text of a product-worded key: its name, then the arguments.</summary>
        public static string HjG(KeyProductSpecific key, BFProductID productID, params object[] args)
        {
            // Same path as xjo with the product-worded name:
            // HjG(KeyProductSpecific.LicenseValidate_Strings_ExpiredPrompt, id, 3) returns
            // LicenseValidate_Strings_ExpiredPrompt 3.
            return WithArguments(key.ToString(), args);
        }

        /// <summary>
        /// Shared by xjo and HjG; text is never null here because it comes from Enum.ToString.
        /// </summary>
        private static string WithArguments(string text, object[] args)
        {
            // Covers a call with no extra arguments (args is an empty array) and one passing a
            // lone null literal, which C# binds to the params array itself, leaving args null;
            // either way the bare key name comes back with no trailing space.
            if (args == null || args.Length == 0)
            {
                return text;
            }
            // Each argument is formatted with the invariant culture, so 1.5 stays 1.5 under any
            // current culture. A null argument becomes an empty string, which leaves a doubled or
            // trailing space: xjo(key, null, 2) gives the name, two spaces, then 2. Arguments are
            // not quoted, so one holding a space can't be told apart from two arguments.
            return text + " " + string.Join(" ", Array.ConvertAll(args, a => Convert.ToString(a, System.Globalization.CultureInfo.InvariantCulture)));
        }
    }
}
