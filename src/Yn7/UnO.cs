/*
 * Sends API requests to a server, turns the replies into ApiResponse objects, and builds the
 * login, item, function, license and service-check operations on top of that. Each operation first
 * writes its parameters into One, then calls a send method. SendRequestNoWindowAsync posts
 * directly through FI8f.KI8N, while SendRequestWithWindowBLOCKS and its raw-bytes variant run
 * BFFormDownload.DoFileDownload under an owner form. Both paths use a cached JSON from
 * BuildRequestBytes when it supplies one; otherwise they decompress the server bytes and hand the
 * result to ProcessResponse. Operations that need another request, such as two-factor retries and
 * the data pass of item sync, build a fresh UnO from the same @int, Vnw and appId and write into
 * its One. Tnq holds the latest response on several paths, and the authentication methods read it
 * to decide the outcome.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ElvoRio;
using BFClientTools.BFPublicEnums;

namespace Yn7
{
    public partial class UnO
    {
        /// <summary>
        /// Static factory that only forwards its three arguments to the constructor, with no
        /// validation of its own.
        /// </summary>
        [BFOpCodes.BFIgnore]
        public static UnO inJ(zIfU.BFData data, BFProductID productId, BFAPIAppIDEnum applicationId)
        {
            return new UnO(data, productId, applicationId);
        }

        /// <summary>
        /// Posts one request without any window and always yields an ApiResponse, because every
        /// exception inside the try is logged and wrapped into ApiResponse(e). This includes the
        /// argument check and the null-reply check below. The steps run in a fixed order: validate
        /// the function, check the license, build the body, use a cached JSON or go to the network,
        /// and finally hand json and message to ProcessResponse.
        /// </summary>
        [BFOpCodes.BFIgnore]
        public async Task<ServerApi.ApiResponse> SendRequestNoWindowAsync(BFAPIFunctionEnum function, GarneNix.Misc.CacheParameters cacheParameters)
        {
            try
            {
                // BFAPIFunctionEnum.NULL means no function was chosen, so this throws and the
                // caller receives an error response instead of a request being sent.
                if (function == BFAPIFunctionEnum.NULL)
                {
                    throw new Exception("Function is not set.");
                }

                // The pro-license gate is answered locally. When skipProLicenseCheck is false and
                // EES.yEU.mEv flags the function, ErrorNeedProLicense is returned before any
                // request object is created or any bytes are built.
                if (!skipProLicenseCheck && EES.yEU.mEv(function))
                {
                    return new ServerApi.ApiResponse(BFAPIResponseStatusEnum.ErrorNeedProLicense);
                }

                BFJsonNode json;
                string message;
                // The request object is disposed when this block ends, so everything needed from
                // it is read inside the block, including ResponseHeaders for the reply's
                // compression mode. ProcessResponse runs afterwards on the already decoded json.
                using (var request = new FI8f.KI8N(Vnw, zn3(function), null, null, true, true,
                           BFWebClientCertificateModeEnum.Secure, ""))
                {
                    // BuildRequestBytes writes into request.Headers and reports through its
                    // outputs. A non-null json is handled as a cached reply; otherwise the
                    // returned bytes are the body to post. compressionMode is only used for
                    // logging here.
                    var bytes = BuildRequestBytes(function, request.Headers, cacheParameters,
                        MUK.DUB.GetVersionCurrentString(BFVersionFormatEnum.Raw), out json,
                        out var compressionMode);
                    // Cached path: no network call is made and message is set to empty, so
                    // ProcessResponse receives the same kind of arguments as for a live reply.
                    if (json != null)
                    {
                        dITI.wITl.VITc("Sending request from cache", null, BFLogModeEnum.InfoUnlessExceptionThenFail,
                            BFLogLevelEnum.L1_Important, true, true, nameof(SendRequestNoWindowAsync),
                            $@"{nameof(UnO)}.cs", 291);
                        message = "";
                    }
                    else
                    {
                        // With neither a cached json nor bytes to post there is nothing to send,
                        // so this becomes an exception and, through the catch, an error response.
                        if (bytes == null)
                        {
                            throw new Exception(
                                "Both Bytes and Json are null in SendAPIRequest() - this indicates that the query was stopped by the online-only check.  Normally, this is handled in APIBroker, but in this instance it wasn't.");
                        }

                        dITI.wITl.VITc("Sending request final : " + compressionMode + ", UTF8 of Json = " +
                                       o5T.t5X.e52(bytes.Length, null), null,
                            BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true,
                            nameof(SendRequestNoWindowAsync), $@"{nameof(UnO)}.cs", 281);

                        // The endpoint comes from zn3(function), the same value given to the
                        // request constructor. An awaited null result is turned into an exception
                        // below instead of reaching decompression.
                        var result = await request.YIxn(zn3(function), bytes);
                        if (result == null)
                        {
                            throw new Exception("No result bytes were received from the server.");
                        }

                        dITI.wITl.VITc("Received raw result bytes from the server: " + o5T.t5X.e52(result.Length, null),
                            null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true,
                            nameof(SendRequestNoWindowAsync), $@"{nameof(UnO)}.cs", 286);

                        // The compression mode is taken from the response headers rather than from
                        // the outgoing compressionMode, so the reply is decoded as its own headers
                        // describe. Decompress also supplies the message passed to
                        // ProcessResponse.
                        json = PacketCompression.Decompress(result, PacketCompression.GetCompressionMode(request.ResponseHeaders), out message);
                    }
                }

                return ProcessResponse(function, cacheParameters, json, message);
            }
            catch (Exception e)
            {
                // Logged with an empty text plus the exception. The ApiResponse(e) returned below
                // carries the failure, and no dialog is shown on this path, unlike the windowed
                // send.
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true,
                    true, nameof(SendRequestNoWindowAsync), $@"{nameof(UnO)}.cs", 300);
                return new ServerApi.ApiResponse(e);
            }
        }

        /// <summary>
        /// Blocking counterpart of SendRequestNoWindowAsync that transfers through
        /// BFFormDownload.DoFileDownload, owned by the given form, and reports failures through
        /// ShowErrorIfNeeded. Request headers are collected into postEntries instead of an HTTP
        /// request object and are posted alongside the body. Every exception is caught, so an
        /// ApiResponse is always returned; Tnq is assigned on the cancel and error paths.
        /// </summary>
        [BFOpCodes.BFIgnore]
        public ServerApi.ApiResponse SendRequestWithWindowBLOCKS(ValtaRel.ThemedForm owner, string title, BFAPIFunctionEnum function,
            UTv.xTF.KEiY methodEnterLicenseKey, GarneNix.Misc.CacheParameters cacheParameters)
        {
            try
            {
                // User data is required because @int and its AIBU() result are passed to
                // DoFileDownload, and the error dialog in the catch also receives @int.
                if (@int == null)
                {
                    throw new Exception("User data is null in SendRequestWithWindowBLOCKS.");
                }

                // BuildRequestBytes writes its header values into this collection, and
                // DoFileDownload later posts them as POST entries together with the body bytes.
                var postEntries = new NameValueCollection();

                var bytes = BuildRequestBytes(function, postEntries, cacheParameters,
                    MUK.DUB.GetVersionCurrentString(BFVersionFormatEnum.Raw), out var json,
                    out var compressionMode);

                string message;
                if (json != null)
                {
                    dITI.wITl.VITc("Sending request from cache", null, BFLogModeEnum.InfoUnlessExceptionThenFail,
                        BFLogLevelEnum.L1_Important, true, true, nameof(SendRequestWithWindowBLOCKS),
                        $@"{nameof(UnO)}.cs", 353);
                    message = "";
                }
                else
                {
                    if (bytes == null)
                    {
                        throw new Exception(
                            "Both Bytes and Json are null in SendAPIRequest() - this indicates that the query was stopped by the online-only check.  Normally, this is handled in APIBroker, but in this instance it wasn't.");
                    }

                    // IsWindowTopMost is only queried on a live, undisposed form; with no owner,
                    // or a disposed one, DoFileDownload is told false.
                    bool needTopmost = false;

                    if (owner != null && !owner.IsDisposed)
                    {
                        needTopmost = HIo5.gIoh.IsWindowTopMost(owner);
                    }

                    dITI.wITl.VITc("Sending request final : " + compressionMode + ", UTF8 of Json = " +
                                   o5T.t5X.e52(bytes.Length, null), null,
                        BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true,
                        nameof(SendRequestWithWindowBLOCKS), $@"{nameof(UnO)}.cs", 328);

                    // The call returns only once the transfer has ended. The result holds a status
                    // in lEmF, the raw reply bytes in LEmS and the reply headers in gEmv, and each
                    // is checked below.
                    var downloadStatus = GarneNix.Forms.BFFormDownload.DoFileDownload(@int, owner, @int.AIBU(), true,
                        title, zn3(function), needTopmost, Encoding.UTF8, Vnw,
                        BFHTTPMethodEnum.POSTData, postEntries, bytes, null, null, 0u, false, null, true);

                    if (downloadStatus.LEmS != null)
                    {
                        dITI.wITl.VITc("Received raw result bytes from the server: " +
                                       o5T.t5X.e52(downloadStatus.LEmS.Length, null), null,
                            BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true,
                            nameof(SendRequestWithWindowBLOCKS), $@"{nameof(UnO)}.cs", 333);
                    }

                    // A cancel returns ErrorFailedToDownloadUserCancelled without passing through
                    // the catch, so no error dialog is shown for it.
                    if (downloadStatus.lEmF == BFFormDownloadStatusEnum.Cancelled)
                    {
                        //User cancelled the login, likely for a benign reason
                        Tnq = new ServerApi.ApiResponse(BFAPIResponseStatusEnum.ErrorFailedToDownloadUserCancelled);
                        return Tnq;
                    }

                    // Any other non-success status becomes an AnL exception carrying
                    // ErrorFailedToDownloadUnknownFailure, which the catch turns into an error
                    // response and passes to ShowErrorIfNeeded.
                    if (downloadStatus.lEmF != BFFormDownloadStatusEnum.CompletedOkay)
                    {
                        throw new wn4.AnL(BFAPIResponseStatusEnum.ErrorFailedToDownloadUnknownFailure, "", "", false);
                    }

                    // CompletedOkay with no bytes is reported as an error rather than letting null
                    // reach Decompress.
                    if (downloadStatus.LEmS == null)
                    {
                        throw new Exception(
                            "Status is CompletedOkay but ResultType is NULL, illegal state");
                    }

                    // gEmv plays the role here that ResponseHeaders plays in the no-window send:
                    // the reply's compression mode is read from it.
                    json = PacketCompression.Decompress(downloadStatus.LEmS, PacketCompression.GetCompressionMode(downloadStatus.gEmv), out message);
                }

                return ProcessResponse(function, cacheParameters, json, message);
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true,
                    true, nameof(SendRequestWithWindowBLOCKS), $@"{nameof(UnO)}.cs", 361);
                // Tnq is set before the dialog is shown, so after this method returns it reflects
                // the failure. methodEnterLicenseKey is passed through to ShowErrorIfNeeded.
                Tnq = new ServerApi.ApiResponse(e);
                Tnq.ShowErrorIfNeeded(@int, owner, e, "", methodEnterLicenseKey);
                return Tnq;
            }
        }

        /// <summary>
        /// Uses the same download path as SendRequestWithWindowBLOCKS, but discards any json output
        /// and returns the reply bytes undecoded instead of an ApiResponse. Both a cancel and a
        /// failure return null. The two cases differ only in Tnq: it holds
        /// ErrorFailedToDownloadUserCancelled after a cancel and an exception-based response after
        /// a failure.
        /// </summary>
        [BFOpCodes.BFIgnore]
        public byte[] SendRequestWithWindowBLOCKS_ReturnRawBytesDONOTUSE(ValtaRel.ThemedForm owner, string title,
            BFAPIFunctionEnum function)
        {
            try
            {
                if (@int == null)
                {
                    throw new Exception("User data is null in SendRequestWithWindowBLOCKS_ReturnRawBytesDONOTUSE.");
                }

                var postEntries = new NameValueCollection();
                var bytes = BuildRequestBytes(function, postEntries, null,
                    MUK.DUB.GetVersionCurrentString(BFVersionFormatEnum.Raw), out _, out var compressionMode);
                // There is no cached-json branch here, so null bytes always lead to the error
                // path.
                if (bytes == null)
                {
                    throw new Exception(
                        "Both Bytes and Json are null in SendAPIRequest() - this indicates that the query was stopped by the online-only check.  Normally, this is handled in APIBroker, but in this instance it wasn't.");
                }

                dITI.wITl.VITc("Sending request final : " + compressionMode + ", UTF8 of Json = " +
                               o5T.t5X.e52(bytes.Length, null), null,
                    BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true,
                    nameof(SendRequestWithWindowBLOCKS_ReturnRawBytesDONOTUSE), $@"{nameof(UnO)}.cs", 382);

                // The topmost flag is read from owner.IsWindowTopMost; the remaining arguments
                // match those of the windowed send.
                var downloadStatus = GarneNix.Forms.BFFormDownload.DoFileDownload(@int, owner, @int.AIBU(), true, title,
                    zn3(function), owner.IsWindowTopMost,
                    Encoding.UTF8, Vnw, BFHTTPMethodEnum.POSTData, postEntries, bytes, null, null, 0u, false, null,
                    true);

                if (downloadStatus.LEmS != null)
                {
                    dITI.wITl.VITc("Received result bytes from server: " +
                                   o5T.t5X.e52(downloadStatus.LEmS.Length, null), null,
                        BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true,
                        nameof(SendRequestWithWindowBLOCKS_ReturnRawBytesDONOTUSE), $@"{nameof(UnO)}.cs", 387);
                }

                // Returns null just as a failure does, but sets Tnq first, so a caller can tell a
                // cancel from an error by its status.
                if (downloadStatus.lEmF == BFFormDownloadStatusEnum.Cancelled)
                {
                    Tnq = new ServerApi.ApiResponse(BFAPIResponseStatusEnum.ErrorFailedToDownloadUserCancelled);
                    return null;
                }

                if (downloadStatus.lEmF != BFFormDownloadStatusEnum.CompletedOkay)
                {
                    throw new wn4.AnL(BFAPIResponseStatusEnum.ErrorFailedToDownloadUnknownFailure, "", "", false);
                }

                // The bytes are returned as received, without the decompression the ApiResponse
                // path applies, so decoding is left to the caller.
                return downloadStatus.LEmS;
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true,
                    true, nameof(SendRequestWithWindowBLOCKS_ReturnRawBytesDONOTUSE), $@"{nameof(UnO)}.cs", 404);
                Tnq = new ServerApi.ApiResponse(e);
                // The cast gives the null argument a type, which selects the matching
                // ShowErrorIfNeeded overload.
                Tnq.ShowErrorIfNeeded(@int, owner, e, "", (UTv.xTF.KEiY)null);
            }

            // Reached only after the catch; the success and cancel paths return from inside the
            // try.
            return null;
        }

        /// <summary>
        /// Shows a two-factor input box and returns the entered code, or an empty string when
        /// nothing valid was entered; the trailing ?? means it never returns null. It first chooses
        /// the form to invoke through, then InvokeCustomWithReturnValue runs the prompt lambda via
        /// that form and returns the lambda's value.
        /// </summary>
        [BFOpCodes.BFIgnore]
        internal static string ShowTwoFactorCodePromptBLOCKS(zIfU.BFData bfData, ValtaRel.ThemedForm ownerMightBeDifferentThread,
            string text)
        {
            var formInvokeMightBeDifferentThread = ownerMightBeDifferentThread;
            // The caller's form is used only when it is non-null and C1e() is true; otherwise
            // bfData.FormInvokeGUIThread is the fallback. A fallback that exists but fails C1e()
            // throws here, while a missing fallback is caught by the null check below.
            if (formInvokeMightBeDifferentThread == null || !formInvokeMightBeDifferentThread.C1e())
            {
                formInvokeMightBeDifferentThread = bfData.FormInvokeGUIThread;
                if (formInvokeMightBeDifferentThread != null && !formInvokeMightBeDifferentThread.C1e())
                {
                    throw new Exception(@"Form is not ready in UnO.ShowTwoFactorCodePromptBLOCKS");
                }
            }

            if (formInvokeMightBeDifferentThread == null)
            {
                throw new Exception(@"Form is null in UnO.ShowTwoFactorCodePromptBLOCKS - your system is having a launch-timing issue where BF.Forms was not yet inited");
            }

            // An empty string from here reaches the two-factor loops as "no code", and they answer
            // it with ErrorNeedTwoFactorCode.
            return formInvokeMightBeDifferentThread.InvokeCustomWithReturnValue<string>(@"ekNI3ThKQMW",
                nameof(ShowTwoFactorCodePromptBLOCKS), FS5.cSh.rSa(), true,
                new UTv.xTF.gEij<string>(() =>
                {
                    string result;
                    // When CkZ accepts the form, the input box is shown with it as owner;
                    // otherwise uIgI is called without a form. Both use IsValidTwoFactorCode to
                    // validate the entry, and a false return from the dialog maps to an empty
                    // string.
                    if (ValtaRel.ThemedForm.CkZ(formInvokeMightBeDifferentThread))
                    {
                        return IISz.YISb.Show(bfData, formInvokeMightBeDifferentThread,
                            BFMessageFocusModeEnum.InputBox, LinkTagID.NULL, "", text, "",
                            default(IISz.YISb.tEkY), IsValidTwoFactorCode, out result)
                            ? result
                            : "";
                    }

                    return IISz.YISb.uIgI(bfData, BFMessageFocusModeEnum.InputBox, LinkTagID.NULL, "", text, "",
                        default(IISz.YISb.tEkY), true, IsValidTwoFactorCode, out result)
                        ? result
                        : "";
                })) ?? "";
        }

        /// <summary>
        /// Validator for the prompt: it rejects null and anything shorter than four characters
        /// after trimming. For example, "  12 " trims to "12" (length 2) and fails, while " 1234 "
        /// trims to "1234" and passes. The owner parameter plays no part in the check.
        /// </summary>
        [BFOpCodes.BFIgnore]
        private static bool IsValidTwoFactorCode(ValtaRel.ThemedForm owner, string code)
        {
            if (code == null)
            {
                return false;
            }

            if (code.Trim().Length < 4)
            {
                return false;
            }

            return true;
        }

        #region Authentication & Other Login Features

        /// <summary>
        /// Retries Authenticate with a two-factor answer up to MaxTwoFactorAttempts times. A blank
        /// code ends the loop with ErrorNeedTwoFactorCode, and a code shorter than
        /// MinTwoFactorCodeLength ends it with ErrorIncorrectTwoFactorCode, both without contacting
        /// the server. Only a server answer of ErrorIncorrectTwoFactorCode shows an error and loops
        /// again; any other answer, success included, is returned at once. If the limit were 3 and
        /// every code were wrong, three prompts and three errors would appear and the third
        /// response would be returned; with a limit of 0 the result is null.
        /// </summary>
        [BFOpCodes.BFIgnore]
        private ServerApi.ApiResponse ProcessTwoFactorLoginNoWindowBLOCKS(ValtaRel.ThemedForm ownerMightBeDifferentThread, Guid twoFactorId,
            Func<string> methodEnterTwoFactorCode)
        {
            if (@int == null)
            {
                throw new Exception(
                    @"Need user details in order to ProcessTwoFactorLogin, but none were provided - if an account is registering which previously existed, you must pass Register.Username and Register.MachineID to wdr6e.wdW.");
            }

            ServerApi.ApiResponse response = null;

            for (var i = 0; i < MaxTwoFactorAttempts; i++)
            {
                // A missing delegate and a delegate that returns null both become an empty string,
                // which the blank check below answers with ErrorNeedTwoFactorCode.
                var tmpCode = methodEnterTwoFactorCode?.Invoke();
                if (tmpCode == null)
                {
                    tmpCode = "";
                }

                var code = tmpCode;
                if (string.IsNullOrWhiteSpace(code))
                {
                    return new ServerApi.ApiResponse(BFAPIResponseStatusEnum.ErrorNeedTwoFactorCode);
                }

                // The length is measured on the untrimmed code here, whereas the prompt's
                // validator trims first.
                if (code.Length < MinTwoFactorCodeLength)
                {
                    return new ServerApi.ApiResponse(BFAPIResponseStatusEnum.ErrorIncorrectTwoFactorCode);
                }

                // Each attempt uses a new UnO built from the same @int, Vnw and appId, with
                // machine parameters added again, so the attempt's twoFactorId and twoFactorAnswer
                // go into the new instance's One rather than this one's.
                var newObjH = new UnO(@int, Vnw, appId);
                newObjH.AddMachineParameters();
                // One is accessed with ?., so if the new instance has no One, these two values are
                // not written.
                newObjH.One?.nnDc("twoFactorId", twoFactorId);
                newObjH.One?.Enuz("twoFactorAnswer", code);
                response = newObjH.SendRequestNoWindowBLOCKS(BFAPIFunctionEnum.Authenticate, null);
                if (response.PcI != BFAPIResponseStatusEnum.ErrorIncorrectTwoFactorCode)
                {
                    return response;
                }

                // A wrong code is reported through ShowErrorIfNeeded with the text Incorrect
                // Two-Factor Code and the response status before the loop asks again.
                response.ShowErrorIfNeeded(@int, ownerMightBeDifferentThread, EES.yEU.bEW(@int),
                    "Incorrect Two-Factor Code", response.PcI);
            }

            return response;
        }

        /// <summary>
        /// Async form of the same retry loop; each round awaits SendRequestNoWindowAsync instead of
        /// the blocking send. cancellationToken is checked after the code is validated and before
        /// the request is sent, so a cancel returns null rather than a response. The token is not
        /// passed to the send, so a request already in flight runs to completion.
        /// </summary>
        [BFOpCodes.BFIgnore]
        private async Task<ServerApi.ApiResponse> ProcessTwoFactorLoginNoWindowAsync(ValtaRel.ThemedForm owner, Guid twoFactorID,
            CancellationToken cancellationToken, Func<string> methodEnterTwoFactorCode)
        {
            if (@int == null)
            {
                throw new Exception(
                    "Need user details in order to ProcessTwoFactorLogin, but none were provided - if an account is registering which previously existed, you must pass Register.Username and Register.MachineID to wdr6e.wdW.");
            }

            ServerApi.ApiResponse response = null;

            for (var i = 0; i < MaxTwoFactorAttempts; i++)
            {
                // The delegate is invoked synchronously even in this async method, so a blocking
                // prompt holds the calling thread until it returns.
                var tmpCode = methodEnterTwoFactorCode?.Invoke();
                if (tmpCode == null)
                {
                    tmpCode = "";
                }

                var code = tmpCode;
                if (string.IsNullOrWhiteSpace(code))
                {
                    return new ServerApi.ApiResponse(BFAPIResponseStatusEnum.ErrorNeedTwoFactorCode);
                }

                if (code.Length < MinTwoFactorCodeLength)
                {
                    return new ServerApi.ApiResponse(BFAPIResponseStatusEnum.ErrorIncorrectTwoFactorCode);
                }

                if (cancellationToken.IsCancellationRequested)
                {
                    return null;
                }

                var newObjH = new UnO(@int, Vnw, appId);
                newObjH.AddMachineParameters();
                newObjH.One?.nnDc("twoFactorId", twoFactorID);
                newObjH.One?.Enuz("twoFactorAnswer", code);
                response = await newObjH.SendRequestNoWindowAsync(BFAPIFunctionEnum.Authenticate, null);
                if (response.PcI != BFAPIResponseStatusEnum.ErrorIncorrectTwoFactorCode)
                {
                    return response;
                }

                response.ShowErrorIfNeeded(@int, owner, EES.yEU.bEW(@int), "Incorrect Two-Factor Code", response.PcI);
            }

            return response;
        }

        /// <summary>
        /// Windowed form of the retry loop. Every attempt goes through SendRequestWithWindowBLOCKS
        /// with the title Two-Factor Authentication, so a download window appears for each code
        /// sent. Validation, cancellation and retry rules match ProcessTwoFactorLoginNoWindowAsync.
        /// </summary>
        [BFOpCodes.BFIgnore]
        private ServerApi.ApiResponse ProcessTwoFactorLoginWithWindowBLOCKS(ValtaRel.ThemedForm owner, Guid twoFactorID,
            CancellationToken cancellationToken, Func<string> methodEnterTwoFactorCode)
        {
            if (@int == null)
            {
                throw new Exception(
                    "Need user details in order to ProcessTwoFactorLogin, but none were provided - if an account is registering which previously existed, you must pass Register.Username and Register.MachineID to wdr6e.wdW.");
            }

            ServerApi.ApiResponse response = null;

            for (var i = 0; i < MaxTwoFactorAttempts; i++)
            {
                var tmpCode = methodEnterTwoFactorCode?.Invoke();
                if (tmpCode == null)
                {
                    tmpCode = "";
                }

                var code = tmpCode;
                if (string.IsNullOrWhiteSpace(code))
                {
                    return new ServerApi.ApiResponse(BFAPIResponseStatusEnum.ErrorNeedTwoFactorCode);
                }

                if (code.Length < MinTwoFactorCodeLength)
                {
                    return new ServerApi.ApiResponse(BFAPIResponseStatusEnum.ErrorIncorrectTwoFactorCode);
                }

                if (cancellationToken.IsCancellationRequested)
                {
                    return null;
                }

                var newObjH = new UnO(@int, Vnw, appId);
                newObjH.AddMachineParameters();
                newObjH.One?.nnDc("twoFactorId", twoFactorID);
                newObjH.One?.Enuz("twoFactorAnswer", code);
                response = newObjH.SendRequestWithWindowBLOCKS(owner, "Two-Factor Authentication",
                    BFAPIFunctionEnum.Authenticate, null, null);
                if (response.PcI != BFAPIResponseStatusEnum.ErrorIncorrectTwoFactorCode)
                {
                    return response;
                }

                response.ShowErrorIfNeeded(@int, owner, EES.yEU.bEW(@int), "Incorrect Two-Factor Code", response.PcI);
            }

            return response;
        }

        /// <summary>
        /// Runs the login flow without a window: it sends Authenticate with machine parameters,
        /// completes two-factor if the server requires it, and stores the returned user_token. It
        /// returns nothing. The outcome is left in Tnq and in the stored login values, and any
        /// exception leads to a logout through EES.yEU.Logout.
        /// </summary>
        public void AuthenticateNoWindowBLOCKS(ValtaRel.ThemedForm ownerMightBeDifferentThread)
        {
            try
            {
                if (@int == null)
                {
                    throw new Exception("Auth was NULL!");
                }

                AddMachineParameters();

                var mGe = SendRequestNoWindowBLOCKS(BFAPIFunctionEnum.Authenticate, null);
                // Any non-OK status ends the flow, with the response kept in Tnq. Only
                // ErrorLoginFailedServerError avoids Logout; every other failure status logs out
                // before returning.
                if (mGe.PcI != BFAPIResponseStatusEnum.OK)
                {
                    if (mGe.PcI != BFAPIResponseStatusEnum.ErrorLoginFailedServerError)
                    {
                        EES.yEU.Logout(false, "Logout from response " + mGe.PcI.ToString());
                    }

                    Tnq = mGe;
                    return;
                }

                // An OK reply must contain the authentication object; without it an exception is
                // thrown, which the catch turns into a logout.
                var newGa = mGe.Vnz("authentication");
                if (newGa == null)
                {
                    throw new Exception("Authentication response is missing");
                }

                if (newGa.ReadValueBool("two_factor_authentication_required", false))
                {
                    // The server can supply its own prompt text in base64. An empty value falls
                    // back to the string that @int.bIs1().OIdD returns for BFAPI_PromptTwoFactor.
                    var message = newGa.ReadValueStringBase64("two_factor_authentication_message");
                    if (message.Length == 0)
                    {
                        message = @int.bIs1().OIdD(ijx.Vj8.Key.BFAPI_PromptTwoFactor);
                    }

                    // The lambda captures message and shows it on every attempt. The two-factor id
                    // read from the reply is sent with every answer.
                    Tnq = ProcessTwoFactorLoginNoWindowBLOCKS(ownerMightBeDifferentThread,
                        newGa.ReadValueGuid("two_factor_authentication_id"),
                        () => ShowTwoFactorCodePromptBLOCKS(@int, ownerMightBeDifferentThread, message));
                }

                // When no two-factor step ran, Tnq is not assigned in this method after the send,
                // so this check and the token read below use whatever Tnq already holds. A null is
                // turned into an exception, and so into a logout.
                if (Tnq == null)
                {
                    throw new Exception("Authentication result is null");
                }

                // A failed two-factor result returns without calling Logout, unlike a failure of
                // the first send.
                if (Tnq.PcI != BFAPIResponseStatusEnum.OK)
                {
                    return;
                }

                newGa = Tnq.Vnz("authentication");
                if (newGa == null)
                {
                    throw new Exception("Authentication response is missing");
                }

                // The token is read from Tnq's authentication node. An empty or missing token
                // leads to no SetLoginValuesUserToken call.
                var newOut = newGa.ReadValueStringBase64("user_token");
                if (!string.IsNullOrEmpty(newOut))
                {
                    TcT.zcX.SetLoginValuesUserToken(newOut, @"AuthenticateNoWindowBLOCKS");
                }
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true,
                    true, nameof(AuthenticateNoWindowBLOCKS), $@"{nameof(UnO)}.cs", 168);
                EES.yEU.Logout(false, "Exception: " + Melvorix.ExceptionHelper.Es9(e, false, true, true, 0));
            }
        }

        /// <summary>
        /// Async version of the no-window login, with three differences from
        /// AuthenticateNoWindowBLOCKS. A cancel after the first send returns quietly without
        /// logging out. A non-OK first reply is not stored in Tnq. The two-factor loop can return
        /// null on a cancel, which reaches the null check below and ends in a logout through the
        /// catch.
        /// </summary>
        [BFOpCodes.BFIgnore]
        public async Task AuthenticateNoWindowAsync(ValtaRel.ThemedForm owner, CancellationToken cancellationToken)
        {
            try
            {
                if (@int == null)
                {
                    throw new Exception("Auth was NULL!");
                }

                AddMachineParameters();

                var m0Xd = await SendRequestNoWindowAsync(BFAPIFunctionEnum.Authenticate, null);
                // This is checked only after the awaited send completes, because
                // SendRequestNoWindowAsync takes no token. A cancel here returns before any status
                // handling or logout.
                if (cancellationToken.IsCancellationRequested)
                {
                    return;
                }

                if (m0Xd.PcI != BFAPIResponseStatusEnum.OK)
                {
                    if (m0Xd.PcI != BFAPIResponseStatusEnum.ErrorLoginFailedServerError)
                    {
                        EES.yEU.Logout(false, "Logout from response " + m0Xd.PcI.ToString());
                    }

                    return;
                }

                var m0Epu = m0Xd.Vnz("authentication");
                if (m0Epu == null)
                {
                    throw new Exception("Authentication response is missing");
                }

                if (m0Epu.ReadValueBool("two_factor_authentication_required", false))
                {
                    var message = m0Epu.ReadValueStringBase64("two_factor_authentication_message");
                    if (message.Length == 0)
                    {
                        message = @int.bIs1().OIdD(ijx.Vj8.Key.BFAPI_PromptTwoFactor);
                    }

                    // The prompt delegate calls the blocking ShowTwoFactorCodePromptBLOCKS, so
                    // although the requests are awaited, each code entry blocks the thread that
                    // runs the loop.
                    Tnq = await ProcessTwoFactorLoginNoWindowAsync(owner,
                        m0Epu.ReadValueGuid("two_factor_authentication_id"), cancellationToken,
                        () => ShowTwoFactorCodePromptBLOCKS(@int, owner, message));
                }

                // Null arrives here when the two-factor loop was cancelled, or when no two-factor
                // step ran and Tnq held nothing; both cases end in the catch's logout.
                if (Tnq == null)
                {
                    throw new Exception("This should never be null here");
                }

                if (Tnq.PcI != BFAPIResponseStatusEnum.OK)
                {
                    return;
                }

                m0Epu = Tnq.Vnz("authentication");
                if (m0Epu == null)
                {
                    throw new Exception("MGa error when processing 2nd ProcessTwoFactorLoginNoWindowAsync");
                }

                var tmpBl7 = m0Epu.ReadValueStringBase64("user_token");
                if (!string.IsNullOrEmpty(tmpBl7))
                {
                    TcT.zcX.SetLoginValuesUserToken(tmpBl7, "dqMKMvZ0b1L");
                }
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true,
                    true, nameof(AuthenticateNoWindowAsync), $@"{nameof(UnO)}.cs", 226);
                EES.yEU.Logout(false, "Logging Out With Exception: " + Melvorix.ExceptionHelper.Es9(e, false, true, true, 0));
            }
        }

        /// <summary>
        /// Windowed login flow with the same status and token handling as
        /// AuthenticateNoWindowBLOCKS, sending through SendRequestWithWindowBLOCKS with the title
        /// Authenticating. Two-factor codes come from the caller's methodEnterTwoFactorCode rather
        /// than a built-in prompt. The server's two_factor_authentication_message is not read on
        /// this path.
        /// </summary>
        internal void AuthenticateWithWindowBLOCKS(ValtaRel.ThemedForm owner, Func<string> methodEnterTwoFactorCode)
        {
            try
            {
                AddMachineParameters();

                var response = SendRequestWithWindowBLOCKS(owner, "Authenticating", BFAPIFunctionEnum.Authenticate,
                    null, null);
                // As in the other flows, only ErrorLoginFailedServerError avoids Logout. The
                // failed response is not copied into Tnq here, although the windowed send sets Tnq
                // itself on its error and cancel paths.
                if (response.PcI != BFAPIResponseStatusEnum.OK)
                {
                    if (response.PcI != BFAPIResponseStatusEnum.ErrorLoginFailedServerError)
                    {
                        EES.yEU.Logout(false, "Logout from response " + response.PcI.ToString());
                    }

                    return;
                }

                var node = response.Vnz("authentication");
                if (node == null)
                {
                    throw new Exception("Authentication response is missing");
                }

                if (node.ReadValueBool("two_factor_authentication_required", false))
                {
                    // With CancellationToken.None, the loop's cancellation checks never fire on
                    // this path.
                    Tnq = ProcessTwoFactorLoginWithWindowBLOCKS(owner, node.ReadValueGuid("two_factor_authentication_id"),
                        CancellationToken.None, methodEnterTwoFactorCode);
                }

                if (Tnq == null)
                {
                    throw new Exception("Authentication result is null");
                }

                if (Tnq.PcI != BFAPIResponseStatusEnum.OK)
                {
                    return;
                }

                node = Tnq.Vnz("authentication");
                if (node == null)
                {
                    throw new Exception("Authentication response is missing");
                }

                var userToken = node.ReadValueStringBase64("user_token");
                if (!string.IsNullOrEmpty(userToken))
                {
                    TcT.zcX.SetLoginValuesUserToken(userToken, @"AuthenticateWithWindowBLOCKS");
                }
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true,
                    true, nameof(AuthenticateWithWindowBLOCKS), $@"{nameof(UnO)}.cs", 274);
                EES.yEU.Logout(false, "Exception:" + Melvorix.ExceptionHelper.Es9(e, false, true, true, 0));
            }
        }

        #endregion Authentication & Other Login Features

        #region Generic Features

        //Generic features like delete-all-items and sync-items

        #region delete all items

        [BFOpCodes.BFIgnore]
        public async Task<bool> DeleteAllItemsNoWindowAsync(BFAPIItemTypeIDEnum itemTypeID)
        {
            // Asks the server to delete every item of one type and returns true only for an OK
            // status. Failures, exceptions included, return false, so false alone does not show
            // whether the server was reached. If One is null, itemTypeId is not written.
            try
            {
                One?.YnDd("itemTypeId", (int)itemTypeID);
                var r5B = await SendRequestNoWindowAsync(BFAPIFunctionEnum.DeleteAllItems, null);
                if (r5B == null)
                {
                    throw new Exception(
                        "Error deleting all items");
                }

                return r5B.PcI == BFAPIResponseStatusEnum.OK;
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true,
                    true, nameof(DeleteAllItemsNoWindowAsync), $@"{nameof(UnO)}.cs", 294);
                return false;
            }
        }

        /// <summary>
        /// Same request as DeleteAllItemsNoWindowAsync but through the windowed send, which also
        /// shows any error dialog; the result is true only for OK.
        /// </summary>
        [BFOpCodes.BFIgnore]
        public bool DeleteAllItemsWithWindowBLOCKS(ValtaRel.ThemedForm owner, string title, BFAPIItemTypeIDEnum itemTypeID)
        {
            bool success;

            try
            {
                One?.YnDd("itemTypeId", (int)itemTypeID);

                var m0Bl = SendRequestWithWindowBLOCKS(owner, title, BFAPIFunctionEnum.DeleteAllItems, null, null);
                if (m0Bl == null)
                {
                    throw new Exception("Error deleting all items");
                }

                success = m0Bl.PcI == BFAPIResponseStatusEnum.OK;
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true,
                    true, nameof(DeleteAllItemsWithWindowBLOCKS), $@"{nameof(UnO)}.cs", 313);
                success = false;
            }

            return success;
        }

        #endregion delete all items

        #region get item

        /// <summary>
        /// Fetches a single item by id through GetItems and builds the first node of the items
        /// array. An empty id, a failed call or a reply with no items all give null: with no items
        /// FirstOrDefault yields null, BuildApiItem throws, and the catch converts that. Unlike
        /// GetItemsNoWindowAsync, this method does not check IsUserLoaded before building.
        /// </summary>
        [BFOpCodes.BFIgnore]
        public async Task<BFAPIItem> GetItemNoWindowAsync(Guid itemId)
        {
            try
            {
                if (itemId == Guid.Empty)
                {
                    throw new Exception("itemId is required");
                }

                One?.nnDc("itemId", itemId);

                var m0BK = await SendRequestNoWindowAsync(BFAPIFunctionEnum.GetItems, null);
                if (m0BK == null)
                {
                    throw new Exception("Error getting getting API item");
                }

                // A missing items node is replaced by an empty array, so FirstOrDefault never runs
                // on null; mcd, the reply's user, is attached to the built item.
                return BuildApiItem((m0BK.Vnz("items")?.Children ?? new BFJsonNode[0]).FirstOrDefault(), m0BK.mcd);
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true,
                    true, nameof(GetItemNoWindowAsync), $@"{nameof(UnO)}.cs", 335);
                return null;
            }
        }

        /// <summary>
        /// Returns every item of one type. A null result means failure, which includes a reply
        /// whose user is not loaded (turned into ErrorLoginFailedBadCredentials and caught). An
        /// empty list means the reply held no items.
        /// </summary>
        [BFOpCodes.BFIgnore]
        public async Task<List<BFAPIItem>> GetItemsNoWindowAsync(BFAPIItemTypeIDEnum typeID)
        {
            try
            {
                One?.YnDd("itemTypeId", (int)typeID);

                var m0BK = await SendRequestNoWindowAsync(BFAPIFunctionEnum.GetItems, null);
                if (m0BK == null)
                {
                    throw new Exception("Error getting getting API item");
                }

                // A reply without a loaded user is rejected before any item is built; each built
                // item would otherwise be given that user.
                if (!m0BK.mcd.IsUserLoaded)
                {
                    throw new wn4.AnL(BFAPIResponseStatusEnum.ErrorLoginFailedBadCredentials, "", "", false);
                }

                var newGa = new List<BFAPIItem>();
                // Items are built in reply order. A single node that BuildApiItem rejects throws
                // and replaces the whole result with null.
                foreach (var newJsonNode in m0BK.Vnz("items")?.Children ?? new BFJsonNode[0])
                {
                    newGa.Add(BuildApiItem(newJsonNode, m0BK.mcd));
                }

                return newGa;
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true,
                    true, nameof(GetItemsNoWindowAsync), $@"{nameof(UnO)}.cs", 362);
                return null;
            }
        }

        #endregion get item

        #region sync items

        /// <summary>
        /// Two-pass sync. The first request lists every local item's id, type, deleted flag,
        /// modified time and machine id without data, with returnAllItems true, and the server
        /// answers with needDataIDs. If any ids come back, a second request from a fresh UnO
        /// repeats the list and adds dataBytes and dataVersion only for those ids. The items of the
        /// final reply are returned, and any exception gives null. For example, syncing A, B and C
        /// when the server needs only B sends three records twice, with data attached only to B the
        /// second time.
        /// </summary>
        [BFOpCodes.BFIgnore]
        internal List<BFAPIItem> SyncItemsNoWindowBLOCKS(List<BFAPIItem> items,
            BFAPIItemTypeIDEnum returnAllItemsTypeID)
        {
            try
            {
                if (@int == null)
                {
                    throw new Exception("Haxel data is null");
                }

                WriteSyncItems(items, returnAllItemsTypeID, new HashSet<Guid>());

                var mGe = SendRequestNoWindowBLOCKS(BFAPIFunctionEnum.SyncItems, null);
                if (mGe == null)
                {
                    throw new Exception("Response is null when syncing items");
                }

                var arGa = new HashSet<Guid>();
                // Empty guids in needDataIDs are skipped, and the HashSet drops duplicates, so an
                // id listed twice still has its data sent once.
                foreach (var newJsonNode in mGe.Vnz("needDataIDs")?.Children ?? new BFJsonNode[0])
                {
                    if (newJsonNode.ValueAsGuid != Guid.Empty)
                    {
                        arGa.Add(newJsonNode.ValueAsGuid);
                    }
                }

                // The user check before the second pass runs only when that pass is needed; when
                // needDataIDs is empty, the first reply is the final one and is checked below.
                if (arGa.Count > 0)
                {
                    if (!mGe.mcd.IsUserLoaded)
                    {
                        throw new wn4.AnL(BFAPIResponseStatusEnum.ErrorLoginFailedBadCredentials, "", "", false);
                    }

                    // WriteSyncItems has already written the first list into this instance's One,
                    // so the second list goes into a new instance. Passing arGa makes
                    // returnAllItems false for this request.
                    UnO newUnsignedObject = new UnO(@int, Vnw, appId);
                    newUnsignedObject.WriteSyncItems(items, returnAllItemsTypeID, arGa);
                    mGe = newUnsignedObject.SendRequestNoWindowBLOCKS(BFAPIFunctionEnum.SyncItems, null);
                }

                // Applies to whichever reply is final. A reply without a loaded user becomes
                // ErrorLoginFailedBadCredentials, which is caught and turned into null.
                if (!mGe.mcd.IsUserLoaded)
                {
                    throw new wn4.AnL(BFAPIResponseStatusEnum.ErrorLoginFailedBadCredentials, "", "", false);
                }

                var newGa1 = new List<BFAPIItem>();
                foreach (var newJsonNode1 in mGe.Vnz("items")?.Children ?? new BFJsonNode[0])
                {
                    newGa1.Add(BuildApiItem(newJsonNode1, mGe.mcd));
                }

                return newGa1;
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true,
                    true, nameof(SyncItemsNoWindowBLOCKS), $@"{nameof(UnO)}.cs", 409);
            }
            return null;
        }

        /// <summary>
        /// Windowed version of the two-pass sync: both requests go through
        /// SendRequestWithWindowBLOCKS with the same title and methodEnterLicenseKey, so up to two
        /// download windows appear. Id collection, the user checks and the null-on-error result
        /// match SyncItemsNoWindowBLOCKS.
        /// </summary>
        [BFOpCodes.BFIgnore]
        internal List<BFAPIItem> SyncItemsWithWindowBLOCKS(ValtaRel.ThemedForm owner, string title,
            UTv.xTF.KEiY methodEnterLicenseKey, List<BFAPIItem> items,
            BFAPIItemTypeIDEnum returnAllItemsTypeID)
        {
            try
            {
                if (@int == null)
                {
                    throw new Exception("Haxel data is null");
                }

                WriteSyncItems(items, returnAllItemsTypeID, new HashSet<Guid>());

                var mGe = SendRequestWithWindowBLOCKS(owner, title, BFAPIFunctionEnum.SyncItems,
                    methodEnterLicenseKey, null);
                if (mGe == null)
                {
                    throw new Exception("Response is null when syncing items");
                }

                var arGa = new HashSet<Guid>();
                foreach (var newJsonNode in mGe.Vnz("needDataIDs")?.Children ?? new BFJsonNode[0])
                {
                    if (newJsonNode.ValueAsGuid != Guid.Empty)
                    {
                        arGa.Add(newJsonNode.ValueAsGuid);
                    }
                }

                if (arGa.Count > 0)
                {
                    if (!mGe.mcd.IsUserLoaded)
                    {
                        throw new wn4.AnL(BFAPIResponseStatusEnum.ErrorLoginFailedBadCredentials, "", "", false);
                    }

                    UnO newUnsignedObject = new UnO(@int, Vnw, appId);
                    newUnsignedObject.WriteSyncItems(items, returnAllItemsTypeID, arGa);
                    mGe = newUnsignedObject.SendRequestWithWindowBLOCKS(owner, title, BFAPIFunctionEnum.SyncItems,
                        methodEnterLicenseKey, null);
                }

                if (!mGe.mcd.IsUserLoaded)
                {
                    throw new wn4.AnL(BFAPIResponseStatusEnum.ErrorLoginFailedBadCredentials, "", "", false);
                }

                var newGa1 = new List<BFAPIItem>();
                foreach (var newJsonNode1 in mGe.Vnz("items")?.Children ?? new BFJsonNode[0])
                {
                    newGa1.Add(BuildApiItem(newJsonNode1, mGe.mcd));
                }

                return newGa1;
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true,
                    true, nameof(SyncItemsWithWindowBLOCKS), $@"{nameof(UnO)}.cs", 456);
            }

            return null;
        }

        /// <summary>
        /// Writes the sync request body into One: machine, app and version fields, the requested
        /// return type, the item count, the returnAllItems flag and an items array with one object
        /// per item. needDataIDs decides both the flag, which is true only when the set is empty,
        /// and which items carry their data bytes. One is used without a null check, so it must be
        /// set before this is called. A null list writes itemsCount 0 and an empty items array.
        /// </summary>
        private void WriteSyncItems(List<BFAPIItem> items, BFAPIItemTypeIDEnum returnAllItemsTypeID,
            HashSet<Guid> needDataIDs)
        {
            try
            {
                if (items != null)
                {
                    dITI.wITl.VITc("Syncing " + o5T.t5X.e52(items.Count, null), null,
                        BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true,
                        nameof(WriteSyncItems), $@"{nameof(UnO)}.cs", 466);
                }

                One.SnDj("machineName", MUK.DUB.GetMachineName());
                One.YnDd("appId", (int)appId);
                One.Enuz("versionCurrent", MUK.DUB.GetVersionCurrentString(BFVersionFormatEnum.Raw));
                One.YnDd("returnTypeId", (int)returnAllItemsTypeID);
                One.YnDd("itemsCount", items?.Count ?? 0);
                // An empty set marks the first pass. The server is asked to return all items, and
                // no item below gets dataBytes, because Contains is always false.
                One.EnDY("returnAllItems", needDataIDs.Count == 0);

                // The using blocks pair each Start call with its Dispose, even when an item throws
                // partway through.
                using (One.StartPropertyArrayNeedDispose("items"))
                {
                    if (items != null)
                    {
                        foreach (var item in items)
                        {
                            using (One.StartObjectNeedDispose())
                            {
                                One.nnDc("itemId", item.ItemID);
                                One.YnDd("itemTypeId", (int)item.ItemTypeID);
                                One.EnDY("isDeleted", item.APIIsDeleted);
                                One.onDT("lastModifiedUTCTicks", item.APILastModifiedUTC.Ticks);
                                One.enDl("machineId", item.APIMachineID);
                                // BuildDataStringForAPI runs for every item, even one whose data
                                // is not sent, because the size check below needs DataBytes. As a
                                // result, an oversized item also fails the metadata-only first
                                // pass.
                                var newByteArray = item.BuildDataStringForAPI();
                                // Any item larger than the limit from AIf0 aborts writing the
                                // whole list. A limit of zero or less means there is no limit. The
                                // exception is logged below and passed on to the caller, so no
                                // request goes out with a partial list.
                                if (@int != null && @int.AIf0() > 0 &&
                                    newByteArray.DataBytes.Length > @int.AIf0())
                                {
                                    throw new wn4.AnL(BFAPIResponseStatusEnum.ErrorItemSizeTooLarge, "", "", false);
                                }

                                // Only ids the server asked for carry data; every other item is
                                // sent as metadata only.
                                if (needDataIDs.Contains(item.ItemID))
                                {
                                    One.tnDn("dataBytes", newByteArray.DataBytes);
                                    One.YnDd("dataVersion", newByteArray.DataVersion);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged here and passed on, so the caller does not send a partial
                // list.
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true,
                    true, nameof(WriteSyncItems), $@"{nameof(UnO)}.cs", 506);
                throw;
            }
        }

        #endregion sync items

        #region get function

        /// <summary>
        /// Fetches one function by id through the windowed send. An empty id, a missing function
        /// node in the reply (BuildFunction throws on null) or any other exception gives null.
        /// </summary>
        [BFOpCodes.BFIgnore]
        public gEh.TEJ GetFunctionWithWindowBLOCKS(ValtaRel.ThemedForm owner, string title, Guid functionID,
            UTv.xTF.KEiY methodEnterLicenseKey)
        {
            gEh.TEJ function;
            try
            {
                if (functionID == Guid.Empty)
                {
                    throw new Exception("Function ID is required to get a specific function.");
                }

                One?.nnDc("functionID", functionID);

                var m0Bl = SendRequestWithWindowBLOCKS(owner, title, BFAPIFunctionEnum.GetFunction, methodEnterLicenseKey,
                    null);
                if (m0Bl != null)
                {
                    function = BuildFunction(m0Bl.Vnz("function"));
                }
                else
                {
                    throw new Exception("Calling method is invalid, call data is null");
                }
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true,
                    true, nameof(GetFunctionWithWindowBLOCKS), $@"{nameof(UnO)}.cs", 530);
                function = null;
            }

            return function;
        }

        /// <summary>
        /// Async version of the single-function fetch. An empty id, a missing function node or any
        /// exception is logged and gives null.
        /// </summary>
        [BFOpCodes.BFIgnore]
        public async Task<gEh.TEJ> GetFunctionNoWindowAsync(Guid functionID)
        {
            try
            {
                if (functionID == Guid.Empty)
                {
                    throw new Exception("Function ID is required to get a specific function.");
                }

                One?.nnDc("functionID", functionID);

                var m0Bl = await SendRequestNoWindowAsync(BFAPIFunctionEnum.GetFunction, null);

                return BuildFunction(m0Bl.Vnz("function"));
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true,
                    true, nameof(GetFunctionNoWindowAsync), $@"{nameof(UnO)}.cs", 549);
                return null;
            }
        }

        #endregion get function

        #region get functions

        /// <summary>
        /// Lists the functions of one item type. Errors return an empty list rather than null, so a
        /// caller cannot tell a failure from a type with no functions. A missing functions node
        /// also yields an empty list.
        /// </summary>
        [BFOpCodes.BFIgnore]
        public List<gEh.TEJ> GetFunctionsWithWindowBLOCKS(ValtaRel.ThemedForm owner, string title,
            BFAPIItemTypeIDEnum itemTypeID, UTv.xTF.KEiY methodEnterLicenseKey)
        {
            try
            {
                One?.YnDd("itemTypeId", (int)itemTypeID);

                var m0Bl = SendRequestWithWindowBLOCKS(owner, title, BFAPIFunctionEnum.GetFunctions,
                    methodEnterLicenseKey, null);
                if (m0Bl == null)
                {
                    throw new Exception("Response is null when getting functions.");
                }

                var newGa = new List<gEh.TEJ>();
                foreach (var newJsonNode in m0Bl.Vnz("functions")?.Children ?? new BFJsonNode[0])
                {
                    newGa.Add(BuildFunction(newJsonNode));
                }

                return newGa;
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true,
                    true, nameof(GetFunctionsWithWindowBLOCKS), $@"{nameof(UnO)}.cs", 576);
                return new List<gEh.TEJ>();
            }
        }

        /// <summary>
        /// Async twin of GetFunctionsWithWindowBLOCKS with the same empty-list-on-error rule.
        /// </summary>
        [BFOpCodes.BFIgnore]
        public async Task<List<gEh.TEJ>> GetFunctionsNoWindowAsync(BFAPIItemTypeIDEnum itemTypeID)
        {
            try
            {
                One?.YnDd("itemTypeId", (int)itemTypeID);

                var m0Bl = await SendRequestNoWindowAsync(BFAPIFunctionEnum.GetFunctions, null);
                if (m0Bl == null)
                {
                    throw new Exception("Response is null when downloading functions");
                }

                var newGa = new List<gEh.TEJ>();
                foreach (var newJsonNode in m0Bl.Vnz("functions")?.Children ?? new BFJsonNode[0])
                {
                    newGa.Add(BuildFunction(newJsonNode));
                }

                return newGa;
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true,
                    true, nameof(GetFunctionsNoWindowAsync), $@"{nameof(UnO)}.cs", 599);
                return new List<gEh.TEJ>();
            }
        }

        #endregion get functions

        #region special features

        [BFOpCodes.BFIgnore]
        internal List<anI.qnl> GetLicensesWithWindowBLOCKS(ValtaRel.ThemedForm owner, string title)
        {
            try
            {
                if (@int != null && @int.WIfK() && @int.QIf5())
                {
                    One?.nnDc("execVerUDID", @int.wIf7());
                }

                var m0Bl = SendRequestWithWindowBLOCKS(owner, title, BFAPIFunctionEnum.GetLicenses, null, null);
                if (m0Bl == null)
                {
                    throw new Exception("Response is null when downloading licenses information");
                }

                if (m0Bl.PcI != BFAPIResponseStatusEnum.OK)
                {
                    throw new Exception("Bad code in response");
                }

                var newGa = new List<anI.qnl>();
                foreach (var newJsonNode in m0Bl.Vnz("licenses")?.Children ?? new BFJsonNode[0])
                {
                    newGa.Add(new anI.qnl(newJsonNode.ReadValueStringBase64("licenseKey"),
                        newJsonNode.ReadValueDateTimeFromLong("dateExpiryUTCTicks"),
                        G9H.L9r.R94(newJsonNode.ReadValueInt("givenLicenseProID", 0))));
                }

                return newGa;
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true,
                    true, nameof(GetLicensesWithWindowBLOCKS), $@"{nameof(UnO)}.cs", 634);
                return new List<anI.qnl>();
            }
        }

        /// <summary>
        /// Asks the server whether a service needs user action. It returns true when no action is
        /// required and also after any exception, such as a blank service name, a bad status or a
        /// missing service_check node. It returns false after showing a message: a blocking error
        /// when no link_url is given, or a question whose yes answer opens link_url. For example,
        /// action_required false returns true at once, while action_required true with popup text
        /// and a link shows the question and returns false whatever the answer.
        /// </summary>
        [BFOpCodes.BFIgnore]
        public bool ServiceCheckWithWindowBLOCKS(ValtaRel.ThemedForm owner, string title, string service)
        {
            try
            {
                // The value passes through G9H.L9r.ToString before Trim, so whitespace-only input
                // such as "   " ends up empty and throws below.
                service = G9H.L9r.ToString(service).Trim();
                if (service.Length == 0)
                {
                    throw new Exception("Service is required to perform service check.");
                }

                One?.enDl("service", service);

                var m0Bl = SendRequestWithWindowBLOCKS(owner, title, BFAPIFunctionEnum.ServiceCheck, null, null);
                if (m0Bl == null)
                {
                    throw new Exception("Response is null when performing service check.");
                }

                if (m0Bl.PcI != BFAPIResponseStatusEnum.OK)
                {
                    throw new Exception("Bad code in response");
                }

                var newJsonObject1 = m0Bl.Vnz("service_check");
                if (newJsonObject1 == null)
                {
                    throw new Exception("Service check result is missing.");
                }

                if (!newJsonObject1.ReadValueBool("action_required", false))
                {
                    return true;
                }

                // An action without popup text cannot be shown, so it is treated as an error,
                // which the catch turns into a true result.
                var str2 = newJsonObject1.ReadValueStringBase64("message_popup");
                if (str2.Length == 0)
                {
                    throw new Exception("Error with message when processing service check.");
                }

                // @int is needed only from here on, for the dialogs and for opening the link; a
                // null here also ends in the catch and a true result.
                if (@int == null)
                {
                    throw new Exception("User data is null when processing service check.");
                }

                var linkUrl = newJsonObject1.ReadValueStringBase64("link_url");
                if (linkUrl.Length == 0)
                {
                    PISU.TIS2.ShowError(@int, owner, BFMessageBlockModeEnum.Block, str2, "", LinkTagID.NULL,
                        BFMessageFocusModeEnum.DoNothing, null, true, false, default(Guid?), true);
                    return false;
                }

                // The link is opened only on a positive answer, with SleepAfterOpeningUrl; the
                // method returns false either way.
                if (xISJ.MIS7.Show(@int, owner, LinkTagID.NULL, str2, BFMessageFocusModeEnum.DoNothing,
                        default(Guid?), BFMessageModeEnum.Question))
                {
                    uIt5.WIth.SafeOpenUrlString(@int, linkUrl, BFWebOpenUrlSleepModeEnum.SleepAfterOpeningUrl);
                }

                return false;
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true,
                    true, nameof(ServiceCheckWithWindowBLOCKS), $@"{nameof(UnO)}.cs", 684);
            }

            return true;
        }

        #endregion special features

        #region Methods to Build API Item

        /// <summary>
        /// Builds an lEz.uEb from one item node and attaches the given user. Integer fields default
        /// to 0 and are converted by the G9H.L9r helpers U9L, S9t and X9u. lastModifiedUTCTicks is
        /// read as a long tick count and machineName as base64. A null node throws, which is how
        /// GetItemNoWindowAsync turns an empty reply into null.
        /// </summary>
        [BFOpCodes.BFIgnore]
        private BFAPIItem BuildApiItem(BFJsonNode node, BFAPIUser user)
        {
            if (node == null)
            {
                throw new Exception("Node is null");
            }

            var item = new lEz.uEb(@int, node.ReadValueGuid("itemId"),
                G9H.L9r.U9L(node.ReadValueInt("itemTypeId", 0)),
                G9H.L9r.S9t(node.ReadValueInt("versionId", 0)),
                G9H.L9r.X9u(node.ReadValueInt("profileId", 0)),
                node.ReadValueBool("isDeleted", false), node.ReadValueDateTimeFromLong("lastModifiedUTCTicks"),
                node.ReadValueStringBase64("machineName"), user)
            {
                // appVersion is read as a plain string rather than base64 and is parsed by tRj.
                AppVersion = G9H.L9r.tRj(node.ReadValueString("appVersion", "", true))
            };
            // dataBytes and dataVersion are attached as a BFAPIData after construction; these are
            // the same field names WriteSyncItems sends.
            item.SetApiData(new BFAPIData(node.ReadValueByteArray("dataBytes"), node.ReadValueInt("dataVersion", 0)));
            return item;
        }

        /// <summary>
        /// Builds a gEh.TEJ from one function node. Name, url, icon, registration username and
        /// machine name are read as base64 strings, times as long tick values, and integer ids with
        /// a default of 0; this instance's Vnw is passed in as well. A null node throws, so a reply
        /// without a function node becomes an error in the callers.
        /// </summary>
        [BFOpCodes.BFIgnore]
        private gEh.TEJ BuildFunction(BFJsonNode node)
        {
            if (node == null)
            {
                throw new Exception("Node is null");
            }

            // product is a comma-separated base64 string, split by qMW.QM4.SplitOrdinalIgnoreCase
            // before being passed on; minimumSecondsInterval defaults to 0 when absent.
            return new gEh.TEJ(node.ReadValueGuid("functionId"), true, node.ReadValueStringBase64("functionName"),
                node.ReadValueStringBase64("url"), Vnw,
                G9H.L9r.X9u(node.ReadValueInt("invokeMethodId", 0)),
                node.ReadValueStringBase64("iconImageURL"), node.ReadValueStringBase64("regUsername"),
                node.ReadValueDateTimeFromLong("regLastActiveUTC"),
                node.ReadValueDateTimeFromLong("lastActiveUTCTicks"), node.ReadValueStringBase64("machineName"),
                qMW.QM4.SplitOrdinalIgnoreCase(node.ReadValueStringBase64("product"), ",", true, false, 0,
                    (UTv.xTF.KEi9)null),
                G9H.L9r.M9Q(node.ReadValueInt("licenseProID", 0)),
                node.ReadValueStringBase64("minimumVersion"),
                node.ReadValueInt("minimumSecondsInterval", 0));
        }

        #endregion Methods to Build API Item

        #endregion Generic Features
    }
}
