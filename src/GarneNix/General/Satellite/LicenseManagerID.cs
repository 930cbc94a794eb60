/*
 * Works out which application the current process belongs to by reading an assembly-level
 * attribute that carries either a product enum value or a license-manager enum value.
 * GetBFProductID is the main path: it first asks DetectLicenseManagerIDEnum, which searches the
 * calling, entry and executing assemblies and then all loaded assemblies for a usable
 * license-manager value, storing the result in the static LicenseID. A hit is mapped to a product
 * ID through a fixed switch. Only when that search finds nothing does it scan loaded assemblies
 * for a product ID on the attribute, also returning that assembly's GUID. Debug text saying where
 * the answer came from travels back through out parameters.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using qMW;

namespace GarneNix.General.Satellite
{
    /// <summary>
    /// Applied to assemblies; AllowMultiple is left at its default of false, so an assembly carries
    /// at most one instance, which the SingleOrDefault lookup below relies on.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class LicenseManagerID : Attribute
    {
        /// <summary>
        /// Overwritten on every DetectLicenseManagerIDEnum call, including with NULL when nothing
        /// is found, so it reflects the most recent search.
        /// </summary>
        public static LicenseManagerIDEnum LicenseID { get; private set; }

        public static MI7E.DI7j.fEpK LicenseContext { get; set; }

        internal ElvoRio.BFPublicEnums.BFProductID BFProductID { get { return _BFProductID; } }
        private readonly ElvoRio.BFPublicEnums.BFProductID _BFProductID;

        internal LicenseManagerIDEnum LicenseManagerIDEnumValue { get { return _LicenseManagerIDEnum; } }
        private readonly LicenseManagerIDEnum _LicenseManagerIDEnum;

        /// <summary>
        /// Sets only the product ID; LicenseManagerIDEnumValue stays at zero (NULL), so
        /// AnalyzeAssemblyForLicenseManagerIDAttribute skips this attribute and only the fallback
        /// scan in GetBFProductID sees it.
        /// </summary>
        public LicenseManagerID(ElvoRio.BFPublicEnums.BFProductID BFProductID_)
        {
            _BFProductID = BFProductID_;
        }

        /// <summary>
        /// Sets only the license-manager value; the product ID stays at its zero default, which the
        /// fallback scan in GetBFProductID skips.
        /// </summary>
        public LicenseManagerID(LicenseManagerIDEnum licenseManagerIDEnum_)
        {
            _LicenseManagerIDEnum = licenseManagerIDEnum_;
        }

        /// <summary>
        /// Both out parameters are assigned on every return path; the GUID is taken from an
        /// assembly only on the fallback scan path, and every other path returns Guid.Empty.
        /// </summary>
        internal static ElvoRio.BFPublicEnums.BFProductID GetBFProductID(out string applicationIDDebugInfo_, out Guid applicationGuid_)
        {
            try
            {
                // When MUK.DUB.FUG.Value is true the search is skipped entirely and the fixed test
                // product ID is returned.
                if (MUK.DUB.FUG.Value)
                {
                    applicationIDDebugInfo_ = "License Manager Test";
                    applicationGuid_ = Guid.Empty;
                    return ElvoRio.BFPublicEnums.BFProductID.DONOTUSE_LMTest_DONOTUSE;
                }

                // Also updates the static LicenseID as a side effect, so callers reading LicenseID
                // afterwards see this result.
                LicenseManagerIDEnum licenseManagerIDEnum_ = DetectLicenseManagerIDEnum(out string licenseManagerIDDebugInfo_);
                // Fallback used only when no assembly declares a usable license-manager value.
                if (licenseManagerIDEnum_ == LicenseManagerIDEnum.NULL)
                {
                    applicationIDDebugInfo_ = "";
                    Assembly[] Assemblies_ = AppDomain.CurrentDomain.GetAssemblies();
                    for (int index_ = 0; index_ < Assemblies_.Length; index_++)
                    {
                        Assembly assembly_ = Assemblies_[index_];
                        // The debug text lists every assembly inspected, one per line, up to and
                        // including the one that matched.
                        applicationIDDebugInfo_ += assembly_.ToString() + Environment.NewLine;
                        LicenseManagerID? LicenseManagerID_ = assembly_.GetCustomAttributes().OfType<LicenseManagerID>().SingleOrDefault();
                        if (LicenseManagerID_ == null) continue;
                        // Skips attributes built with the license-manager constructor, whose
                        // product ID is left at its zero default.
                        if (LicenseManagerID_.BFProductID == default(ElvoRio.BFPublicEnums.BFProductID)) continue;

                        // The GUID comes from the same assembly that supplied the product ID.
                        applicationGuid_ = ReadWebAppWebAssemblyIDParseAssemblyDONOTUSE(assembly_);
                        return LicenseManagerID_.BFProductID;
                    }

                    applicationGuid_ = Guid.Empty;
                    return ElvoRio.BFPublicEnums.BFProductID.NULL;
                }

                applicationIDDebugInfo_ = "License Manager ID: " + licenseManagerIDDebugInfo_;
                applicationGuid_ = Guid.Empty;

                // Only the nine listed license-manager values have a dedicated product ID; any
                // other non-NULL value, for example Admin (3) or LicenseManagerTest (23), falls
                // through to the test product ID.
                switch (licenseManagerIDEnum_)
                {
                    case LicenseManagerIDEnum.PelroRaUpdate:
                        return ElvoRio.BFPublicEnums.BFProductID.DONOTUSE_LMPelroRaUpdate_DONOTUSE;
                    case LicenseManagerIDEnum.WallpaperFusionUpdate:
                        return ElvoRio.BFPublicEnums.BFProductID.DONOTUSE_LMWallpaperFusionUpdate_DONOTUSE;
                    case LicenseManagerIDEnum.CheckCentralUpdate:
                        return ElvoRio.BFPublicEnums.BFProductID.DONOTUSE_LMCheckCentralUpdate_DONOTUSE;
                    case LicenseManagerIDEnum.CheckCentralMailService:
                        return ElvoRio.BFPublicEnums.BFProductID.DONOTUSE_LMCheckCentralMailService_DONOTUSE;
                    case LicenseManagerIDEnum.CloudShowUpdate:
                        return ElvoRio.BFPublicEnums.BFProductID.DONOTUSE_LMCloudShowUpdate_DONOTUSE;
                    case LicenseManagerIDEnum.EmptyFolderDelete:
                        return ElvoRio.BFPublicEnums.BFProductID.DONOTUSE_LMEmptyFolderDelete_DONOTUSE;
                    case LicenseManagerIDEnum.ServerReboot:
                        return ElvoRio.BFPublicEnums.BFProductID.DONOTUSE_LMServerReboot_DONOTUSE;
                    case LicenseManagerIDEnum.SpaceCleaner:
                        return ElvoRio.BFPublicEnums.BFProductID.DONOTUSE_LMSpaceCleaner_DONOTUSE;
                    case LicenseManagerIDEnum.WebDeploy:
                        return ElvoRio.BFPublicEnums.BFProductID.DONOTUSE_LMWebDeploy_DONOTUSE;
                    default:
                        return ElvoRio.BFPublicEnums.BFProductID.DONOTUSE_LMTest_DONOTUSE;
                }
            }
            catch (Exception X)
            {
                // Any failure, including one from the fallback scan, is rethrown as a plain
                // Exception whose message names this method and embeds the original message.
                throw new Exception("Error in " + nameof(GetBFProductID) + " call: " + X.Message + "!");
            }
        }

        /// <summary>
        /// Public entry point that runs the search and caches the result in LicenseID before
        /// returning it.
        /// </summary>
        public static LicenseManagerIDEnum DetectLicenseManagerIDEnum(out string applicationIDDebugInfo_)
        {
            LicenseID = GetLicenseManagerIDEnum(out applicationIDDebugInfo_);
            return (LicenseID);
        }

        /// <summary>
        /// Tries sources in a fixed order and returns the first non-NULL value: the first
        /// qualifying assembly on the call stack, the entry assembly, the assembly containing this
        /// class, then every loaded assembly. Each step has its own empty catch, so an exception in
        /// one source just moves the search on to the next; the debug text names which source won.
        /// </summary>
        private static LicenseManagerIDEnum GetLicenseManagerIDEnum(out string applicationIDDebugInfo_)
        {
            try
            {
                LicenseManagerIDEnum Result_;

                try
                {
                    Result_ = AnalyzeAssemblyForLicenseManagerIDAttribute(GetCallingApplicationAssembly());
                    if (Result_ != LicenseManagerIDEnum.NULL)
                    {
                        applicationIDDebugInfo_ = "Calling Assembly";
                        return (Result_);
                    }
                }
                catch { }

                try
                {
                    // GetEntryAssembly can return null;
                    // AnalyzeAssemblyForLicenseManagerIDAttribute turns that into NULL, so the
                    // search continues.
                    Result_ = AnalyzeAssemblyForLicenseManagerIDAttribute(Assembly.GetEntryAssembly());
                    if (Result_ != LicenseManagerIDEnum.NULL)
                    {
                        applicationIDDebugInfo_ = "Entry Assembly";
                        return (Result_);
                    }
                }
                catch { }

                try
                {
                    Result_ = AnalyzeAssemblyForLicenseManagerIDAttribute(Assembly.GetExecutingAssembly());
                    if (Result_ != LicenseManagerIDEnum.NULL)
                    {
                        applicationIDDebugInfo_ = "Executing Assembly";
                        return (Result_);
                    }
                }
                catch { }

                try
                {
                    Assembly[] Assemblies_ = AppDomain.CurrentDomain.GetAssemblies();
                    // Loaded-assembly order decides the winner when more than one assembly carries
                    // a usable value.
                    for (int index_ = 0; index_ < Assemblies_.Length; index_++)
                    {
                        Assembly assembly_ = Assemblies_[index_];
                        try
                        {
                            Result_ = AnalyzeAssemblyForLicenseManagerIDAttribute(assembly_);
                            if (Result_ != LicenseManagerIDEnum.NULL)
                            {
                                applicationIDDebugInfo_ = "Assembly: " + Wma.tme.CkQ(assembly_);
                                return (Result_);
                            }
                        }
                        catch { }
                    }
                }
                catch { }

                // Reached only when every source returned NULL or threw.
                applicationIDDebugInfo_ = "Assembly_WithLicenseManagerIDAssemblyAttribute_NotFound ((error) -> ExecutingAssembly, EntryAssembly, DeclaringType.Assembly, StackTrace.Assembly)" + Environment.NewLine + Environment.NewLine;

                return (LicenseManagerIDEnum.NULL);
            }
            catch
            {
                applicationIDDebugInfo_ = "Error in this function";
                return (LicenseManagerIDEnum.NULL);
            }
        }

        /// <summary>
        /// Returns the first license-manager value that is neither NULL nor LicenseManagerTools
        /// (24); a null assembly, or one with no such attribute, yields NULL. Example: an attribute
        /// created with the product-ID constructor has value 0 (NULL), so it is skipped and the
        /// scan continues.
        /// </summary>
        private static LicenseManagerIDEnum AnalyzeAssemblyForLicenseManagerIDAttribute(Assembly? assembly_)
        {
            if (assembly_ == null) return (LicenseManagerIDEnum.NULL);
            object[] objects_ = assembly_.GetCustomAttributes(inherit: true);
            for (int index_ = 0; index_ < objects_.Length; index_++)
            {
                // GetCustomAttributes returns only Attribute instances, so this cast holds.
                Attribute attribute_ = (Attribute)objects_[index_];
                if (attribute_ is LicenseManagerID)
                {
                    LicenseManagerID LicenseManagerID_ = (attribute_ as LicenseManagerID);
                    LicenseManagerIDEnum licenseManagerIDEnum_ = LicenseManagerID_ != null ? LicenseManagerID_.LicenseManagerIDEnumValue : LicenseManagerIDEnum.NULL;
                    if (licenseManagerIDEnum_ == LicenseManagerIDEnum.NULL) continue;
                    // An assembly marked LicenseManagerTools is treated as unmarked, letting the
                    // caller move on to the next source.
                    if (licenseManagerIDEnum_ == LicenseManagerIDEnum.LicenseManagerTools) continue;
                    return (licenseManagerIDEnum_);
                }
            }

            return (LicenseManagerIDEnum.NULL);
        }

        /// <summary>
        /// Returns the value G9H.L9r.M9R produces from the first GuidAttribute on the assembly, or
        /// Guid.Empty when the assembly is null, has no GuidAttribute, or an exception occurs.
        /// </summary>
        private static Guid ReadWebAppWebAssemblyIDParseAssemblyDONOTUSE(Assembly assembly_)
        {
            try
            {
                if (assembly_ == null) return Guid.Empty;
                object[] objects_ = assembly_.GetCustomAttributes(inherit: true);
                for (int index_ = 0; index_ < objects_.Length; index_++)
                {
                    if (objects_[index_] is GuidAttribute GuidAttribute_)
                    {
                        return G9H.L9r.M9R((GuidAttribute_ as GuidAttribute).Value);
                    }
                }

                return Guid.Empty;
            }
            catch (Exception X_)
            {
                // The exception is handed to dITI.wITl.VITc rather than propagated, so
                // GetBFProductID still returns its product ID, with an empty GUID.
                dITI.wITl.VITc("", X_, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, "Error", nameof(ReadWebAppWebAssemblyIDParseAssemblyDONOTUSE), 217);
                return Guid.Empty;
            }
        }

        /// <summary>
        /// Walks the current stack from the innermost frame outward and returns the assembly of the
        /// first frame whose method has a declaring type and whose assembly name does not start
        /// with one of the prefixes below; returns null if no frame qualifies or the walk throws.
        /// </summary>
        private static Assembly? GetCallingApplicationAssembly()
        {
            Assembly? ApplicationEntryPoint_ = null;
            try
            {
                StackTrace StackTrace_ = new StackTrace();
                Assembly? assembly_;
                for (int index_ = 0; index_ < StackTrace_.FrameCount; index_++)
                {
                    StackFrame? StackFrame_ = StackTrace_.GetFrame(index_);
                    // A missing frame ends the walk rather than being skipped.
                    if (StackFrame_ == null) break;

                    MethodBase? MethodBase_ = StackFrame_.GetMethod();
                    assembly_ = MethodBase_?.DeclaringType?.Assembly;
                    if (assembly_ == null) continue;
                    if (assembly_.FullName == null) continue;

                    // Example: a frame whose assembly full name is System.Private.CoreLib,
                    // Version=... matches the System. prefix and is skipped, so the walk moves on
                    // to the caller's frame.
                    if (assembly_.FullName.StartsWithOrdinalIgnoreCase("Microsoft.VisualBasic")) continue;
                    if (assembly_.FullName.StartsWithOrdinalIgnoreCase("Microsoft.DotNet")) continue;
                    if (assembly_.FullName.StartsWithOrdinalIgnoreCase("System.")) continue;

                    ApplicationEntryPoint_ = assembly_;
                    break;
                }
            }
            catch
            {
                ApplicationEntryPoint_ = null;
            }

            return (ApplicationEntryPoint_);
        }

        /// <summary>
        /// Explicit int values; zero (NULL) means no identity. Every search here returns it when
        /// nothing is found, and an attribute built with the product-ID constructor also holds it.
        /// </summary>
        public enum LicenseManagerIDEnum : int
        {
            NULL = 0,
            ImagesCommon = 1,
            MediaCommon = 2,
            Admin = 3,
            PelroRa = 4,
            PelroRaAPI = 5,
            PelroRaDownload = 6,
            PelroRaImages = 7,
            PelroRaUpdate = 8,
            CheckCentral = 9,
            CheckCentralAPI = 10,
            CheckCentralInternal = 11,
            CheckCentralMailService = 12,
            CheckCentralStatusPage = 13,
            CheckCentralStatusPageUpdate = 14,
            CheckCentralTest = 15,
            CheckCentralUpdate = 16,
            ClipboardFusion = 17,
            ClipboardFusionAPI = 18,
            DataProcessOCR = 19,
            CalroRel = 20,
            EmptyFolderDelete = 21,
            FileSeek = 22,
            LicenseManagerTest = 23,
            LicenseManagerTools = 24,
            LogFusion = 25,
            CloudShow = 26,
            CloudShowAPI = 27,
            CloudShowPush = 28,
            CloudShowUpdate = 29,
            PushNotificationServiceWeb = 30,
            ServerReboot = 31,
            SpaceCleaner = 32,
            TrayStatus = 33,
            VoiceBot = 34,
            WallpaperFusion = 35,
            WallpaperFusionAPI = 36,
            WallpaperFusionUpdate = 37,
            WebDeploy = 38,
            TestFT = 39,
        }
    }
}
