/*
 * Lists the statuses a service reply can carry, where OK and Success share 0 and each error takes
 * the next number.
 */
namespace ElvoRio
{
    public static partial class BFPublicEnums
    {
        /// <summary>The status a service reply carries (its "ResponseStatus" field); OK when the reply gives none.</summary>
        public enum BFAPIResponseStatusEnum
        {
            OK = 0,
            Success = OK,
            /// <summary>
            /// Follows Success, whose value is 0, so this is 1 and each later member is one higher,
            /// making ErrorWPFCantRateOwnImages 19; inserting a member shifts all values below it.
            /// </summary>
            ErrorUnknown,
            ErrorCustomMessage,
            ErrorResponseIsNull,
            ErrorFailedToDownloadUnknownFailure,
            ErrorFailedToDownloadUserCancelled,
            ErrorNeedProLicense,
            ErrorTrialExpired,
            ErrorInvalidProTrialLicenseKey,
            ErrorUnknownProPurchasedLicenseKey,
            ErrorLoginFailedBadCredentials,
            ErrorLoginFailedServerError,
            ErrorNeedTwoFactorCode,
            ErrorIncorrectTwoFactorCode,
            ErrorClientDateTimeIsInvalid,
            ErrorDateTimeIsInFuture,
            ErrorDateTimeIsTooOld,
            ErrorClientVersionTooOld,
            ErrorItemSizeTooLarge,
            ErrorWPFCantRateOwnImages
        }
    }
}
