using System;
using System.Collections.Generic;

namespace gEh
{
    /// <summary>
    /// One function (a macro or script shared on the service) as the service lists it
    /// (Yn7.UnO.BuildFunction) and the online downloader VVj.IVI shows it: its id, name and
    /// address, who registered it and when it was last active, the products it is for and the
    /// edition and version it needs.
    /// </summary>
    public class TEJ
    {
        /// <summary>The function's id, asked for again to download it in full.</summary>
        public readonly Guid tEm;

        /// <summary>True when this entry came from the service (not made locally).</summary>
        public readonly bool IsFromServer;

        /// <summary>The function's name.</summary>
        public readonly string rE1;

        public readonly string Url;

        /// <summary>The product of the client that asked for it.</summary>
        public readonly BFProductID ProductID;

        /// <summary>How the function is invoked, as the service numbers it (0 when none is given).</summary>
        public readonly int cEo;

        public readonly string IconImageUrl;

        /// <summary>The name of the user who registered the function ("created by").</summary>
        public readonly string gEa;

        public readonly DateTime RegLastActiveUTC;

        /// <summary>When the function was last active (changed) on the service, UTC.</summary>
        public readonly DateTime tEt;

        public readonly string MachineName;

        /// <summary>The products the function is for.</summary>
        public readonly string[] Products;

        /// <summary>The edition a user needs to use the function.</summary>
        public readonly BFLicenseProEnum LicensePro;

        public readonly string MinimumVersion;

        public readonly int MinimumSecondsInterval;

        public TEJ(Guid functionId, bool isFromServer, string name, string url, BFProductID productId, int invokeMethodId,
            string iconImageUrl, string regUsername, DateTime regLastActiveUTC, DateTime lastActiveUTC, string machineName,
            string[] products, BFLicenseProEnum licensePro, string minimumVersion, int minimumSecondsInterval)
        {
            tEm = functionId;
            IsFromServer = isFromServer;
            rE1 = name ?? "";
            Url = url ?? "";
            ProductID = productId;
            cEo = invokeMethodId;
            IconImageUrl = iconImageUrl ?? "";
            gEa = regUsername ?? "";
            RegLastActiveUTC = regLastActiveUTC;
            tEt = lastActiveUTC;
            MachineName = machineName ?? "";
            Products = products ?? new string[0];
            LicensePro = licensePro;
            MinimumVersion = minimumVersion ?? "";
            MinimumSecondsInterval = minimumSecondsInterval;
        }
    }
}
