/*
 * Builds a sorted list of .lnk files found in a known folder, each paired with the folder paths
 * read from it as a shell library. The constructor resolves the folder path, hands every search
 * hit to ProcessSearchResult and sorts the collected entries by name. Every failure is logged, not
 * rethrown, so callers may receive a partial or empty list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using ElvoRio;
using static ElvoRio.BFNativeEnums;
using static ElvoRio.BFNativeInterfaces;
using BFClientTools.BFPublicEnums;
using dITI;

namespace GarneNix.Locations
{
    public class SubDirLocations
    {
        /// <summary>
        /// Filled only inside the constructor; entries appear in ascending sAccount order once it
        /// finishes.
        /// </summary>
        public readonly List<SubDirLocationsData> listSubDirs = new List<SubDirLocationsData>();

        public SubDirLocations()
        {
            try
            {
                // The folder is chosen by KIQt.NativeValues.EIQ8; the returned buffer is native
                // memory that this method must free.
                HResultCodesEnum ret = BFNativeMethods.SHGetKnownFolderPath(KIQt.NativeValues.EIQ8,
                    SHGetKnownFolderPathFlags.KF_FLAG_DEFAULT, IntPtr.Zero, out IntPtr wszPath);

                Melvorix.ExceptionHelper.RsC(ret, "", "");

                if (wszPath == IntPtr.Zero)
                {
                    throw new Exception("Obtained path is IntPr of zero.");
                }

                // The string is copied out before the buffer is freed on the next line, so wszPath
                // must not be used after it.
                string sDirectoryPath = Marshal.PtrToStringUni(wszPath) ?? throw new Exception("Obtained path is (string)null");
                Marshal.FreeCoTaskMem(wszPath);

                // Each result found is passed to ProcessSearchResult, which appends to listSubDirs
                // as it goes.
                gInp.AInw.FindFiles(sDirectoryPath, null,
                    false,
                    true,
                    false,
                    ProcessSearchResult);

                // Uses SubDirLocationsData.CompareTo, so the order is a culture-sensitive
                // comparison of sAccount.
                listSubDirs.Sort();

            }
            catch (Exception ex)
            {
                wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Returns true on every path, including skipped files and after a logged exception, so one
        /// bad entry never ends the search.
        /// </summary>
        bool ProcessSearchResult(string pathOnly,
                             string filenameOnly,
                             string fileWithPath,
                             bool isHidden,
                             bool isSystem,
                             bool isDirectory,
                             bool isReparsePoint,
                             bool isFileOffline,
                             DateTime dateCreatedUtc,
                             DateTime dateModifiedUtc,
                             DateTime dateAccessedUtc,
                             long fileSize)
        {
            try
            {
                // Any file whose extension does not match ".lnk" is skipped here.
                if (!qMW.QM4.EqualsOrdinalIgnoreCase(bIcc.lIcn.GetFileExtension(fileWithPath).CIeo, new[] { ".lnk" }))    // shortcut
                {
                    return true;
                }

                HResultCodesEnum ret = BFNativeMethods.SHCreateItemFromParsingName(fileWithPath, IntPtr.Zero, new Guid(BFNativeConstants.Guid_IShellItem), out IShellItem shellItem);

                Melvorix.ExceptionHelper.esD(ret, "", "");

                if (shellItem == null)
                {
                    throw new Exception("Obtained shell item is null.");
                }

                // The library object is disposed when this method exits, after all folders have
                // been read from it.
                using var shellLibrary = BFNativeInterfaceHelpers.GetIShellLibrary(true);

                Melvorix.ExceptionHelper.esD(shellLibrary.kIJ3().LoadLibraryFromItem(shellItem, 0u), "", "");

                Guid riid = new Guid(BFNativeConstants.Guid_IShellItemArray);
                // Yields a shell item array of the library's folders; its count bounds the loop
                // below.
                Melvorix.ExceptionHelper.esD(shellLibrary.kIJ3().GetFolders(1u, ref riid, out IShellItemArray ppv), "", "");

                if (ppv == null)
                {
                    throw new Exception("Obtained folder array is null.");
                }

                Melvorix.ExceptionHelper.esD(ppv.GetCount(out uint cItems), "", "");

                // Adding the entry before the folder loop means a library whose folders all fail
                // still appears, with an empty listTargetFolders. Example: "  Work .lnk" gives
                // sAccount "Work".
                SubDirLocationsData subDirLocationsData = new SubDirLocationsData(Path.GetFileNameWithoutExtension(fileWithPath).ToString().Trim(), fileWithPath);

                listSubDirs.Add(subDirLocationsData);

                for (uint folderNumber = 0; folderNumber < cItems; folderNumber++)
                {
                    // Items that fail to load or come back null are skipped, so listTargetFolders
                    // can hold fewer than cItems paths.
                    if (ppv.GetItemAt(folderNumber, out IShellItem? tempShellItem) != BFNativeConstants.S_OK)
                    {
                        continue;
                    }

                    if (tempShellItem == null)
                    {
                        continue;
                    }

                    if (tempShellItem.GetDisplayName(IShellItemDisplayNameEnum.FILESYSPATH, out string? libraryLocation) == BFNativeConstants.S_OK)
                    {
                        // Blank paths are dropped, but kept paths are stored untrimmed.
                        if (libraryLocation != null && libraryLocation.Trim().Length > 0)
                        {
                            subDirLocationsData.listTargetFolders.Add(libraryLocation);
                        }
                    }

                    tempShellItem = null;
                }

                ppv = null;
            }
            catch (Exception ex)
            {
                wITl.VITc("PAGE IgnoreList>>UC_AddEditDetailAppFileListV2>>ProcessSearchResult " + fileWithPath, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
            return true;
        }


        /// <summary>
        /// One shell library file and the folder paths it lists; ordered by sAccount for sorting.
        /// </summary>
        public class SubDirLocationsData : IComparable<SubDirLocationsData>
        {
            public readonly string sAccount = "";           // File name without extension
            public readonly string sLnkLongpath = "";       // File long path
            public readonly List<string> listTargetFolders;            // Folder locations held by the library

            internal SubDirLocationsData(string sAccount, string sLnkLongpath)
            {
                listTargetFolders = new List<string>();
                this.sAccount = sAccount;
                this.sLnkLongpath = sLnkLongpath;
            }

            public int CompareTo(SubDirLocationsData? other)
            {
                // A null other compares as smaller, so null entries sort first.
                if (other is null)
                {
                    return 1;
                }
                return sAccount.CompareTo(other.sAccount);
            }

            public override string ToString()
            {
                return $"{sAccount}, {sLnkLongpath}, ";
            }
        }
    }
}
