/*
 * Turns the outcome of a server call into a status, a message, a user and a server time span, and
 * shows an error to the user when needed. Three constructors cover a bare status, an exception and
 * a JSON reply; the JSON one also logs, updates login values, logs out after bad credentials and
 * may pass a version action on to the request. The display methods share the UserInformed flag, so
 * once it is set, whether by a display or by a server message taken from an exception, later
 * display calls on the same response return early.
 */
using System;
using System.Text;
using ElvoRio;
using BFWin.StaticHelpers;
using WebTools = Melvorix.WebErrors;
using BFJsonConverter = GarneNix.BattleFrontierUtil4.JsonUtil;
using static ElvoRio.BFPublicEnums;
using System.Diagnostics.CodeAnalysis;

namespace ServerApi
{
    public partial class ApiResponse
    {
        /// <summary>
        /// Status of the response; the first constructor takes it as given and the others start
        /// from OK and may replace it.
        /// </summary>
        public readonly BFPublicEnums.BFAPIResponseStatusEnum PcI;
        public readonly string ResponseMessage;
        /// <summary>
        /// Stays TimeSpan.MaxValue unless a JSON reply carries a Timing node.
        /// </summary>
        public readonly System.TimeSpan ServerTimeSpan;
        /// <summary>
        /// Once true, the string ShowErrorIfNeeded and ShowErrorPromptIfNeeded return early, and
        /// the pro-license branch skips its prompt.
        /// </summary>
        internal bool UserInformed;

        /// <summary>
        /// Read by the trial-expired branch, where null gives product id 0.
        /// </summary>
        private readonly Yn7.UnO? request;
        /// <summary>
        /// Set only by the JSON constructor; the other constructors leave it null, so Vnz and
        /// GetResponseNode throw for them.
        /// </summary>
        private readonly BFJsonNode? responseNode;

        internal string RequestName;

        public readonly BFAPIUser User;

        internal ApiResponse(BFPublicEnums.BFAPIResponseStatusEnum response)
        {
            this.PcI = response;
            this.ResponseMessage = "";
            this.ServerTimeSpan = TimeSpan.MaxValue;
            this.RequestName = "";
            this.User = new BFAPIUser("", 0, Guid.Empty);

            BFLogger.VITc(zcq.Bo0.vpo("Wn") + this.PcI, logLevel: BFPublicEnums.BFLogLevelEnum.L2_Detailed, logMode: BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, showAlertOnFail: true);
        }

        internal ApiResponse(Exception? ex)
        {
            // Starts as OK and is replaced on every path below.
            this.PcI = BFPublicEnums.BFAPIResponseStatusEnum.OK;
            this.ResponseMessage = "";
            this.ServerTimeSpan = TimeSpan.MaxValue;
            this.RequestName = "";
            this.User = new BFAPIUser("", 0, Guid.Empty);

            if (ex != null)
            {
                string response;

                // Exceptions of type wn4.AnL carry their own status and message; any other
                // exception has its response body read through WebTools.
                wn4.AnL? apiException = ex as wn4.AnL;
                if (apiException != null)
                {
                    // The result of ConvertFromBase64String is used when non-empty, otherwise the
                    // raw xnu value.
                    this.ResponseMessage = G9H.L9r.ConvertFromBase64String(apiException.xnu);
                    if (string.IsNullOrEmpty(this.ResponseMessage))
                    {
                        this.ResponseMessage = apiException.xnu;
                    }
                    // A non-empty message marks the user as already informed, so the display
                    // methods later return early for this response.
                    this.UserInformed = string.IsNullOrEmpty(this.ResponseMessage) == false;
                    this.PcI = apiException.UnW;
                }
                else
                {
                    this.PcI = BFPublicEnums.BFAPIResponseStatusEnum.ErrorUnknown;

                    response = WebTools.ReadWebExceptionResponseStreamString(ex);
                    // Only a non-empty body is parsed, and the status from its ResponseStatus
                    // field defaults to ErrorUnknown.
                    if (response.Length > 0)
                    {
                        BFJsonNode? responseJson = BFJsonConverter.Parse(response);
                        if (responseJson != null)
                        {
                            this.PcI = responseJson.ReadValueEnumInt<BFPublicEnums.BFAPIResponseStatusEnum>("ResponseStatus", BFPublicEnums.BFAPIResponseStatusEnum.ErrorUnknown);
                            this.ResponseMessage = responseJson.ReadValueStringBase64("ResponseMessageBase64");
                        }
                    }

                    // The final message is the Es9 exception text followed by the raw body,
                    // trimmed.
                    this.ResponseMessage = (Melvorix.ExceptionHelper.Es9(ex, true, true, true, 0) + Environment.NewLine + response).Trim();
                }

                // If everything above left the message blank, the exception text alone is used.
                if (string.IsNullOrWhiteSpace(this.ResponseMessage))
                {
                    this.ResponseMessage = Melvorix.ExceptionHelper.Es9(ex, true, true, true, 0);
                }

                BFLogger.VITc("Response error: " + this.PcI + " - " + this.ResponseMessage, logLevel : BFPublicEnums.BFLogLevelEnum.L2_Detailed, logMode: BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, showAlertOnFail: true);
            }
            else
            {
                // A null exception still ends as ErrorUnknown.
                this.PcI = BFPublicEnums.BFAPIResponseStatusEnum.ErrorUnknown;
                this.ResponseMessage = zcq.Bo0.vpo("W9q");
            }
        }

        internal ApiResponse(Yn7.UnO responseCode, BFJsonNode? responseJson, string requestName)
        {
            this.PcI = BFPublicEnums.BFAPIResponseStatusEnum.OK;
            this.ResponseMessage = "";
            this.ServerTimeSpan = TimeSpan.MaxValue;
            this.RequestName = "";
            this.User = new BFAPIUser("", 0, Guid.Empty);

            this.request = responseCode;
            // A null JSON reply throws wn4.AnL with ErrorResponseIsNull after the defaults and the
            // request have been assigned.
            this.responseNode = responseJson ?? throw new wn4.AnL(BFPublicEnums.BFAPIResponseStatusEnum.ErrorResponseIsNull, "", "", false);
            this.RequestName = requestName;

            BFLogger.VITc(responseCode.ToString(), logLevel: BFPublicEnums.BFLogLevelEnum.L2_Detailed, logMode: BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, showAlertOnFail: true);

            BFJsonNode? statusNode = this.responseNode.GetChildNodeNullable("Response");
            if (statusNode != null)
            {
                this.PcI = G9H.L9r.W9W(statusNode.ReadValueInt("ResponseStatus", 0));
                this.ResponseMessage = statusNode.ReadValueStringBase64("ResponseMessageBase64");
                // Any non-empty server message forces ErrorCustomMessage, whatever status W9W
                // produced.
                if (this.ResponseMessage.Length > 0)
                {
                    this.PcI = BFPublicEnums.BFAPIResponseStatusEnum.ErrorCustomMessage;
                }

                // A non-OK status gets a fallback text when its message is empty, and is logged at
                // L1 in Fail mode together with the raw status node.
                if (this.PcI != BFPublicEnums.BFAPIResponseStatusEnum.OK)
                {
                    if (this.ResponseMessage.Length == 0)
                    {
                        this.ResponseMessage = "No message was returned.";
                    }

                    StringBuilder builder = new StringBuilder();
                    builder.Append(zcq.Bo0.vpo("W9^.KK"));
                    builder.Append(this.PcI);
                    builder.Append(zcq.Bo0.vpo("Wr^[c0x3"));
                    builder.Append(this.ResponseMessage);
                    builder.Append(" | ");
                    builder.Append(statusNode.ToString());

                    BFLogger.VITc(builder.ToString(), logLevel: BFPublicEnums.BFLogLevelEnum.L1_Important, logMode: BFPublicEnums.BFLogModeEnum.Fail, showAlertOnFail: true);
                }
            }

            // A missing User node gives an empty user; any user whose IsUserLoaded is false is
            // then replaced from TcT.zcX.
            BFJsonNode? userNode = this.responseNode.GetChildNodeNullable("User");
            if (userNode == null)
            {
                this.User = new BFAPIUser("", 0, Guid.Empty);
            }
            else
            {
                this.User = new BFAPIUser(userNode.ReadValueStringBase64("Alias"), userNode.ReadValueInt("IDInt", 0), userNode.ReadValueGuid("IDGuid"));
            }

            if (this.User.IsUserLoaded == false)
            {
                this.User = new BFAPIUser(TcT.zcX.WcD(), TcT.zcX.LcW(), TcT.zcX.acL());
            }

            // Bad credentials log the user out before login values are considered.
            if (this.PcI == BFPublicEnums.BFAPIResponseStatusEnum.ErrorLoginFailedBadCredentials)
            {
                EES.yEU.Logout(false, zcq.Bo0.vpo("Wp") + this.PcI.ToString());
            }

            // Only an OK status with a loaded user stores the user's ids and alias through
            // SetLoginValues; that user may be the TcT.zcX fallback from above.
            if (this.PcI == BFPublicEnums.BFAPIResponseStatusEnum.OK && this.User.IsUserLoaded == true)
            {
                TcT.zcX.SetLoginValues(TcT.zcX.Kcg(), TcT.zcX.Wcv(), TcT.zcX.XcH(), this.User.IDGuid, this.User.IDInt, this.User.Alias, zcq.Bo0.vpo("xs4Ug") + this.PcI.ToString());
            }

            BFJsonNode? timingNode = this.responseNode.GetChildNodeNullable("Timing");
            if (timingNode != null)
            {
                // TimeSpanTicks is read as ticks with 0 as the fallback argument; 10,000,000 ticks
                // is one second.
                this.ServerTimeSpan = TimeSpan.FromTicks(timingNode.ReadValueLong("TimeSpanTicks", 0L));
                int checkVersionAction = timingNode.ReadValueInt("X_SGlt_cjQH_YaabutFS7Tyz_CheckVersionAction", 0);
                // A positive version action is passed on only when the request's @int member is
                // set.
                if (checkVersionAction > 0 && responseCode.@int != null)
                {
                    responseCode.@int.tIfA(checkVersionAction);
                }
            }
        }

        [zcq.Gca]
        public BFJsonNode Vnz(string childName)
        {
            if (this.responseNode == null)
            {
                throw new Exception(zcq.Bo0.vpo("Wk"));
            }

            return this.responseNode.GetChildNodeNullable(childName);
        }

        [zcq.Gca]
        public BFJsonNode GetResponseNode()
        {
            if (this.responseNode == null)
            {
                throw new Exception(zcq.Bo0.vpo("Xh6.eDI.XY6[RTD3PtcNaDOfa"));
            }

            return this.responseNode;
        }


        public void ShowErrorIfNeeded(zIfU.BFData? bfData, ValtaRel.ThemedForm? ownerMightBeDifferentThread, string message, string extraDebugging, BFAPIResponseStatusEnum responseStatusForLogging)
        {
            try
            {
                // Every call is logged first, even when nothing will be shown.
                BFLogger.VITc("Error: " + extraDebugging + " | " + responseStatusForLogging.ToString() + " - " + message, logLevel: BFPublicEnums.BFLogLevelEnum.L1_Important, logMode: BFPublicEnums.BFLogModeEnum.Warn, showAlertOnFail: true);

                if (this.UserInformed)
                {
                    BFLogger.VITc("User already informed - exitting ApiResponse.ShowErrorIfNeeded()", logLevel: BFPublicEnums.BFLogLevelEnum.L1_Important, logMode: BFPublicEnums.BFLogModeEnum.Warn, showAlertOnFail: true);
                    return;
                }

                // A true result from PnDx also ends the call without showing anything.
                if (tImF.GImg.eImC.PnDx())
                {
                    BFLogger.VITc("No Attached IUF Layer - exitting ApiResponse.ShowErrorIfNeeded()", logLevel: BFPublicEnums.BFLogLevelEnum.L1_Important, logMode: BFPublicEnums.BFLogModeEnum.Warn, showAlertOnFail: true);
                    return;
                }
                // The flag is set before showing, so any call made during or after this one
                // returns early, even if showing fails.
                this.UserInformed = true;

                if (ownerMightBeDifferentThread != null)
                {
                    // With an owner, the error is shown through the owner's InvokeCustom; without
                    // one it is shown directly on the calling thread with no owner window.
                    ownerMightBeDifferentThread.InvokeCustom("ShowError", zcq.Bo0.vpo("xAc1EC4.aB"), FS5.cSh.rSa(), true, () =>
                    {
                        PISU.TIS2.ShowError(bfData, ownerMightBeDifferentThread, BFPublicEnums.BFMessageBlockModeEnum.Block, message, "", BFPublicEnums.LinkTagID.NULL, BFPublicEnums.BFMessageFocusModeEnum.ForceFocusWindow, null);
                    });
                }
                else
                {
                    PISU.TIS2.ShowError(bfData!, null, BFPublicEnums.BFMessageBlockModeEnum.Block, message, "", BFPublicEnums.LinkTagID.NULL, BFPublicEnums.BFMessageFocusModeEnum.ForceFocusWindow, null);
                }
            }
            catch (Exception e)
            {
                // Failures are logged, not rethrown.
                BFLogger.VITc(zcq.Bo0.vpo("W3q6]B1") + extraDebugging, e, logLevel: BFPublicEnums.BFLogLevelEnum.L1_Important, logMode: BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, showAlertOnFail: true);
            }
        }

        public void ShowErrorIfNeeded(zIfU.BFData? bfData, ValtaRel.ThemedForm owner, Exception ex, string extraDebugging, UTv.xTF.KEiY methodEnterLicenseKey)
        {
            try
            {
                // A null bfData or owner throws into this method's own catch, so the caller sees
                // only a log entry.
                if (bfData == null)
                {
                    throw new Exception(zcq.Bo0.vpo("eDIZB."));
                }

                if (owner == null)
                {
                    throw new Exception(zcq.Bo0.vpo("VZ[RgmoQ5"));
                }

                // A null exception shows nothing.
                if (ex == null)
                {
                    return;
                }

                // Stays OK for exceptions that are not wn4.AnL, which then show the default text
                // built below.
                BFAPIResponseStatusEnum rememberStatus = BFPublicEnums.BFAPIResponseStatusEnum.OK;

                // Default text: the kE4 result, a line break, the tIdi text and the Es9 exception
                // text.
                string exMessage = EES.yEU.kE4(bfData) + Environment.NewLine + bfData.bIs1().tIdi() + ": " + Melvorix.ExceptionHelper.Es9(ex, true, true, true, 0);

                wn4.AnL? apiException = ex as wn4.AnL;
                if (apiException != null)
                {
                    rememberStatus = apiException.UnW;
                    // Some statuses end here without the string overload: OK and a user-cancelled
                    // download show nothing, a missing pro license shows the pro prompt once, and
                    // an expired trial shows a prompt with a link.
                    switch (apiException.UnW)
                    {
                        case BFPublicEnums.BFAPIResponseStatusEnum.OK:
                            return;

                        case BFPublicEnums.BFAPIResponseStatusEnum.ErrorFailedToDownloadUserCancelled:
                            return;

                        case BFPublicEnums.BFAPIResponseStatusEnum.ErrorNeedProLicense:
                            if (this.UserInformed == false)
                            {
                                this.UserInformed = true;
                                owner.vpT.ShowProOnlyPrompt(owner, methodEnterLicenseKey, "Pro features unlocking", "Prompt displayed");
                            }

                            return;

                        case BFPublicEnums.BFAPIResponseStatusEnum.ErrorTrialExpired:
                            {
                                // Without a request the product id is 0, which still goes into the
                                // link lookup.
                                int productId = this.request == null ? 0 : (int)this.request.Vnw;
                                string clickMsg = EES.yEU.kE4(bfData) + Environment.NewLine + bfData.bIs1().OIdD(ijx.Vj8.Key.BFAPI_ErrorTrialExpiredPrompt);
                                // ShowErrorPromptIfNeeded does the UserInformed check for this
                                // case.
                                ShowErrorPromptIfNeeded(bfData, owner, clickMsg, rememberStatus, uIt5.WIth.GetLinkTagFromStringLMSERVERCODEONLY((BFPublicEnums.BFProductID)productId, "ProLicense"));
                                return;
                            }

                        case BFPublicEnums.BFAPIResponseStatusEnum.ErrorLoginFailedServerError:
                            {
                                // Server-error and bad-credential login failures both use the
                                // BFAPI_ErrorFailLogin text.
                                exMessage = EES.yEU.kE4(bfData) + Environment.NewLine + bfData.bIs1().OIdD(ijx.Vj8.Key.BFAPI_ErrorFailLogin);
                            }

                            break;

                        // The three date and time statuses share the BFAPI_ErrorFailClientTime
                        // text.
                        case BFPublicEnums.BFAPIResponseStatusEnum.ErrorClientDateTimeIsInvalid:
                        case BFPublicEnums.BFAPIResponseStatusEnum.ErrorDateTimeIsInFuture:
                        case BFPublicEnums.BFAPIResponseStatusEnum.ErrorDateTimeIsTooOld:

                            {
                                exMessage = EES.yEU.kE4(bfData) + Environment.NewLine + bfData.bIs1().OIdD(ijx.Vj8.Key.BFAPI_ErrorFailClientTime);

                                break;
                            }

                        case BFPublicEnums.BFAPIResponseStatusEnum.ErrorLoginFailedBadCredentials:
                            {
                                exMessage = EES.yEU.kE4(bfData) + Environment.NewLine + bfData.bIs1().OIdD(ijx.Vj8.Key.BFAPI_ErrorFailLogin);
                            }

                            break;

                        case BFPublicEnums.BFAPIResponseStatusEnum.ErrorClientVersionTooOld:
                            {
                                // The too-old message also appends the xnu text and is trimmed, so
                                // an empty xnu leaves no trailing line break.
                                exMessage = EES.yEU.kE4(bfData) + Environment.NewLine + bfData.bIs1().OIdD(ijx.Vj8.Key.BFAPI_ErrorClientVersionTooOld) + Environment.NewLine + G9H.L9r.ToString(apiException.xnu);
                                exMessage = exMessage.Trim();
                                break;
                            }

                        case BFPublicEnums.BFAPIResponseStatusEnum.ErrorWPFCantRateOwnImages:
                            {
                                exMessage = EES.yEU.kE4(bfData) + Environment.NewLine + "You cannot rate your own images.";
                                break;
                            }
                        case BFPublicEnums.BFAPIResponseStatusEnum.ErrorItemSizeTooLarge:
                            exMessage = EES.yEU.kE4(bfData) + Environment.NewLine + bfData.bIs1().OIdD(ijx.Vj8.Key.BFAPI_ErrorItemSizeTooLarge);

                            break;

                        case BFPublicEnums.BFAPIResponseStatusEnum.ErrorUnknownProPurchasedLicenseKey:
                            exMessage = EES.yEU.kE4(bfData) + Environment.NewLine + bfData.bIs1().OIdD(ijx.Vj8.Key.BFAPI_ErrorUnknownProPurchasedLicenseKey);

                            break;

                        case BFPublicEnums.BFAPIResponseStatusEnum.ErrorInvalidProTrialLicenseKey:
                            exMessage = EES.yEU.kE4(bfData) + Environment.NewLine + bfData.bIs1().OIdD(ijx.Vj8.Key.BFAPI_ErrorInvalidProTrialLicenseKey);

                            break;

                        case BFPublicEnums.BFAPIResponseStatusEnum.ErrorCustomMessage:
                            // A custom message shows the xnu text after the kE4 result.
                            exMessage = (EES.yEU.kE4(bfData) + Environment.NewLine + G9H.L9r.ToString(apiException.xnu)).Trim();

                            break;

                        // Other statuses keep the default text built above.
                        default:
                            break;
                    }
                }

                // The status is passed only for logging; that overload checks UserInformed again.
                ShowErrorIfNeeded(bfData, owner, exMessage, extraDebugging, rememberStatus);
            }
            catch (Exception e)
            {
                BFLogger.VITc("cant show user due to " + extraDebugging, e, logLevel: BFPublicEnums.BFLogLevelEnum.L1_Important, logMode: BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, showAlertOnFail: true);
            }
        }

        public void ShowErrorPromptIfNeeded(zIfU.BFData? bfDataCANBENULL, ValtaRel.ThemedForm? owner, string message, BFAPIResponseStatusEnum responseStatusForLogging, LinkTagID linkTagID)
        {
            try
            {
                BFLogger.VITc("Showing user due to error: " + responseStatusForLogging.ToString() + " - " + message, logLevel: BFPublicEnums.BFLogLevelEnum.L1_Important, logMode: BFPublicEnums.BFLogModeEnum.Warn, showAlertOnFail: true);
                if (this.UserInformed)
                {
                    BFLogger.VITc("User already informed - exitting ApiResponse.ShowErrorIfNeeded()", logLevel: BFPublicEnums.BFLogLevelEnum.L1_Important, logMode: BFPublicEnums.BFLogModeEnum.Warn, showAlertOnFail: true);
                    return;
                }

                if (tImF.GImg.eImC.PnDx())
                {
                    BFLogger.VITc("No Attached IUF Layer - exitting ApiResponse.ShowErrorIfNeeded()", logLevel: BFPublicEnums.BFLogLevelEnum.L1_Important, logMode: BFPublicEnums.BFLogModeEnum.Warn, showAlertOnFail: true);
                    return;
                }

                // Without bfData no prompt is shown, yet UserInformed is still set below.
                if (bfDataCANBENULL != null)
                {
                    // The link opens only when Show returns true for the question.
                    if (xISJ.MIS7.Show(bfDataCANBENULL, owner, BFPublicEnums.LinkTagID.NULL, message, BFPublicEnums.BFMessageFocusModeEnum.DoNothing, permittedResponses: BFMessageModeEnum.Question))
                    {
                        uIt5.WIth.SafeOpenUrl(bfDataCANBENULL, linkTagID);
                    }
                }
                this.UserInformed = true;
            }
            catch (Exception e)
            {
                // Errors are logged with an empty message and the exception.
                BFLogger.VITc("", e, logLevel: BFPublicEnums.BFLogLevelEnum.L1_Important, logMode: BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, showAlertOnFail: true);
            }
        }
    }
}
