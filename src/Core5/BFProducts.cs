/*
 * Sorts BFProductID values into product groups and maps each id to names, URL paths, page files,
 * license support and install locations. GetProductIDs is the hub: it builds a sorted,
 * duplicate-free list from a set of group flags, and the list wrappers and most Is… predicates
 * call it and test membership. Two internal static override strings are shared state. When
 * non-empty, they replace the results of GetProductName and GetDisplayName for every id, and the
 * override reaches GetUrlPath and GetPageUrl in the branches that call GetProductName. Most
 * mapping methods use switches that throw for ids they do not list, so a new enum member must be
 * added to every switch that may see it. GetProductInstallFilename looks in an entry list first,
 * then in the registry, and logs and returns false on failure.
 */
using System;
using System.Collections.Generic;

using BFClientTools.BFPublicEnums;


namespace Core5
{

    public static class BFProducts
    {
        /// <summary>
        /// When non-empty, GetDisplayName returns this value, passed through qMW.QM4.OMi when
        /// keepCompanyName is false, for every id and ahead of all its other branches. Empty means
        /// no override. The checks read its Length, so setting it to null would make those calls
        /// throw NullReferenceException.
        /// </summary>
        internal static string DisplayNameOverride = "";

        /// <summary>
        /// When non-empty, GetProductName returns this for every id, NULL included. The value then
        /// also shapes GetDisplayName's last branch, GetUrlPath's iTunes branch and GetPageUrl's
        /// prefix when includePath is true. As with the display override, null would make the
        /// Length check throw.
        /// </summary>
        internal static string ProductNameOverride = "";

        internal static Boolean Flag = false;


        /// <summary>
        /// Obsolete with error set to false, so callers get a compiler warning, not an error. The
        /// list from PT1.ETm&lt;BFProductID&gt;.RTp() is returned as it comes: no group filtering
        /// and no CompareProductIDs sort, unlike every GetProductIDs result.
        /// </summary>
        [Obsolete("DO NOT USE THIS FOR ANY CUSTOMER-FACING PAGES! This includes obsolete, test, prototype and public products.", false)]
        public static List<BFProductID> GetAllProductIDs(
            )
        {
            return PT1.ETm<BFProductID>.RTp();
        }


        /// <summary>
        /// Public products, without retired products and the null value.
        /// </summary>
        public static List<BFProductID> GetPublicProductIDs()
        {
            // The five groups exclude RetiredApps, InternalApps and NullValue. GetProductIDs sorts
            // the result and removes duplicates.
            return GetProductIDs(
                BFProductListModeEnum.CSharpDesktopAppsFree |
                BFProductListModeEnum.CSharpDesktopAppsPaid |
                BFProductListModeEnum.CSharpConsoleFree |
                BFProductListModeEnum.NativeConsoleFree |
                BFProductListModeEnum.HostedWebApps
                );
        }


        public static List<BFProductID> GetPublicProductIDsWithNull()
        {
            // The same five groups as GetPublicProductIDs plus NullValue. BFProductID.NULL is
            // sorted in among the others by its name rather than put first.
            return GetProductIDs(
                BFProductListModeEnum.CSharpDesktopAppsFree |
                BFProductListModeEnum.CSharpDesktopAppsPaid |
                BFProductListModeEnum.CSharpConsoleFree |
                BFProductListModeEnum.NativeConsoleFree |
                BFProductListModeEnum.HostedWebApps |
                BFProductListModeEnum.NullValue);
        }


        public static List<BFProductID> GetAllListedProductIDs()
        {
            // Adds RetiredApps to the GetPublicProductIDsWithNull set. InternalApps is still left
            // out, so the DONOTUSE ids it lists never appear in this result.
            return GetProductIDs(
                BFProductListModeEnum.CSharpDesktopAppsFree |
                BFProductListModeEnum.CSharpDesktopAppsPaid |
                BFProductListModeEnum.CSharpConsoleFree |
                BFProductListModeEnum.NativeConsoleFree |
                BFProductListModeEnum.HostedWebApps |
                BFProductListModeEnum.RetiredApps |
                BFProductListModeEnum.NullValue);
        }


        /// <summary>
        /// Treats the argument as a set of flags and adds the fixed ids of each group whose bits
        /// are all present. For example, CSharpDesktopAppsFree | NullValue yields GarneNix,
        /// WindowInspector and NULL, sorted by name. A value with none of these bits yields an
        /// empty list, not null. A new list is built on every call, so callers may change the
        /// result freely.
        /// </summary>
        public static List<BFProductID> GetProductIDs(
            BFProductListModeEnum productListModeEnum
            )
        {
            List<BFProductID> list = new List<BFProductID>();

            // The (mode & flag) == flag test is done for each group on its own, so groups combine
            // freely. The order of these blocks does not affect the result, because the sort at
            // the end sets the final order.
            if ((productListModeEnum & BFProductListModeEnum.CSharpDesktopAppsFree) == BFProductListModeEnum.CSharpDesktopAppsFree)
            {
                AddUnique(list, BFProductID.GarneNix);
                AddUnique(list, BFProductID.WindowInspector);
            }

            if ((productListModeEnum & BFProductListModeEnum.CSharpDesktopAppsPaid) == BFProductListModeEnum.CSharpDesktopAppsPaid)
            {
                AddUnique(list, BFProductID.ClipboardFusion);
                AddUnique(list, BFProductID.CalroRel);
                AddUnique(list, BFProductID.FileSeek);
                AddUnique(list, BFProductID.LogFusion);
                AddUnique(list, BFProductID.TrayStatus);
                AddUnique(list, BFProductID.VoiceBot);
            }

            if ((productListModeEnum & BFProductListModeEnum.CSharpConsoleFree) == BFProductListModeEnum.CSharpConsoleFree)
            {
                AddUnique(list, BFProductID.ShellSend);
            }

            if ((productListModeEnum & BFProductListModeEnum.NativeConsoleFree) == BFProductListModeEnum.NativeConsoleFree)
            {
                AddUnique(list, BFProductID.NotepadReplacer);
            }

            if ((productListModeEnum & BFProductListModeEnum.HostedWebApps) == BFProductListModeEnum.HostedWebApps)
            {
                AddUnique(list, BFProductID.Base64Decoder);
                AddUnique(list, BFProductID.Base64Encoder);
                AddUnique(list, BFProductID.CheckCentral);
                AddUnique(list, BFProductID.CloudShow);
                AddUnique(list, BFProductID.CloudShowManager);
                AddUnique(list, BFProductID.JsonPrettyPrint);
                AddUnique(list, BFProductID.JsonToXml);
                AddUnique(list, BFProductID.WallpaperFusion);
                AddUnique(list, BFProductID.XmlPrettyPrint);
                AddUnique(list, BFProductID.XmlToJson);
                AddUnique(list, BFProductID.UrlDecode);
                AddUnique(list, BFProductID.UrlEncode);
                AddUnique(list, BFProductID.HtmlDecode);
                AddUnique(list, BFProductID.HtmlEncode);
            }

            if ((productListModeEnum & BFProductListModeEnum.RetiredApps) == BFProductListModeEnum.RetiredApps)
            {
                // The retired group is not a fixed list. It walks every value from
                // PT1.ETm<BFProductID>.RTp() and keeps those that IsLegacyProduct accepts, so its
                // members depend on the enum names and that prefix test.
                foreach (BFProductID pid in PT1.ETm<BFProductID>.RTp())
                {
                    if (IsLegacyProduct(pid))
                    {
                        AddUnique(list, pid);   
                    }
                }
            }

            // Reached only when a caller passes InternalApps itself, because none of the list
            // wrappers in this class include that flag.
            if ((productListModeEnum & BFProductListModeEnum.InternalApps) == BFProductListModeEnum.InternalApps)
            {
                AddUnique(list, BFProductID.DONOTUSE_LMAdmin_DONOTUSE);
                AddUnique(list, BFProductID.DONOTUSE_LMTest_DONOTUSE);
                AddUnique(list, BFProductID.DONOTUSE_BFConfuserEx_DONOTUSE);
                AddUnique(list, BFProductID.DONOTUSE_BFCustomerTest_DONOTUSE);
                AddUnique(list, BFProductID.DONOTUSE_BFImageCropper_DONOTUSE);
                AddUnique(list, BFProductID.DONOTUSE_BFResourceFinder_DONOTUSE);
                AddUnique(list, BFProductID.DONOTUSE_BFScreenZoom_DONOTUSE);
                AddUnique(list, BFProductID.DONOTUSE_BFSecure_DONOTUSE);
                AddUnique(list, BFProductID.DONOTUSE_BFSysInfo_DONOTUSE);
                AddUnique(list, BFProductID.DONOTUSE_BFToolsTest_DONOTUSE);
                AddUnique(list, BFProductID.DONOTUSE_BFToolsWinFormsTest_DONOTUSE);
                AddUnique(list, BFProductID.DONOTUSE_BFWindowZOrder_DONOTUSE);
            }

            if ((productListModeEnum & BFProductListModeEnum.NullValue) == BFProductListModeEnum.NullValue)
            {
                AddUnique(list, BFProductID.NULL);
            }

            // Sorting last makes the order independent of which groups were chosen or in what
            // order they were added. CompareProductIDs compares enum names, so renaming a member
            // can move it in every list.
            list.Sort(CompareProductIDs);
            return list;
        }


        /// <summary>
        /// The Contains check keeps each id once when groups overlap, for example if the retired
        /// walk yields an id a fixed group already added. Because the check is linear, the total
        /// cost grows with the square of the list length.
        /// </summary>
        private static void AddUnique(
            List<BFProductID> list,
            BFProductID productID)
        {
            if (list.Contains(productID))
            {
                return;
            }
            else
            {
                list.Add(productID);
            }
        }


        /// <summary>
        /// Compares the ToString names, passed to qMW.QM4.iMh, not the numeric enum values.
        /// Reordering or renumbering the enum leaves list order unchanged, but renaming a member
        /// changes it.
        /// </summary>
        public static int CompareProductIDs(
            BFProductID a,
            BFProductID b)
        {
            return qMW.QM4.iMh(a.ToString(), b.ToString());
        }


        /// <summary>
        /// Rebuilds and sorts the free desktop group on every call before the membership test. True
        /// only for GarneNix and WindowInspector.
        /// </summary>
        public static bool IsFreeDesktopApp(
            BFProductID productID)
        {
            return
                GetProductIDs(BFProductListModeEnum.CSharpDesktopAppsFree)
                .Contains(productID);
        }


        /// <summary>
        /// Same rebuild-then-test pattern. True for the six paid desktop ids: ClipboardFusion,
        /// CalroRel, FileSeek, LogFusion, TrayStatus and VoiceBot.
        /// </summary>
        public static bool IsPaidDesktopApp(
            BFProductID productID)
        {
            return
                GetProductIDs(BFProductListModeEnum.CSharpDesktopAppsPaid)
                .Contains(productID);
        }


        /// <summary>
        /// A fixed list, not a group lookup. It holds the six paid desktop ids plus
        /// DONOTUSE_BFToolsWinFormsTest_DONOTUSE, so this method and IsPaidDesktopApp disagree only
        /// for that one id.
        /// </summary>
        public static bool IsCommercialProduct(
            BFProductID productID)
        {
            return (
                productID == BFProductID.DONOTUSE_BFToolsWinFormsTest_DONOTUSE ||
                productID == BFProductID.ClipboardFusion ||
                productID == BFProductID.CalroRel ||
                productID == BFProductID.FileSeek ||
                productID == BFProductID.LogFusion ||
                productID == BFProductID.TrayStatus ||
                productID == BFProductID.VoiceBot
                );
        }


        /// <summary>
        /// Passes the enum name and the single prefix "iTunes" to
        /// qMW.QM4.StartsWithOrdinalIgnoreCase. The result decides which ids GetProductIDs adds for
        /// RetiredApps.
        /// </summary>
        public static bool IsLegacyProduct(
            BFProductID productID)
        {
            return
                qMW.QM4.StartsWithOrdinalIgnoreCase(
                    productID.ToString(),
                    new string[] { "iTunes" }
                    );
        }


        /// <summary>
        /// CloudShow is tested before the group lookup because it is listed under HostedWebApps,
        /// not in either desktop group. Without this line it would return false.
        /// </summary>
        public static bool IsDesktopProduct(
            BFProductID productID)
        {
            if (productID == BFProductID.CloudShow) return true;
            
            return
                GetProductIDs(
                    BFProductListModeEnum.CSharpDesktopAppsFree |
                    BFProductListModeEnum.CSharpDesktopAppsPaid
                    )
                .Contains(productID);
        }


        /// <summary>
        /// Passes throwOnUnmatched as true, but StandardLicense has its own case in
        /// IsLicenseTypeSupported, so the throw is never reached from here. The result is true for
        /// the six paid desktop ids and RETIRED_iTunesFusion_RETIRED.
        /// </summary>
        public static bool HasStandardLicense(
            BFProductID productID)
        {
            return IsLicenseTypeSupported(productID, BFLicenseKeyTypeEnum.StandardLicense, true);
        }


        public static bool IsCoreProduct(
            BFProductID productID)
        {
            return (
                productID == BFProductID.ClipboardFusion ||
                productID == BFProductID.CalroRel ||
                productID == BFProductID.VoiceBot);
        }


        /// <summary>
        /// A two-level switch: the license type picks a list of accepted ids, and any id not on
        /// that list returns false without throwing. throwOnUnmatched matters only for a license
        /// type that has no case here. Example: (VoiceBot, Steam) returns true, while (FileSeek,
        /// Steam) returns false.
        /// </summary>
        public static bool IsLicenseTypeSupported(
            BFProductID productID,
            BFLicenseKeyTypeEnum licenseType,
            bool throwOnUnmatched)
        {
            switch (licenseType)
            {
                case BFLicenseKeyTypeEnum.EnterpriseLicense:
                    switch (productID)
                    {
                        case BFProductID.ClipboardFusion:
                        case BFProductID.CalroRel:
                        case BFProductID.FileSeek:
                        case BFProductID.LogFusion:
                        case BFProductID.TrayStatus:
                        case BFProductID.VoiceBot:
                            return true;

                        default:
                            return false;
                    }

                case BFLicenseKeyTypeEnum.PersonalLicense:
                    switch (productID)
                    {
                        case BFProductID.ClipboardFusion:
                        case BFProductID.CalroRel:
                        case BFProductID.FileSeek:
                        // The Personal and Standard lists also accept
                        // RETIRED_iTunesFusion_RETIRED; the Enterprise and Site lists do not.
                        case BFProductID.RETIRED_iTunesFusion_RETIRED:
                        case BFProductID.LogFusion:
                        case BFProductID.TrayStatus:
                        case BFProductID.VoiceBot:
                            return true;

                        default:
                            return false;
                    }

                case BFLicenseKeyTypeEnum.SiteLicense:
                    switch (productID)
                    {
                        case BFProductID.ClipboardFusion:
                        case BFProductID.CalroRel:
                        case BFProductID.LogFusion:
                        case BFProductID.FileSeek:
                        case BFProductID.TrayStatus:
                        case BFProductID.VoiceBot:
                            return true;

                        default:
                            return false;
                    }

                case BFLicenseKeyTypeEnum.StandardLicense:
                    switch(productID)
                    {
                        case BFProductID.ClipboardFusion:
                        case BFProductID.CalroRel:
                        case BFProductID.FileSeek:
                        case BFProductID.LogFusion:
                        case BFProductID.RETIRED_iTunesFusion_RETIRED:
                        case BFProductID.TrayStatus:
                        case BFProductID.VoiceBot:
                            return true;

                        default:
                            return false;
                    }

                // The narrowest list: only CalroRel and VoiceBot are accepted for Steam.
                case BFLicenseKeyTypeEnum.Steam:
                    switch (productID)
                    {
                        case BFProductID.CalroRel:
                        case BFProductID.VoiceBot:
                            return true;

                        default:
                            return false;
                    }

                // Reached only for license types without a case above. With throwOnUnmatched
                // false, the caller gets false instead of the exception.
                default:
                    if (throwOnUnmatched)
                    {
                        throw new Exception("Unmatched case in Lic for " + productID.ToString() + ". License " + licenseType.ToString());
                    }

                    return false;
            }
        }


        /// <summary>
        /// There are three outcomes. Ids whose names start with iTunes or DONOTUSE_ give false with
        /// empty strings. Listed ids give true, with either a fixed path or an empty filename plus
        /// a note in info. Any other id, such as Base64Decoder or MediaRenamer, throws, and then
        /// neither out value reaches the caller.
        /// </summary>
        public static bool GetProductInstallInfo(
            BFProductID productID,
            out string filename,
            out string info)
        {
            // These prefix checks on the enum name run before the switch, so internal and
            // iTunes-named ids return false instead of falling into the throwing default.
            if (productID.ToString().StartsWithOrdinalIgnoreCase("iTunes") ||
                productID.ToString().StartsWithOrdinalIgnoreCase("DONOTUSE_"))
            {
                filename = "";
                info = "";
                return false;
            }

            switch (productID)
            {
                case BFProductID.ClipboardFusion:
                    // Paths are fixed strings, not read from the system; GetProductInstallFilename
                    // is the method that reads the registry. Folder names do not always match
                    // product names (VoiceBot lives in VoiceBot2), so paths cannot be derived from
                    // names.
                    filename = "C:\\Program Files (x86)\\ClipboardFusion\\ClipboardFusion.exe";
                    info = "";
                    return true;

                case BFProductID.VoiceBot:
                    filename = "C:\\Program Files (x86)\\VoiceBot2\\VoiceBot.exe";
                    info = "";
                    return true;

                case BFProductID.CalroRel:
                    filename = "C:\\Program Files (x86)\\CalroRel\\CalroRel.exe";
                    info = "";
                    return true;

                case BFProductID.GarneNix:
                    filename = "C:\\Program Files (x86)\\GarneNix\\GarneNix.exe";
                    info = "";
                    return true;

                case BFProductID.TrayStatus:
                    filename = "C:\\Program Files (x86)\\TrayStatus\\TrayStatus.exe";
                    info = "";
                    return true;

                case BFProductID.LogFusion:
                    filename = "C:\\Program Files (x86)\\LogFusion\\LogFusion.exe";
                    info = "";
                    return true;

                case BFProductID.FileSeek:
                    filename = "C:\\Program Files (x86)\\FileSeek\\FileSeek.exe";
                    info = "";
                    return true;

                case BFProductID.WindowInspector:
                    filename = "C:\\Program Files (x86)\\WindowInspector\\WindowInspector.exe";
                    info = "";
                    return true;

                // Hosted and command-line ids return true with an empty filename. A caller must
                // check that filename is non-empty before using it as a path, not just the return
                // value.
                case BFProductID.WallpaperFusion:
                    filename = "";
                    info = "Hosted application and not an EXE.";
                    return true;

                case BFProductID.CloudShowManager:
                case BFProductID.CloudShow:
                case BFProductID.CheckCentral:
                    filename = "";
                    info = "Hosted application and not an EXE.";
                    return true;

                case BFProductID.NotepadReplacer:
                case BFProductID.ShellSend:
                    filename = "";
                    info = "Command line application and not installed in App Folder.";
                    return true;

                // NULL counts as success here, with an empty filename and an explanatory info
                // string.
                case BFProductID.NULL:
                    filename = "";
                    info = "NULL is a null value. It is not installed.";
                    return true;

                // Every id not listed above and not caught by the prefix checks ends here.
                default:
                    throw new Exception("GetProductInstallInfo. Unmatched case for " + productID.ToString());
            }
        }


        /// <summary>
        /// Maps only the three ids that GetProductInstallFilename accepts. The name is appended to
        /// the registry path there, so it must match the registry key exactly.
        /// </summary>
        public static string GetRegistryKeyName(
            BFProductID productID)
        {
            switch (productID)
            {
                case BFProductID.ClipboardFusion:
                    return "ClipboardFusion";

                case BFProductID.VoiceBot:
                    return "VoiceBot";

                case BFProductID.CalroRel:
                    return "CalroRel";

                default:
                    throw new Exception("Unmatched case in GetRegistryKeyName" + productID.ToString());
            }
        }


        /// <summary>
        /// Handles only ClipboardFusion, CalroRel and VoiceBot. It first searches the entries
        /// returned by aIRq.lIRa.bIN6.GQV(), then falls back to the registry. processID is the
        /// matching entry's zINf, or 0 when the path came from the registry or the method failed.
        /// Any exception inside the try, including an unsupported id, is logged and turned into
        /// false with "" and 0.
        /// </summary>
        public static bool GetProductInstallFilename(
            BFProductID productID,
            out string filename,
            out uint processID)
        {
            try
            {
                string exe_name;

                // An unsupported id throws inside the try, so it ends in the catch below: logged
                // and false, with no exception reaching the caller.
                switch (productID)
                {
                    case BFProductID.ClipboardFusion:
                        exe_name = "ClipboardFusion.exe";
                        break;

                    case BFProductID.CalroRel:
                        exe_name = "CalroRel.exe";
                        break;

                    case BFProductID.VoiceBot:
                        exe_name = "VoiceBot.exe";
                        break;

                    default:
                        throw new Exception("GetProductInstallFilename. Unmatched case for " + productID.ToString());
                }

                // A null list skips the search and goes straight to the registry lookup.
                List<hINN.uINR> process_list = aIRq.lIRa.bIN6.GQV();
                if (process_list != null)
                {
                    foreach (hINN.uINR pi in process_list)
                    {
                        // The suffix is a backslash plus the exe name, so the match covers the
                        // whole file name. For VoiceBot.exe, a MINs of "...\VoiceBot.exe" matches
                        // but "...\MyVoiceBot.exe" does not. The first matching entry wins.
                        if (qMW.QM4.EndsWithOrdinalIgnoreCase(pi.MINs, new string[] { @"\" + exe_name }))
                        {
                            processID = pi.zINf;
                            filename = pi.MINs;
                            return true;
                        }
                    }
                }

                // Cannot throw at this point, because the switch above has already limited
                // productID to the three ids GetRegistryKeyName maps.
                string key_name = GetRegistryKeyName(productID);

                // Reads "Installed To" under HKLM SOFTWARE\PelroRa Software\<key>. An empty result
                // is treated as not found.
                string exe_path = DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(BFRegistryHiveEnum.LocalMachine, @"SOFTWARE\PelroRa Software\" + key_name, "Installed To", true);

                if (exe_path.Length == 0)
                {
                    // The second try is the WOW6432Node view, where 32-bit programs' keys live on
                    // 64-bit Windows. If it is empty too, the throw is caught below and the method
                    // returns false.
                    exe_path = DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(BFRegistryHiveEnum.LocalMachine, @"SOFTWARE\WOW6432Node\PelroRa Software\" + key_name, "Installed To", true);

                    if (exe_path.Length == 0)
                    {
                        throw new Exception("Environment does not have the product.");
                    }
                }

                // The path is the registry folder joined with exe_name. The processID of 0 set
                // after this marks that the path came from the registry, not from a list match.
                filename = bIcc.lIcn.Combine(exe_path, exe_name);
                bIcc.lIcn.sIcU(filename, true);
                processID = 0;
                return true;
            }
            catch (Exception ex)
            {
                // Logs under the label "GetProductInstallFilename." plus the id name, then resets
                // both out values, so a false result always comes with "" and 0.
                dITI.wITl.VITc(
                    "GetProductInstallFilename." + productID.ToString(),
                    ex,
                    BFLogModeEnum.InfoUnlessExceptionThenFail,
                    BFLogLevelEnum.L1_Important,
                    true,
                    true,
                    "GetProductInstallFilename",
                    "BFProducts.cs",
                    73);

                filename = "";
                processID = 0;
                return false;
            }
        }


        /// <summary>
        /// An extension method that checks in a fixed order. ProductNameOverride comes first and
        /// applies to every id. Next, NULL returns nullName, which defaults to the company name.
        /// Otherwise the switch gives the name. Internal and retired ids return their names without
        /// the DONOTUSE_ or RETIRED_ markers, so DONOTUSE_LMAdmin_DONOTUSE gives "LMAdmin".
        /// </summary>
        [zcq.Gca]
        public static string GetProductName(
            this BFProductID productID,
            string nullName = "PelroRa Software")
        {
            if (ProductNameOverride.Length > 0)
            {
                return ProductNameOverride;
            }
            else
            if (productID == BFProductID.NULL)
            {
                return nullName;
            }
            else
            {
                switch (productID)
                {
                    case BFProductID.ClipboardFusion: return "ClipboardFusion";
                    case BFProductID.CloudShow: return "CloudShow";
                    case BFProductID.CloudShowManager: return "CloudShowManager";
                    case BFProductID.CheckCentral: return "CheckCentral";
                    case BFProductID.Base64Decoder: return "Base64Decoder";
                    case BFProductID.Base64Encoder: return "Base64Encoder";
                    case BFProductID.GarneNix: return "GarneNix";
                    case BFProductID.JsonPrettyPrint: return "JsonPrettyPrint";
                    case BFProductID.JsonToXml: return "JsonToXml";
                    case BFProductID.LogFusion: return "LogFusion";
                    case BFProductID.MediaRenamer: return "MediaRenamer";
                    case BFProductID.NotepadReplacer: return "NotepadReplacer";
                    case BFProductID.CalroRel: return "CalroRel";
                    case BFProductID.FileSeek: return "FileSeek";
                    case BFProductID.ShellSend: return "ShellSend";
                    case BFProductID.TrayStatus: return "TrayStatus";
                    case BFProductID.VoiceBot: return "VoiceBot";
                    case BFProductID.WallpaperFusion: return "WallpaperFusion";
                    case BFProductID.WindowInspector: return "WindowInspector";
                    case BFProductID.XmlPrettyPrint: return "XmlPrettyPrint";
                    case BFProductID.XmlToJson: return "XmlToJson";
                    case BFProductID.UrlDecode: return "UrlDecode";
                    case BFProductID.UrlEncode: return "UrlEncode";
                    case BFProductID.HtmlDecode: return "HtmlDecode";
                    case BFProductID.HtmlEncode: return "HtmlEncode";
                    case BFProductID.DONOTUSE_BFConfuserEx_DONOTUSE: return "BFConfuserEx";
                    case BFProductID.DONOTUSE_BFCodeFix_DONOTUSE: return "BFCodeFix";
                    case BFProductID.DONOTUSE_BFCustomerTest_DONOTUSE: return "BFCustomerTest";
                    case BFProductID.DONOTUSE_BFGitLabAutoSearch_DONOTUSE: return "BFGitLabAutoSearch";
                    case BFProductID.DONOTUSE_BFImageCropper_DONOTUSE: return "BFImageCropper";
                    case BFProductID.DONOTUSE_BFClientToolsTests_DONOTUSE: return "BFClientToolsTests";
                    case BFProductID.DONOTUSE_BFReplaceInFiles_DONOTUSE: return "BFReplaceInFiles";
                    case BFProductID.DONOTUSE_BFResourceFinder_DONOTUSE: return "BFResourceFinder";
                    case BFProductID.DONOTUSE_BFSecure_DONOTUSE: return "BFSecure";
                    case BFProductID.DONOTUSE_BFScreenZoom_DONOTUSE: return "BFScreenZoom";
                    case BFProductID.DONOTUSE_BFSignFiles_DONOTUSE: return "BFSignFiles";
                    case BFProductID.DONOTUSE_BFStartupTimeTest_DONOTUSE: return "BFStartupTimeTest";
                    case BFProductID.DONOTUSE_BFBuild_DONOTUSE: return "BFBuild";
                    case BFProductID.DONOTUSE_BFSysInfo_DONOTUSE: return "BFSysInfo";
                    case BFProductID.DONOTUSE_BFWebWrapper_DONOTUSE: return "BFWebWrapper";
                    case BFProductID.DONOTUSE_BFToolsTest_DONOTUSE: return "BFToolsTest";
                    case BFProductID.DONOTUSE_BFToolsWinFormsTest_DONOTUSE: return "BFToolsWinFormsTest";
                    case BFProductID.DONOTUSE_BFTransparentTest_DONOTUSE: return "BFTransparentTest";
                    case BFProductID.DONOTUSE_BFWindowZOrder_DONOTUSE: return "BFWindowZOrder";
                    case BFProductID.DONOTUSE_BFObfuscate_DONOTUSE: return "BFObfuscate";
                    case BFProductID.DONOTUSE_BFPreBuildCheck_DONOTUSE: return "BFPreBuildCheck";
                    case BFProductID.DONOTUSE_BFSetupInstallerEnv_DONOTUSE: return "BFSetupInstallerEnv";
                    case BFProductID.DONOTUSE_Internal_ProxyRSS_DONOTUSE: return "ProxyRSS";
                    case BFProductID.DONOTUSE_LMAdmin_DONOTUSE: return "LMAdmin";
                    case BFProductID.DONOTUSE_LMTest_DONOTUSE: return "LMTest";
                    case BFProductID.DONOTUSE_LMCheckCentralUpdate_DONOTUSE: return "LMCheckCentralUpdate";
                    case BFProductID.DONOTUSE_LMPelroRaUpdate_DONOTUSE: return "LMPelroRaUpdate";
                    case BFProductID.DONOTUSE_LMCheckCentralMailService_DONOTUSE: return "LMCheckCentralMailService";
                    case BFProductID.DONOTUSE_LMSpaceCleaner_DONOTUSE: return "LMSpaceCleaner";
                    case BFProductID.DONOTUSE_LMCloudShowUpdate_DONOTUSE: return "LMCloudShowUpdate";
                    case BFProductID.DONOTUSE_LMEmptyFolderDelete_DONOTUSE: return "LMEmptyFolderDelete";
                    case BFProductID.DONOTUSE_LMServerReboot_DONOTUSE: return "LMServerReboot";
                    case BFProductID.DONOTUSE_LMWallpaperFusionUpdate_DONOTUSE: return "LMWallpaperFusionUpdate";
                    case BFProductID.DONOTUSE_LMWebDeploy_DONOTUSE: return "LMWebDeploy";

                    case BFProductID.RETIRED_G15SpeedFan_RETIRED: return "G15SpeedFan";
                    case BFProductID.RETIRED_ASPNETViewStateHelper_RETIRED: return "ASPNETViewStateHelper";
                    case BFProductID.RETIRED_ASPNETViewStateHelperFiddler_RETIRED: return "ASPNETViewStateHelperFiddler";
                    case BFProductID.RETIRED_iTunesCOMFix_RETIRED: return "iTunesCOMFix";
                    case BFProductID.RETIRED_iTunesFusion_RETIRED: return "iTunesFusion";
                    case BFProductID.RETIRED_JigsawMania_RETIRED: return "JigsawMania";
                    case BFProductID.RETIRED_LockPic_RETIRED: return "LockPic";
                    case BFProductID.RETIRED_MotionMonitor_RETIRED: return "MotionMonitor";
                    case BFProductID.RETIRED_ShockDraw_RETIRED: return "ShockDraw";
                    case BFProductID.RETIRED_WallpaperFusionMobile_RETIRED: return "WallpaperFusionMobile";
                    case BFProductID.RETIRED_WebPerformanceMonitor_RETIRED: return "WebPerformanceMonitor";
                    case BFProductID.RETIRED_WordPressURLRewrite_RETIRED: return "WordPressURLRewrite";

                    // Any id missing from the switch throws. GetDisplayName, GetUrlPath and
                    // GetPageUrl all call this method, so a missing entry can surface through
                    // them.
                    default: throw new Exception("Unmatched case in GetProductName " + productID.ToString());
                }
            }
        }


        /// <summary>
        /// Three branches in priority order. First the display override. Then NULL with a non-empty
        /// name returns the caller's name. Otherwise the product name is used with spaces removed.
        /// keepCompanyName false sends each result through qMW.QM4.OMi with the company name and an
        /// empty string. Example: ProductNameOverride "Foo Bar", no display override and
        /// ClipboardFusion gives "FooBar".
        /// </summary>
        [zcq.Gca]
        public static string GetDisplayName(
            this BFProductID productID,
            string name = "",
            bool keepCompanyName = true)
        {
            if (DisplayNameOverride.Length > 0)
            {
                if (keepCompanyName)
                {
                    return DisplayNameOverride;
                }
                else
                {
                    return qMW.QM4.OMi(DisplayNameOverride, "PelroRa Software", "", false);
                }
            }
            else
            if (productID == BFProductID.NULL && name.Length > 0)
            {
                if (keepCompanyName)
                {
                    return name;
                }
                else
                {
                    return qMW.QM4.OMi(name, "PelroRa Software", "", false);
                }
            }
            else
            {
                if (keepCompanyName)
                {
                    // Passing "" as nullName makes NULL with an empty name give "" instead of the
                    // company name. Replace strips spaces, which only the product-name override
                    // can contain, since the switch names have none.
                    return GetProductName(productID, "").Replace(" ", "");
                }
                else
                {
                    // Here GetProductName uses its default nullName, so NULL gives the company
                    // name, which is then passed to OMi together with that same company name.
                    return qMW.QM4.OMi(GetProductName(productID).Replace(" ", ""), "PelroRa Software", "", false);
                }
            }
        }


        /// <summary>
        /// An extension method with checks in order. NULL returns "". LMAdmin has a fixed path.
        /// Names starting with iTunes use GetProductName. The switch covers the rest, and unlisted
        /// ids, including most DONOTUSE ones, throw.
        /// </summary>
        [zcq.Gca]
        public static string GetUrlPath(
            this BFProductID productID)
        {
            if (productID == BFProductID.NULL)
            {
                return "";
            }

            if (productID == BFProductID.DONOTUSE_LMAdmin_DONOTUSE)
            {
                // This is the only internal id besides BFGitLabAutoSearch with a URL path; other
                // DONOTUSE ids reach the throwing default.
                return "subtheme" + @"/LMAdmin" + @"/Quadruple-Launcher";
            }

            // This branch returns GetProductName, so it follows ProductNameOverride when that is
            // set.
            if (qMW.QM4.StartsWithOrdinalIgnoreCase(productID.ToString(), new string[] { "iTunes" }))
            {
                return GetProductName(productID, "");
            }

            switch (productID)
            {
                case BFProductID.RETIRED_G15SpeedFan_RETIRED: return "subtheme" + @"/G15SpeedFan" + @"/G15SpeedFan";
                case BFProductID.RETIRED_ASPNETViewStateHelper_RETIRED: return "subtheme" + @"/ASPNETViewStateHelper" + @"/ASPNETViewStateHelper";
                case BFProductID.RETIRED_ASPNETViewStateHelperFiddler_RETIRED: return "subtheme" + @"/ASPNETViewStateHelperFiddler" + @"/ASPNETViewStateHelperFiddler";
                case BFProductID.RETIRED_JigsawMania_RETIRED: return "subtheme" + @"/JigsawMania" + @"/JigsawMania";
                case BFProductID.RETIRED_MotionMonitor_RETIRED: return "subtheme" + @"/MotionMonitor" + @"/MotionMonitor";
                case BFProductID.RETIRED_ShockDraw_RETIRED: return "subtheme" + @"/ShockDraw" + @"/ShockDraw";
                case BFProductID.RETIRED_WallpaperFusionMobile_RETIRED: return "subtheme" + @"/WallpaperFusionMobile" + @"/WallpaperFusionMobile";
                case BFProductID.RETIRED_WebPerformanceMonitor_RETIRED: return "subtheme" + @"/WebPerformanceMonitor" + @"/WebPerformanceMonitor";
                case BFProductID.RETIRED_WordPressURLRewrite_RETIRED: return "subtheme" + @"/WordPressURLRewrite" + @"/WordPressURLRewrite";
                case BFProductID.RETIRED_LockPic_RETIRED: return "subtheme" + @"/LockPic" + @"/LockPic";
                
                // CloudShow gives "subtheme/CloudShow/CloudClip/CloudShow", and CloudShowManager
                // gives "subtheme/CloudShowManager/" with a trailing slash.
                case BFProductID.CloudShow: return "subtheme" + @"/CloudShow" + @"/CloudClip/CloudShow";
                case BFProductID.CloudShowManager: return "subtheme" + @"/CloudShowManager" + @"/";

                case BFProductID.ClipboardFusion: return "ClipboardFusion";
                case BFProductID.CalroRel: return "CalroRel";
                case BFProductID.FileSeek: return "FileSeek";
                case BFProductID.LogFusion: return "LogFusion";
                case BFProductID.MediaRenamer: return "MediaRenamer";
                case BFProductID.TrayStatus: return "TrayStatus";
                case BFProductID.VoiceBot: return "VoiceBot";
                case BFProductID.WallpaperFusion: return "WallpaperFusion";
                case BFProductID.RETIRED_iTunesFusion_RETIRED: return "iTunesFusion";
                case BFProductID.RETIRED_iTunesCOMFix_RETIRED: return "iTunesCOMFix";
                case BFProductID.WindowInspector: return "WindowInspector";
                case BFProductID.ShellSend: return "ShellSend";
                case BFProductID.NotepadReplacer: return "NotepadReplacer";

                // Hosted tools and GarneNix get a "dev/" prefix, so JsonToXml gives
                // "dev/JsonToXml", while the desktop products above return their bare names.
                case BFProductID.JsonPrettyPrint: return "dev" + @"/JsonPrettyPrint";
                case BFProductID.JsonToXml: return "dev" + @"/JsonToXml";
                case BFProductID.CheckCentral: return "dev" + @"/CheckCentral";
                case BFProductID.XmlPrettyPrint: return "dev" + @"/XmlPrettyPrint";
                case BFProductID.XmlToJson: return "dev" + @"/XmlToJson";
                case BFProductID.UrlDecode: return "dev" + @"/UrlDecode";
                case BFProductID.UrlEncode: return "dev" + @"/UrlEncode";
                case BFProductID.HtmlDecode: return "dev" + @"/HtmlDecode";
                case BFProductID.HtmlEncode: return "dev" + @"/HtmlEncode";
                case BFProductID.Base64Decoder: return "dev" + @"/Base64Decoder";
                case BFProductID.Base64Encoder: return "dev" + @"/Base64Encoder";
                case BFProductID.GarneNix: return "dev" + @"/GarneNix";

                case BFProductID.DONOTUSE_BFGitLabAutoSearch_DONOTUSE: return "BFGitLabAutoSearch";
                
                // MediaRenamer is listed here but not in GetPageUrl, so the two methods accept
                // different sets of ids.
                default: throw new Exception("Unmatched case in GetUrlPath " + productID.ToString());
            }
        }


        /// <summary>
        /// Builds a page file name, optionally prefixed with the product name and a slash. For
        /// example, ClipboardFusion gives "ClipboardFusion/.expage" with includePath true and
        /// ".expage" without. An empty string means the id has no page.
        /// </summary>
        [zcq.Gca]
        public static string GetPageUrl(
            this BFProductID productID,
            bool includePath)
        {
            string d = "";

            if (includePath)
            {
                // The prefix is built before the NULL and iTunes checks, so with includePath true,
                // GetProductName runs for every id. ProductNameOverride then sets the prefix, and
                // an id absent from GetProductName's switch throws there first.
                d = GetProductName(productID, "") + "/";
            }

            if (productID == BFProductID.NULL)
            {
                // With includePath true and no override, NULL gives "/.expage", because
                // GetProductName was given "" as nullName.
                return d + ".expage";
            }

            if (qMW.QM4.StartsWithOrdinalIgnoreCase(productID.ToString(), new string[] { "iTunes" }))
            {
                // Names starting with iTunes return "" even when includePath is true, discarding
                // the prefix.
                return "";
            }

            switch (productID)
            {
                case BFProductID.ClipboardFusion: return d + ".expage";
                case BFProductID.VoiceBot: return d + ".expage";
                case BFProductID.CalroRel: return d + ".expage";
                case BFProductID.GarneNix: return d + ".expage";
                case BFProductID.TrayStatus: return d + ".expage";
                case BFProductID.LogFusion: return d + ".expage";
                case BFProductID.FileSeek: return d + ".expage";
                case BFProductID.CloudShowManager: return d + ".expage";
                case BFProductID.NotepadReplacer: return d + ".expage";
                case BFProductID.ShellSend: return d + ".expage";
                case BFProductID.CloudShow: return d + ".expage";
                case BFProductID.CheckCentral: return d + ".expage";
                case BFProductID.JsonPrettyPrint: return d + ".expage";
                case BFProductID.JsonToXml: return d + ".expage";
                case BFProductID.WallpaperFusion: return d + ".expage";
                case BFProductID.XmlPrettyPrint: return d + ".expage";
                case BFProductID.XmlToJson: return d + ".expage";
                case BFProductID.UrlDecode: return d + ".expage";
                case BFProductID.UrlEncode: return d + ".expage";
                case BFProductID.HtmlDecode: return d + ".expage";
                case BFProductID.HtmlEncode: return d + ".expage";
                case BFProductID.Base64Decoder: return d + ".expage";
                case BFProductID.Base64Encoder: return d + ".expage";
                case BFProductID.WindowInspector: return d + ".expage";

                // These three retired ids use ".exhtml" instead of ".expage", with the same
                // optional prefix.
                case BFProductID.RETIRED_ASPNETViewStateHelper_RETIRED: return d + ".exhtml";
                case BFProductID.RETIRED_iTunesFusion_RETIRED: return d + ".exhtml";
                case BFProductID.RETIRED_JigsawMania_RETIRED: return d + ".exhtml";

                // The retired and internal ids from here on return "" without the prefix, so a
                // caller cannot tell these from the iTunes case by the result alone.
                case BFProductID.RETIRED_G15SpeedFan_RETIRED: return "";
                case BFProductID.RETIRED_ASPNETViewStateHelperFiddler_RETIRED: return "";
                case BFProductID.RETIRED_iTunesCOMFix_RETIRED: return "";
                case BFProductID.RETIRED_LockPic_RETIRED: return "";
                case BFProductID.RETIRED_MotionMonitor_RETIRED: return "";
                case BFProductID.RETIRED_ShockDraw_RETIRED: return "";
                case BFProductID.RETIRED_WallpaperFusionMobile_RETIRED: return "";
                case BFProductID.RETIRED_WebPerformanceMonitor_RETIRED: return "";
                case BFProductID.RETIRED_WordPressURLRewrite_RETIRED: return "";

                case BFProductID.DONOTUSE_BFCodeFix_DONOTUSE: return "";
                case BFProductID.DONOTUSE_BFCustomerTest_DONOTUSE: return "";
                case BFProductID.DONOTUSE_BFResourceFinder_DONOTUSE: return "";
                case BFProductID.DONOTUSE_BFScreenZoom_DONOTUSE: return "";
                case BFProductID.DONOTUSE_BFSecure_DONOTUSE: return "";
                case BFProductID.DONOTUSE_BFImageCropper_DONOTUSE: return "";
                case BFProductID.DONOTUSE_BFConfuserEx_DONOTUSE: return "";
                case BFProductID.DONOTUSE_BFToolsTest_DONOTUSE: return "";
                case BFProductID.DONOTUSE_BFToolsWinFormsTest_DONOTUSE: return "";
                case BFProductID.DONOTUSE_BFWindowZOrder_DONOTUSE: return "";
                case BFProductID.DONOTUSE_BFSysInfo_DONOTUSE: return "";

                // Unlisted ids throw, MediaRenamer among them. With includePath true it still gets
                // this far, because GetProductName does map it.
                default: throw new Exception("Unmatched case in GetPageUrl " + productID.ToString());
            }
        }
    }
}
