/*
 * Finds a logo bitmap for a packaged (Universal) Windows app at a requested square size and colour
 * theme, and caches each result in the shared dictionary VInX. The public method first checks the
 * cache under a read lock, then locates the package manifest, reads a logo attribute from its
 * VisualElements and scans the package's resource index file for candidates with that logo name,
 * recording each candidate's qualifiers. The worker then walks the contrast, language, theme and
 * scale preference lists from the outermost to the innermost loop and loads the first candidate
 * file that exists. Every outcome, including a blank bitmap, is stored under a write lock, and
 * failures come back as an empty BitmapWrapper with a message in imageFilename.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using GarneNix.Wrappers;
using System.Drawing.Drawing2D;
using System.IO;
using DirectN;
using ElvoRio;
using static ElvoRio.BFPublicEnums;
using CXK;
using Melvorix;
using qMW;

namespace QIES
{
    /// <summary>
    /// RES namespace limitation
    /// </summary>
    public static partial class RIEU
    {
        #region Universal
        /// <summary>
        /// Does NOT log if fails
        /// </summary>
        private static string GetUniversalIconCacheKey(string processPath, string universalAppId, int targetSize, WindowsColourThemeEnum theme)
        {
            // Joins the path, the separator constant, the package name, the size text and the enum
            // name of the theme. For example, path P, id "Pkg", size 48 and theme Dark give P +
            // separator + "Pkg_48_Dark", assuming ToStringBF writes 48 as "48". Because size and
            // theme are part of the key, each combination is cached on its own.
            return processPath + StringConsts.IconKeySeperator + universalAppId + "_" + targetSize.ToStringBF() + "_" + theme.ToString();
        }
        /// <summary>
        /// Windows8.1+, just a single give him the filepath to the uwp folder containing the appmanifest and resources.pri file
        /// </summary>
        public static BitmapWrapper GetIconFromUniversalAppFile(BFData bfData, string processPath, string universalAppId, int targetSize, string reason, out string imageFilename, bool allowLoadFromCache = true, BFPublicEnums.WindowsColourThemeEnum? forceThemeOverrideCANBENULL = default)
        {
            try
            {
                // Below Windows 8.1 it returns an empty bitmap with a marker filename and never
                // reads or writes the cache.
                if (global::GarneNix.OS.GetWindowsVersion() < BFPublicEnums.BFOSVersionEnum.Win8_1) { imageFilename = StringConsts.CANTA; return new BitmapWrapper(); }

                // The theme comes from the UI options unless the caller forces one, and it is part
                // of the cache key, so forced-theme results are cached apart from normal ones.
                var themeWindowsUi = Settings.Private_OptionsManager.UIOptions.WindowsColourTheme.Value;
                if (forceThemeOverrideCANBENULL.HasValue) { themeWindowsUi = forceThemeOverrideCANBENULL.Value; }
                // Keeps the path as passed in, because processPath may be replaced further down.
                // The lookup and the store must build the key from the same value.
                string cacheProcessPath = processPath;
                // The id is reduced by GetPackageNameFromFullName before any key is built, so the
                // read and the write agree on its form.
                universalAppId = global::GarneNix.UniversalAppHelper.GetPackageNameFromFullName(universalAppId);

                if (allowLoadFromCache)
                {
                    // The same key is rebuilt for the check, the log and the fetch. A hit returns
                    // a Clone of the cached entry rather than the entry itself, and sets
                    // imageFilename to a marker constant instead of a real file path.
                    using (SInd.Lock(StringConsts.IconCacheLockRead, null))
                    {
                        if (VInX.ContainsKey(GetUniversalIconCacheKey(cacheProcessPath, universalAppId, targetSize, themeWindowsUi)))
                        {
                            imageFilename = BFConsts.CANTBETHIS;
                            dITI.wITl.VITc(StringConsts.IconLoadCacheAttempt + reason + StringConsts.SLASH + GetUniversalIconCacheKey(cacheProcessPath, universalAppId, targetSize, themeWindowsUi), null, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                            return VInX[GetUniversalIconCacheKey(cacheProcessPath, universalAppId, targetSize, themeWindowsUi)].Clone();
                        }
                    }
                }

                string appDotFullManifestPath = processPath;
                // A path ending in the WINAPPEXE constant is treated as the manifest itself.
                // processPath is then replaced by the executable named in that manifest for this
                // app id, and the replacement is logged as a warning.
                if (processPath.EndsWithOrdinalIgnoreCase(WindowsAppxConsts.WINAPPEXE))
                {
                    appDotFullManifestPath = processPath;
                    processPath = global::GarneNix.UniversalAppHelper.GetAppExeFromManifest(processPath, universalAppId);
                    dITI.wITl.VITc(StringConsts.IconLoadUniversalAttempt + reason + StringConsts.SLASH + " " + cacheProcessPath + StringConsts.IconManifestOverride + processPath, null, BFPublicEnums.BFLogModeEnum.Warn, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                }
                else if (!global::GarneNix.UniversalAppHelper.FindUWPInstallLocation2(processPath, out appDotFullManifestPath)) // Try find AppX folder
                {
                    // No install folder was found, so it returns an empty bitmap that is not
                    // cached and puts the reason in imageFilename.
                    imageFilename = StringsEnglish.StringsCannotFindName.CannotFindNameInFolder + StringsEnglish.StringsCannotFindName.FolderAppxPPKG;
                    return new BitmapWrapper();
                }
                // A manifest without an identity name aborts through the outer catch, which logs
                // it and returns an empty bitmap.
                if (global::GarneNix.UniversalAppHelper.GetManifestIdentityName(appDotFullManifestPath).Length == 0) { throw new Exception(StringsExceptions.ManifestIdentityName); }

                // Read AppxManifest
                var appDotXMLPackageApplication = global::GarneNix.UniversalAppHelper.GetXmlNode_Package_Applications_Application(appDotFullManifestPath, processPath, universalAppId) ?? throw new Exception(StringsXML.XMLPackageApp);
                string visualElementsLogo = global::GarneNix.UniversalAppHelper.GetVisualElementsAttributeString(appDotXMLPackageApplication, WindowsAppxConsts.XML_VISUALELEMENTS_LOGO150);
                if (visualElementsLogo.Length == 0) { throw new Exception(StringsExceptions.VisEleLogo); }
                // The logo structure is built from the other VisualElements logo attribute, with a
                // default structure as fallback. Only its BackgroundWindows11 colour is used, and
                // that is passed to the worker.
                var appxLogoStruct = StringsImplementations.ProcessLogoNames.GetLogoNameStructure(global::GarneNix.UniversalAppHelper.GetVisualElementsAttributeString(appDotXMLPackageApplication, WindowsAppxConsts.XML_VISUALELEMENTS_LOGO440), StringsImplementations.ProcessLogoNames.GetDefaultLogoNameStructure());
                // The resource file is looked up beside the manifest, and the sIcU check must pass
                // or an exception is thrown.
                string appDotFileFolder = bIcc.lIcn.Combine(bIcc.lIcn.GetFileFolder(appDotFullManifestPath), StringsDir.StringsDirectory.RESOURCE_DOT_PRI);
                if (!bIcc.lIcn.sIcU(appDotFileFolder, false)) { throw new Exception(StringsExceptions.FileName + appDotFileFolder); }

                #region .pri Resource Loading
                // Collects every candidate whose resource-map item name equals the PriFilesPrefix
                // constant plus the logo attribute, compared ignoring case.
                var imageList = new List<WindowsPrivateResourceIndexerNative.QualifierValueAndNamedResource>();
                // One stream serves both parsing and the later raw reads of candidate data, which
                // seek within it. It must therefore stay open for the whole scan.
                using (var priStream = File.OpenRead(appDotFileFolder))
                {
                    // Open the resource file
                    var privateResourceFile = RFileInfo.Parse(priStream);

                    // Iterate through the resource map sections
                    foreach (var resourceMapReference in privateResourceFile.DescriptorSection.ResourceMapSections)
                    {
                        var resourceMap = privateResourceFile.GetSection<WindowsPrivateResourceIndexerNative.ResourceMapSection>(resourceMapReference);
                        // Only resource maps with no schema reference are scanned.
                        if (resourceMap.SchemaReference == null)
                        {
                            // The decision-info section supplies the qualifier sets that are
                            // indexed by each candidate's Index below.
                            var decisionInfo = privateResourceFile.GetSection<WindowsPrivateResourceIndexerNative.DecisionInfoSection>(resourceMap.DecisionInfoReference);

                            // Iterate through the candidates
                            foreach (var candidateSet in resourceMap.CandidateSets.Values)
                            {
                                // Refine candidates based upon a match for the logo name
                                if (privateResourceFile.GetResourceMapItem(candidateSet.ResourceMapItem).FullName.EqualsOrdinalIgnoreCase(StringConsts.PriFilesPrefix + visualElementsLogo))
                                {
                                    // Iterate through the resource candidates
                                    foreach (var resourceCandidate in candidateSet.ResourceCandidates)
                                    {
                                        string? ueChildName = null;
                                        if (resourceCandidate.NamedResourceKey.HasValue)
                                        {
                                            // A candidate that refers to a named resource uses
                                            // that resource's full name in parentheses instead of
                                            // reading any bytes.
                                            ueChildName = '(' + privateResourceFile.GetNamedResource(resourceCandidate.NamedResourceKey.Value).FullName + ')';
                                        }
                                        else
                                        {
                                            EntryLocation dataLocation;
                                            if (resourceCandidate.EmbeddedDataKey.HasValue)
                                            {
                                                // An embedded-data key takes priority. Otherwise the
                                                // candidate's own section location is used, or the
                                                // default EntryLocation when it has none.
                                                dataLocation = privateResourceFile.GetEmbeddedData(resourceCandidate.EmbeddedDataKey.Value);
                                            }
                                            else
                                            {
                                                dataLocation = resourceCandidate.EmbeddedDataSection.GetValueOrDefault();
                                            }

                                            // IntoFile is an absolute offset, so it seeks from the
                                            // start of the file.
                                            priStream.Seek(dataLocation.IntoFile, SeekOrigin.Begin);

                                            byte[]? data;
                                            // leaveOpen is true, so disposing the reader does not
                                            // close priStream while later candidates still need
                                            // it.
                                            using (var reader = new BinaryReader(priStream, bfData.SIss(), true))
                                            {
                                                // The length is cast to int before reading, and
                                                // ReadBytes may return fewer bytes if the stream
                                                // ends first.
                                                data = reader.ReadBytes((int)dataLocation.Length);
                                            }
                                            // String types are decoded with their encoding and
                                            // trailing NUL characters trimmed. A path reference is
                                            // not decoded, and only its byte length is written
                                            // into the text.
                                            switch (resourceCandidate.Type)
                                            {
                                                case WindowsPrivateResourceIndexerNative.ResourceValueType.AsciiString:
                                                case WindowsPrivateResourceIndexerNative.ResourceValueType.AsciiStringLegacy:
                                                    ueChildName = System.Text.Encoding.ASCII.GetString(data).TrimEnd('\0'); break;
                                                case WindowsPrivateResourceIndexerNative.ResourceValueType.Utf8String:
                                                case WindowsPrivateResourceIndexerNative.ResourceValueType.Utf8StringLegacy:
                                                    ueChildName = System.Text.Encoding.UTF8.GetString(data).TrimEnd('\0'); break;
                                                case WindowsPrivateResourceIndexerNative.ResourceValueType.Utf16String:
                                                case WindowsPrivateResourceIndexerNative.ResourceValueType.Utf16StringLegacy:
                                                    ueChildName = System.Text.Encoding.Unicode.GetString(data).TrimEnd('\0'); break;
                                                case WindowsPrivateResourceIndexerNative.ResourceValueType.PathReference:
                                                    ueChildName = StringConsts.PathRef + data.Length.ToStringBF() + ')'; break;
                                            }
                                        }

                                        // The raw name is projected through ProjectPath, and only
                                        // candidates with a non-empty projected value are kept.
                                        var qualifiedResource = new WindowsPrivateResourceIndexerNative.QualifierValueAndNamedResource(WindowsPrivateResourceIndexerNative.QualifierFactory.ProjectPath(ueChildName));
                                        if (qualifiedResource.QualifiedValue.Length != 0)
                                        {
                                            imageList.Add(qualifiedResource);
                                            #region Qualify with Windows specific attributes
                                            // Each required qualifier of the candidate's set is
                                            // matched by type name, ignoring case, against
                                            // language, contrast, scale and theme, and the
                                            // projected value goes into the matching property.
                                            foreach (var qualifier in decisionInfo.QualifierSets[(int)resourceCandidate.Index].RequiredQualifiers)
                                            {
                                                string qualifierName = qualifier.Type.ToString();
                                                // A qualifier type outside those four is logged as a
                                                // warning and ignored. The candidate stays in the
                                                // list.
                                                if (qualifierName.EqualsOrdinalIgnoreCase(BFAppXConsts.VALUE_QUALIFIER_LANGUAGE)) { qualifiedResource.GetLanguage = WindowsPrivateResourceIndexerNative.QualifierFactory.ProjectPath(qualifier.Value); }
                                                else if (qualifierName.EqualsOrdinalIgnoreCase(BFAppXConsts.VALUE_QUALIFIER_CONTRAST)) { qualifiedResource.GetContrast = WindowsPrivateResourceIndexerNative.QualifierFactory.ProjectPath(qualifier.Value); }
                                                else if (qualifierName.EqualsOrdinalIgnoreCase(BFAppXConsts.VALUE_QUALIFIER_SCALE)) { qualifiedResource.GetScale = WindowsPrivateResourceIndexerNative.QualifierFactory.ProjectPath(qualifier.Value); }
                                                else if (qualifierName.EqualsOrdinalIgnoreCase(BFAppXConsts.VALUE_QUALIFIER_THEME)) { qualifiedResource.GetTheme = WindowsPrivateResourceIndexerNative.QualifierFactory.ProjectPath(qualifier.Value); }
                                                else { dITI.wITl.VITc(StringConsts.IconLoadWTF_UAP_QualifierNotFound + qualifierName, null, BFPublicEnums.BFLogModeEnum.Warn, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true); }
                                            }
                                            #endregion
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion

                // When the worker finds nothing, a blank targetSize by targetSize 32bpp ARGB
                // bitmap is used instead. That blank is still cached, so later calls get it from
                // the cache without searching again.
                var ico = GetIconFromUniversalAppFileWorker(imageList, appDotFullManifestPath, processPath, targetSize, appxLogoStruct.BackgroundWindows11, reason, out imageFilename, themeWindowsUi);
                if (ico.IsEmpty())
                {
                    ico = new BitmapWrapper(targetSize, targetSize, PixelFormat.Format32bppArgb);
                }
                // The key is checked again under the write lock because another caller may have
                // stored it since the read check. The cache holds a Clone, and the caller gets the
                // original.
                using (SInd.Lock(StringConsts.IconCacheLockWrite, null))
                {
                    if (!VInX.ContainsKey(GetUniversalIconCacheKey(cacheProcessPath, universalAppId, targetSize, themeWindowsUi)))
                    {
                        VInX.Add(GetUniversalIconCacheKey(cacheProcessPath, universalAppId, targetSize, themeWindowsUi), ico.Clone());
                        dITI.wITl.VITc($"{StringConsts.IconLoadCacheUpdate}{reason} // {imageFilename} --> {GetUniversalIconCacheKey(cacheProcessPath, universalAppId, targetSize, themeWindowsUi)}", null, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                    }
                }

                return ico;
            }
            catch (Exception ex)
            {
                // Any exception is logged and an empty bitmap is returned with the exception text
                // in imageFilename. Nothing is cached in this case.
                dITI.wITl.VITc(StringConsts.IconLoadFailure + reason, ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                imageFilename = StringConsts.Exception + ex.Es9(false, true, true);
                return new BitmapWrapper();
            }
        }
        /// <summary>
        /// Searches in strict priority order: every scale, theme, language and candidate is tried
        /// for the first contrast value before the second contrast value is tried. The first
        /// candidate whose four qualifiers all match, whose file exists and whose bitmap loads
        /// wins. A failed load is logged and the search goes on.
        /// </summary>
        private static BitmapWrapper GetIconFromUniversalAppFileWorker(List<WindowsPrivateResourceIndexerNative.QualifierValueAndNamedResource> images, string fileManifestXML, string processPath, int targetSize, Color backgroundColourIfNeeded, string reason, out string imageFilename, BFPublicEnums.WindowsColourThemeEnum themeWindowsUi)
        {
            try
            {
                // Repeats the version guard, but here a too-old system gives imageFilename an
                // empty string.
                if (global::GarneNix.OS.GetWindowsVersion() < BFPublicEnums.BFOSVersionEnum.Win8_1) { imageFilename = ""; return new BitmapWrapper(); }

                foreach (string contrastToFind in GetContrastQualifiersToFind(themeWindowsUi, processPath))
                {
                    foreach (string langToFind in GetLanguageQualifiersToFind(themeWindowsUi))
                    {
                        foreach (string themeToFind in GetThemeQualifiersToFind(targetSize))
                        {
                            foreach (string scaleToFind in GetScaleQualifiersToFind())
                            {
                                foreach (var icon in images)
                                {
                                    if (icon.GetLanguage.EqualsOrdinalIgnoreCase(langToFind) && icon.GetContrast.EqualsOrdinalIgnoreCase(contrastToFind) && icon.GetScale.EqualsOrdinalIgnoreCase(scaleToFind) && icon.GetTheme.EqualsOrdinalIgnoreCase(themeToFind))
                                    {
                                        // The candidate's value is treated as a path relative to
                                        // the manifest's folder.
                                        imageFilename = bIcc.lIcn.Combine(bIcc.lIcn.GetFileFolder(fileManifestXML), icon.QualifiedValue);
                                        if (bIcc.lIcn.sIcU(imageFilename, false))
                                        {
                                            try
                                            {
                                                #region Read bitmap
                                                var imgx = LoadBitmapFromFileTHROWS(imageFilename, false, BFPublicEnums.BFImageEmbeddedColourDataModeEnum.LoadEmbeddedColourData);
                                                // Fills the background only when the theme is Light,
                                                // the colour is not Transparent and the image is all
                                                // white. The original image is disposed after it is
                                                // replaced.
                                                if (themeWindowsUi == BFPublicEnums.WindowsColourThemeEnum.Light && backgroundColourIfNeeded != Color.Transparent && IsAllWhite(imgx))
                                                {
                                                    // Windows "Light" uses the background colour, so will we!
                                                    var h2 = FillImageBackgroundWithColour(false, imgx, backgroundColourIfNeeded);
                                                    STD.DTu.DisposeNeedSetNull(imgx);
                                                    imgx = h2;
                                                }
                                                // Resizes only when the size differs, using the
                                                // FitBestMaintainNoClip mode on a transparent
                                                // background, and disposes the unscaled image. For
                                                // example, a 150 by 150 logo asked for at 48 is
                                                // rescaled, while a 48 by 48 logo is returned as it
                                                // is.
                                                if (imgx.Width != targetSize || imgx.Height != targetSize)
                                                {
                                                    var bitmapFITH2 = ResizeImageTHROWS(false, imageFilename, imgx, Color.Transparent, BFPublicEnums.BFImageColourModeEnum.Normal, new(targetSize, targetSize), BFPublicEnums.BFImageResizeModeEnum.FitBestMaintainNoClip, false, true);
                                                    STD.DTu.DisposeNeedSetNull(imgx);
                                                    return new BitmapWrapper(bitmapFITH2, true);
                                                }
                                                return new BitmapWrapper(imgx, true);
                                                #endregion
                                            }
                                            catch (Exception ex)
                                            {
                                                dITI.wITl.VITc(StringConsts.IconLoadFailureLoadBitmap + imageFilename + StringConsts.IconLoadFailureLoadBitmapAttempt + reason, ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // No candidate matched and loaded, so an empty filename and an empty bitmap are
                // returned.
                imageFilename = "";
                return new BitmapWrapper();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(StringConsts.IconLoadFailureUAP_Loop + reason, ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                imageFilename = "";
                return new BitmapWrapper();
            }
        }
        /// <summary>
        /// Builds the contrast preference order tried by the worker. Windows 11 tries only the
        /// unqualified value. On other versions the order depends on the SYSTEMAPPS_FOLDER and
        /// path-suffix checks, the 2004 version check, and the theme. Every list includes the empty
        /// string, though at a different position in each.
        /// </summary>
        private static string[] GetContrastQualifiersToFind(BFPublicEnums.WindowsColourThemeEnum theme, string processPath)
        {
            if (global::GarneNix.OS.GetWindowsVersion() == BFPublicEnums.BFOSVersionEnum.Win11)
            {
                return [""];
            }
            else if (processPath.tMB(WindowsAppxConsts.SYSTEMAPPS_FOLDER) && processPath.EndsWithOrdinalIgnoreCase(WindowsAppxConsts.BACKGROUND_COLOR_HIGHCONTRAST))
            {
                if (theme == BFPublicEnums.WindowsColourThemeEnum.Light)
                {
                    return [StringConsts.StandardBlack, StringConsts.HighContrastWhite, ""];
                }
                else
                {
                    return [StringConsts.StandardWhite, StringConsts.HighContrastBlack, ""];
                }
            }
            else if (global::GarneNix.OS.IsWindows10_2004_OrHigher())
            {
                return ["", StringConsts.StandardWhite, StringConsts.HighContrastInverse];
            }
            else if (processPath.EndsWithOrdinalIgnoreCase(WindowsAppxConsts.BACKGROUND_COLOR_STANDARD))
            {
                return ["", StringConsts.HighContrastBlack, StringConsts.StandardBlack];
            }
            else if (theme == BFPublicEnums.WindowsColourThemeEnum.Light)
            {
                return [StringConsts.StandardWhite, StringConsts.HighContrastWhite, ""];
            }
            return [StringConsts.StandardBlack, StringConsts.HighContrastBlack, ""];
        }
        /// <summary>
        /// Light theme tries HighContrastSpecial, then StandardBlack, then unqualified. Any other
        /// theme tries HighContrastBlack, then StandardInverse, then unqualified. The empty string
        /// is always the last choice.
        /// </summary>
        private static string[] GetLanguageQualifiersToFind(BFPublicEnums.WindowsColourThemeEnum theme)
        {
            if (theme == BFPublicEnums.WindowsColourThemeEnum.Light)
            {
                return [StringConsts.HighContrastSpecial, StringConsts.StandardBlack, ""];
            }
            return [StringConsts.HighContrastBlack, StringConsts.StandardInverse, ""];
        }
        #endregion
    }
}
