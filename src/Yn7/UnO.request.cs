using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ElvoRio;
using BFClientTools.BFPublicEnums;

namespace Yn7
{
    public partial class UnO
    {
        internal readonly BFProductID Vnw;
        private readonly BFAPIAppIDEnum appId;
        public readonly vI6c.BI6n One;
        public readonly iI6N.iI6R Wna;
        internal ServerApi.ApiResponse Tnq;
        private bool machineParametersWritten;
        internal readonly zIfU.BFData @int;
        private bool usedCache;
        private readonly bool skipProLicenseCheck;

        private static readonly int MaxTwoFactorAttempts = 3;

        private static readonly int MinTwoFactorCodeLength = 4;

        public UnO(zIfU.BFData data, BFProductID productId, BFAPIAppIDEnum applicationId)
        {
            @int = data;
            Vnw = productId;
            appId = applicationId;
            skipProLicenseCheck = @int.QIBz();
            // The writer is opened here, so every feature method appends its fields after the
            // license and credential blocks. Wna receives the finished JSON when One is disposed.
            One = new vI6c.BI6n(out Wna, BFJSONWriterFormattingEnum.Minified, true);

            using (One.StartPropertyNeedDispose("license"))
            {
                // The license key field is sent only when a pro-license level is set. Trial users
                // also send when their trial was used, as UTC ticks.
                if (@int.jIOJ != default(BFLicenseProEnum))
                {
                    One.Enuz("licenseKeyIsScan", MUK.DUB.kUy(@int.LicenseKey, false));
                }

                if (@int.jIOJ == BFLicenseProEnum.ProTrial)
                {
                    One.onDT("licenseKeyIsProTrialUsedUTC", @int.IIO7.Ticks);
                }
            }

            // Credential ids are sent only when SIBd has started. If an id comes back null,
            // Guid.Empty is sent in its place.
            if (@int.SIBd?.IsStarted == true)
            {
                using (One.StartPropertyNeedDispose("userCredentials"))
                {
                    One.nnDc("userId", @int.SIBd?.GetDataId() ?? Guid.Empty);
                    One.nnDc("machineId", @int.SIBd?.GetUniqueId() ?? Guid.Empty);
                }
            }

            // Machine parameters are added only when authenticated data is already saved.
            // Authentication flows call AddMachineParameters explicitly, and the written flag
            // stops a duplicate.
            if (!TcT.zcX.HasValidAuthenticatedDataSaved)
            {
                return;
            }

            AddMachineParameters();
        }

        private void AddMachineParameters()
        {
            onm(TcT.zcX.Kcg(), TcT.zcX.Wcv(), TcT.zcX.XcH());
        }

        [BFOpCodes.BFIgnore]
        public ServerApi.ApiResponse SendRequestNoWindowBLOCKS(BFAPIFunctionEnum function, GarneNix.Misc.CacheParameters cacheParameters)
        {
            try
            {
                if (function == BFAPIFunctionEnum.NULL)
                {
                    throw new Exception("Function is not set.");
                }

                // Pro-only functions are refused locally with ErrorNeedProLicense and never reach
                // the server, unless the user data says to skip the check.
                if (!skipProLicenseCheck && EES.yEU.mEv(function))
                {
                    return new ServerApi.ApiResponse(BFAPIResponseStatusEnum.ErrorNeedProLicense);
                }

                BFJsonNode json;
                string message;
                using (var request = new FI8f.KI8N(Vnw, zn3(function), null, null, true, true,
                           BFWebClientCertificateModeEnum.Secure, ""))
                {
                    var bytes = BuildRequestBytes(function, request.Headers, cacheParameters,
                        MUK.DUB.GetVersionCurrentString(BFVersionFormatEnum.Raw), out json,
                        out var compressionMode);
                    // A non-null json means the response came from cache. There is no network call
                    // and the message stays empty.
                    if (json != null)
                    {
                        dITI.wITl.VITc("Sending request from cache", null, BFLogModeEnum.InfoUnlessExceptionThenFail,
                            BFLogLevelEnum.L1_Important, true, true, nameof(SendRequestNoWindowBLOCKS),
                            $@"{nameof(UnO)}.cs", 246);
                        message = "";
                    }
                    else
                    {
                        if (bytes == null)
                        {
                            throw new Exception(
                                "Both Bytes and Json are null in SendAPIRequest() - this indicates that the query was stopped by the online-only check.  Normally, this is handled in APIBroker, but in this instance it wasn't.");
                        }

                        dITI.wITl.VITc("Sending request final : " + compressionMode + ", UTF8 of Json = " +
                                       o5T.t5X.e52(bytes.Length, null), null,
                            BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true,
                            nameof(SendRequestNoWindowBLOCKS), $@"{nameof(UnO)}.cs", 236);

                        var result = request.WI88(zn3(function), bytes);
                        if (result == null)
                        {
                            throw new Exception("No result bytes were received from the server.");
                        }

                        dITI.wITl.VITc("Received raw result bytes from the server: " + o5T.t5X.e52(result.Length, null),
                            null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true,
                            nameof(SendRequestNoWindowBLOCKS), $@"{nameof(UnO)}.cs", 241);

                        json = PacketCompression.Decompress(result, PacketCompression.GetCompressionMode(request.ResponseHeaders), out message);
                    }
                }

                return ProcessResponse(function, cacheParameters, json, message);
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true,
                    true, nameof(SendRequestNoWindowBLOCKS), $@"{nameof(UnO)}.cs", 255);
                // Failures are turned into a response object rather than thrown, so callers always
                // get a non-null result.
                return new ServerApi.ApiResponse(e);
            }
        }

        public string zn3(BFAPIFunctionEnum function)
        {
            // The enum name becomes the endpoint name. A CS, WF or CC prefix ties the function to
            // one product, and any other product throws.
            var p = function.ToString();

            if (qMW.QM4.StartsWithOrdinalIgnoreCase(p, "CS"))
            {
                if (Vnw != BFProductID.CloudShow && Vnw != BFProductID.CloudShowManager)
                {
                    throw new Exception("You cannot make a " + Vnw.ToString() + " request of function  " +
                                        function.ToString());
                }
            }

            if (qMW.QM4.StartsWithOrdinalIgnoreCase(p, "WF"))
            {
                if (Vnw != BFProductID.WallpaperFusion)
                {
                    throw new Exception("You cannot make a WallpaperFusion request from product "
                                        + Vnw.ToString() + " - the function is " + function.ToString());
                }
            }

            if (qMW.QM4.StartsWithOrdinalIgnoreCase(p, "CC"))
            {
                if (Vnw != BFProductID.CheckCentral)
                {
                    throw new Exception("You cannot make a CheckCentral request from product "
                                        + Vnw.ToString() + " - the function is " + function.ToString());
                }
            }

            // Every occurrence of each tag is removed, not just a leading prefix. The result is
            // appended as <product path>/<name>.php.
            p = qMW.QM4.OMi(p, "CC", @"", false);
            p = qMW.QM4.OMi(p, "WF", @"", false);
            p = qMW.QM4.OMi(p, "CS", @"", false);

            // For example, CCGetStatus called from CheckCentral becomes "<path>/GetStatus.php",
            // where the path comes from vc2 for that product.
            var name = TcT.zcX.vc2(Vnw) + @"/" + p + @".php";

            return name;
        }

        [BFOpCodes.BFIgnore]
        private byte[] BuildRequestBytes(BFAPIFunctionEnum function, NameValueCollection headers,
            GarneNix.Misc.CacheParameters cacheParameters, string clientVersionStringRaw, out BFJsonNode cachedJson,
            out BFAPICompressionModesEnum compressionMode)
        {
            if (function == BFAPIFunctionEnum.NULL)
            {
                throw new Exception("Function is not set.");
            }

            // Disposing the writer closes the JSON document so Wna holds the finished request. It
            // must come before the cache key is taken from Wna and before the body is encoded, or
            // both would see a partial document. After this call, writes to One are not part of
            // the request.
            One.Dispose();
            // Reset on every build so ProcessResponse does not skip saving a fresh server response
            // just because an earlier call on this object was answered from cache.
            usedCache = false;

            if (@int != null && cacheParameters != null && TcT.zcX.qcU(function, cacheParameters))
            {
                // The cache key includes the full serialized request, so two calls that differ
                // only in their JSON fields are cached separately.
                cacheParameters.ExtraKey = Wna.pI6B();

                string value = GarneNix.Shared.CacheHelper.ReadCacheItemWithExpiry(@int, cacheParameters);
                if (!string.IsNullOrEmpty(value))
                {
                    cachedJson = GarneNix.BattleFrontierUtil4.JsonUtil.Parse(value);
                    // An empty or unparsable cached entry counts as a miss and falls through to a
                    // live request, rather than being returned as a response with no content.
                    if (cachedJson != null && cachedJson.Count > 0)
                    {
                        usedCache = true;
                        compressionMode = BFAPICompressionModesEnum.None;
                        // A null return together with a non-null cachedJson tells callers the
                        // answer came from cache. A null return with a null cachedJson means the
                        // body could not be built, and the callers throw on that case.
                        return null;
                    }
                }
            }

            // cachedJson has to be assigned on every path that reaches the encoder, since it is an
            // out parameter.
            cachedJson = null;
            var bytes = PacketCompression.Compress(Wna, out compressionMode, out _, out _);
            // Headers are added only on the network path, because they carry the compression mode
            // the encoder has just chosen.
            AddRequestHeaders(headers, compressionMode, clientVersionStringRaw);
            return bytes;
        }

        [BFOpCodes.BFIgnore]
        private ServerApi.ApiResponse ProcessResponse(BFAPIFunctionEnum function, GarneNix.Misc.CacheParameters cacheParameters, BFJsonNode json,
            string message)
        {
            // A response is only written back to the cache when it came from the network.
            // Re-saving a cached answer would keep refreshing its expiry.
            if (@int != null && cacheParameters != null && !usedCache)
            {
                if (TcT.zcX.qcU(function, cacheParameters))
                {
                    // The cache key is worked out again from Wna here, so it matches the key used
                    // for the lookup in BuildRequestBytes for the same request.
                    cacheParameters.ExtraKey = Wna.pI6B();
                    GarneNix.Shared.CacheHelper.SaveCacheItem(@int, cacheParameters, json.ToString());
                }
            }

            // The latest response is kept in Tnq as well as returned. The authentication flows
            // read Tnq afterwards to decide the outcome.
            return Tnq = new ServerApi.ApiResponse(this, json, message);
        }

        private void AddRequestHeaders(NameValueCollection headers, BFAPICompressionModesEnum compressionMode,
            string clientVersionStringRaw)
        {
            var languageString = "";
            // The language header stays empty when no language object or value is available.
            // Otherwise it is sent in upper case.
            if (@int?.bIs1() != null)
            {
                if (@int.bIs1().aId0() != null)
                {
                    languageString = G9H.L9r.ToString(@int.bIs1().aId0()).ToUpperInvariant();
                }
            }

            Hny(headers, Vnw, appId, compressionMode,
                BFAPICompressionModesEnum.GZIP | BFAPICompressionModesEnum.ZIP, languageString, clientVersionStringRaw);
        }

        public static void Hny(NameValueCollection headers, BFProductID productId, BFAPIAppIDEnum applicationId,
            BFAPICompressionModesEnum compressionMode, BFAPICompressionModesEnum supportedCompressionModes,
            string languageString, string clientVersionStringRaw)
        {
            // Every request carries these headers. cmt is the mode actually used for this body,
            // and i4J is the set of modes the client can accept back. AddRequestHeaders always
            // passes GZIP|ZIP for i4J.
            headers["pid"] = uh3.dh5.Hhi(productId);
            headers["appid"] = o5T.t5X.e52((int)applicationId, null);
            headers["i5y"] = clientVersionStringRaw;
            // The timestamp is taken when the headers are built, not when the request is sent.
            headers["uts"] = G3e.r3p.c3a(DateTime.UtcNow.Ticks, null);
            headers["i1M"] = languageString;
            headers["cmt"] = o5T.t5X.e52((int)compressionMode, null);
            headers["i4J"] = o5T.t5X.e52((int)supportedCompressionModes, null);
            headers["ws"] = "1";
        }

        public void onm(string machineIsDirty, string machineStateBadReason, string logonArgs)
        {
            // Machine parameters are written at most once per request object. The constructor,
            // AddMachineParameters and the authentication flows can all reach this, and a second
            // write would repeat the property in the JSON.
            if (machineParametersWritten)
            {
                return;
            }

            using (One.StartPropertyNeedDispose("machineParameters"))
            {
                One.Enuz("ImACheckCentralMainFormClosingMachineIsDirtyYN", machineIsDirty);
                One.Enuz("ImACheckCentralMainFormClosingMachineStateBadReason", machineStateBadReason);
                One.Enuz("dskmgr_logon_args", logonArgs);
            }

            machineParametersWritten = true;
        }

        public override string ToString()
        {
            return @"ProductID_" + Vnw.ToString() + @"<xd7iKnzotxg>AppID" + appId.ToString();
        }
    }
}
