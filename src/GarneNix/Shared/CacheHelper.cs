/*
 * Stores and retrieves text results as files in per-name cache folders under local application
 * data, using CacheParameters to locate each file. SaveCacheItem writes a header of the current
 * UTC year, month, day, hour and minute, followed by the data. ReadCacheItemWithExpiry parses that
 * header back, rejects entries dated in the future or older than the expiry window, and removes
 * bad or stale files through DeleteCacheItem. ClearCacheFolder empties a whole cache name at once.
 * Each public method that does file work catches and logs its own exceptions, so callers get an
 * empty result or nothing rather than a thrown error.
 */
using System;
using System.IO;
using System.Text;
using GarneNix.Misc;

namespace GarneNix.Shared
{
    public abstract class CacheHelper
    {
        /// <summary>
        /// Get the path to the cache folder for the given cache name.
        /// </summary>
        [zcq.Gca]
        public static string GetCacheFolderPath(zIfU.BFData bfData, string cacheName)
        {
            // Saves, reads and clears all reach the folder through this lookup, directly or
            // through GetDirectoryPath, so they agree on where a cache name lives.
            return MUK.DUB.XUw(bfData, ElvoRio.BFPublicEnums.GetSystemFolderModeEnum.AppDataLocal, false, cacheName, true);
        }

        /// <summary>
        /// Returns without writing or logging when the parameters, name or key are missing, or when
        /// the data is null or trims to nothing, so an empty result is never cached.
        /// </summary>
        public static void SaveCacheItem(zIfU.BFData bfData, CacheParameters cacheParameters, string data)
        {
            var cachePath = default(string);
            try
            {
                if (cacheParameters == null)
                {
                    return;
                }

                if (string.IsNullOrWhiteSpace(cacheParameters.CacheName))
                {
                    return;
                }

                if (cacheParameters.CacheKey.Length == 0)
                {
                    return;
                }

                if (data == null)
                {
                    return;
                }

                // Trimming before the length check makes whitespace-only data count as empty.
                data = data.Trim();
                if (data.Length == 0)
                {
                    return;
                }

                dITI.wITl.VITc(string.Concat(InH5.AnHh.KnQX(1641767670 ^ 1851504415 ^ BnLs.inLf.pn4Q.Fn4V), cacheParameters.GetFilePath(bfData), InH5.AnHh.KnQX(1771785018 ^ 1525295614 ^ BnLs.inLf.pn4Q.VnWg), cacheParameters.ApiFunction, InH5.AnHh.KnQX(-1107516937 ^ -444476527 ^ BnLs.inLf.pn4Q.An4B), qMW.QM4.TruncateLongEnd(cacheParameters.CacheKey, 250L), InH5.AnHh.KnQX(1901625209 >> 3 ^ 28039758 ^ BnLs.inLf.pn4Q.Fn4V)), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1909027890 >> 1 ^ -1323783656 ^ BnLs.inLf.pn4Q.Rn47), InH5.AnHh.KnQX(unchecked(1386257124 - -533833881) ^ 460826253 ^ BnLs.inLf.pn4Q.lnWs), 49);
                // The folder is created first so that the existence check and the write below have
                // a folder to work in.
                bIcc.lIcn.CreateFolderIfNeeded(cacheParameters.GetDirectoryPath(bfData));
                // If sIcU reports true for the file path, the existing entry is deleted with a 500
                // wait, so the new entry replaces the old one.
                if (bIcc.lIcn.sIcU(cacheParameters.GetFilePath(bfData), false))
                {
                    bIcc.lIcn.DeleteFileWithWait(cacheParameters.GetFilePath(bfData), new decimal(500));
                }

                // The header is built from UTC time one field at a time, with a separator string
                // after each field; seconds are not stored, so the reader rebuilds the time with 0
                // seconds.
                var now = DateTime.UtcNow;
                cachePath = string.Concat(o5T.t5X.e52(now.Year, null), InH5.AnHh.KnQX(-189008690 ^ -1681736660 ^ BnLs.inLf.pn4Q.anLK));
                now = DateTime.UtcNow;
                cachePath = string.Concat(cachePath, o5T.t5X.e52(now.Month, null), InH5.AnHh.KnQX(~-1914128872 ^ 1913605401 ^ BnLs.inLf.pn4Q.VnWS));
                now = DateTime.UtcNow;
                cachePath = string.Concat(cachePath, o5T.t5X.e52(now.Day, null), InH5.AnHh.KnQX(-745913582 ^ -1946734548 ^ BnLs.inLf.pn4Q.An4B));
                now = DateTime.UtcNow;
                cachePath = string.Concat(cachePath, o5T.t5X.e52(now.Hour, null), InH5.AnHh.KnQX(1114268477 << 6 ^ -325074662 ^ BnLs.inLf.pn4Q.KnWT));
                now = DateTime.UtcNow;
                cachePath = string.Concat(cachePath, o5T.t5X.e52(now.Minute, null), InH5.AnHh.KnQX(-997252079 << 5 ^ -226204904 ^ BnLs.inLf.pn4Q.LnLm));
                // The data follows the minute field directly, which is why the reader takes the
                // data from the sixth split part onward.
                cachePath += data;
                bIcc.lIcn.WriteAllText(cacheParameters.GetFilePath(bfData), cachePath, Encoding.Unicode, true);
            }
            catch (Exception ex)
            {
                // Failures anywhere in the save, including path hashing and folder creation, are
                // logged and swallowed.
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1717301895 >> 3 ^ 1873518108 ^ BnLs.inLf.pn4Q.LnLm), InH5.AnHh.KnQX(-298144049 << 2 ^ -1646504275 ^ BnLs.inLf.pn4Q.YnLz), 72);
            }
        }

        /// <summary>
        /// Read from cache folder.  Returns blank string if no results.  Deletes cache item if no results or older than its cache time.
        /// </summary>
        [zcq.Gca]
        public static string ReadCacheItemWithExpiry(zIfU.BFData bfData, string cacheName, string apiFunction, string cacheKey, uint cacheOverrideTimeMinutes)
        {
            // Wraps the loose values in CacheParameters, so a blank cacheName falls back to
            // apiFunction and an expiry of 5 or less becomes 480.
            return ReadCacheItemWithExpiry(bfData, new CacheParameters(apiFunction, cacheKey, cacheName, cacheOverrideTimeMinutes));
        }

        [zcq.Gca]
        public static string ReadCacheItemWithExpiry(zIfU.BFData bfData, string cacheName, ElvoRio.BFPublicEnums.BFAPIFunctionEnum apiFunction, string cacheKey, uint cacheOverrideTimeMinutes)
        {
            // Passes the enum's name as a string, which gives the same parameters as the
            // enum-taking constructor.
            return ReadCacheItemWithExpiry(bfData, new CacheParameters(apiFunction.ToString(), cacheKey, cacheName, cacheOverrideTimeMinutes));
        }

        [zcq.Gca]
        public static string ReadCacheItemWithExpiry(zIfU.BFData bfData, CacheParameters cacheParameters)
        {
            var strArray = default(string[]);
            var date = default(DateTime);
            var str1 = default(string);
            try
            {
                if (cacheParameters == null)
                {
                    return "";
                }

                if (string.IsNullOrWhiteSpace(cacheParameters.CacheName) || cacheParameters.CacheKey.Length == 0)
                {
                    return "";
                }

                // A missing file is a plain miss: it is neither logged nor deleted.
                if (!bIcc.lIcn.sIcU(cacheParameters.GetFilePath(bfData), false))
                {
                    return "";
                }

                // The whole file is split, so the data itself may produce several parts;
                // RemoveEmptyEntries drops empty segments, including any inside the data.
                strArray = File.ReadAllText(cacheParameters.GetFilePath(bfData), Encoding.UTF8).Trim().Split(new string[] { InH5.AnHh.KnQX(1219370206 >> 2 ^ 1544936649 ^ BnLs.inLf.pn4Q.TnWW) }, StringSplitOptions.RemoveEmptyEntries);
                // Fewer than six parts means the five time fields and at least one data part are
                // not all present, so the file is treated as corrupt and removed.
                if (strArray.Length < 6)
                {
                    DeleteCacheItem(bfData, cacheParameters, InH5.AnHh.KnQX(1901625209 >> 3 ^ 238226207 ^ BnLs.inLf.pn4Q.VnWS));
                    return "";
                }

                // Parts 0 to 4 are year, month, day, hour and minute, with seconds fixed at 0; an
                // out-of-range value makes the DateTime constructor throw, which the catch below
                // handles.
                date = new DateTime(G9H.L9r.A9B(strArray[0]), G9H.L9r.A9B(strArray[1]), G9H.L9r.A9B(strArray[2]), G9H.L9r.A9B(strArray[3]), G9H.L9r.A9B(strArray[4]), 0);
                // A time later than now cannot come from a normal save, since the header is
                // written from the UTC clock, so such a file is discarded.
                if (date > DateTime.UtcNow)
                {
                    DeleteCacheItem(bfData, cacheParameters, InH5.AnHh.KnQX(~1698837438 ^ -206034825 ^ BnLs.inLf.pn4Q.lnWs));
                    return "";
                }

                // Expiry check: with a 480-minute window and a stored 08:00, a read at 16:00 keeps
                // the entry because the cutoff 08:00 is not later than it, but a read at 16:01
                // deletes it because the cutoff is 08:01.
                if (date < DateTime.UtcNow.AddMinutes(-(double)cacheParameters.CacheOverrideTimeMinutes))
                {
                    DeleteCacheItem(bfData, cacheParameters, InH5.AnHh.KnQX(681608544 >> 1 ^ 576511970 ^ BnLs.inLf.pn4Q.znWL));
                    return "";
                }

                str1 = "";
                // Parts from index 5 onward are the data; they are rejoined with a joiner string
                // between them, so no joiner goes before the first part.
                for (int i = 5; i < strArray.Length; i++)
                {
                    if (str1.Length > 0)
                    {
                        str1 += InH5.AnHh.KnQX(921100232 ^ 564918777 ^ BnLs.inLf.pn4Q.fn4x);
                    }

                    str1 += strArray[i];
                }

                str1 = str1.Trim();
                // A file whose data parts trim to nothing is removed as a useless entry.
                if (str1.Length == 0)
                {
                    DeleteCacheItem(bfData, cacheParameters, InH5.AnHh.KnQX(-680101930 << 1 ^ -2136464588 ^ BnLs.inLf.pn4Q.bn42));
                    return "";
                }

                // The age in days feeds only the hit log line and does not affect the returned
                // text.
                var ageDays = DateTime.UtcNow.Subtract(date).TotalDays;
                dITI.wITl.VITc(string.Concat(InH5.AnHh.KnQX(unchecked(1001908837 + 1976675840) ^ -756450833 ^ BnLs.inLf.pn4Q.LnLm), cacheParameters.CacheName, InH5.AnHh.KnQX(-230138159 ^ -1659786012 ^ BnLs.inLf.pn4Q.sn4E), cacheParameters.ApiFunction, InH5.AnHh.KnQX(~1698837438 ^ -2013947188 ^ BnLs.inLf.pn4Q.Ln4p), ageDays.ToString(InH5.AnHh.KnQX(-252404653 ^ -1712228197 ^ BnLs.inLf.pn4Q.lnWs)), InH5.AnHh.KnQX(-230138159 ^ -219847279 ^ BnLs.inLf.pn4Q.anLi), cacheParameters.CacheKey), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-997252079 << 5 ^ -226204704 ^ BnLs.inLf.pn4Q.LnLm), InH5.AnHh.KnQX(~-830590478 ^ 719847266 ^ BnLs.inLf.pn4Q.qnWE), 146);
                return str1;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(282449369 ^ 1592495839 ^ BnLs.inLf.pn4Q.TnWW), InH5.AnHh.KnQX(unchecked(1212185706 - 2020493549) ^ -1544019256 ^ BnLs.inLf.pn4Q.Pn4q), 151);
                // Any exception, such as a non-numeric header field, is logged and reported as a
                // miss, and the file is left in place.
                return "";
            }
        }

        /// <summary>
        /// Delete cache file quietly, trying up to 500 milliseconds
        /// </summary>
        private static void DeleteCacheItem(zIfU.BFData bfData, CacheParameters cacheParameters, string reason)
        {
            // Logs the reason before checking the file, so the deletion is recorded even when the
            // file is already gone; errors are logged and not rethrown.
            try
            {
                if (cacheParameters == null)
                {
                    return;
                }

                dITI.wITl.VITc(cacheParameters.CacheName + InH5.AnHh.KnQX(-185926398 ^ -1882474637 ^ BnLs.inLf.pn4Q.rnWv) + cacheParameters.ApiFunction + InH5.AnHh.KnQX(-539085880 ^ -1926833233 ^ BnLs.inLf.pn4Q.Wn4R) + reason, null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(~-2047566632 ^ 244367287 ^ BnLs.inLf.pn4Q.tnLM), InH5.AnHh.KnQX(1835433888 ^ -896263182 ^ -1724927215 ^ BnLs.inLf.pn4Q.Sn4H), 163);
                if (!bIcc.lIcn.sIcU(cacheParameters.GetFilePath(bfData), false))
                {
                    return;
                }

                bIcc.lIcn.DeleteFileWithWait(cacheParameters.GetFilePath(bfData), new decimal(500));
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1126882936 ^ 1060865868 ^ 157899886 ^ BnLs.inLf.pn4Q.cn4i), InH5.AnHh.KnQX(~1022739090 ^ -10237567 ^ BnLs.inLf.pn4Q.SnW4), 178);
            }
        }

        /// <summary>
        /// Clears cache in the given folder.
        /// </summary>
        public static void ClearCacheFolder(zIfU.BFData bfData, string cacheName, string reason)
        {
            try
            {
                // Uses the same folder lookup as CacheParameters.GetDirectoryPath, so it removes
                // the entries of every parameter set whose CacheName equals cacheName.
                var folderPath = GetCacheFolderPath(bfData, cacheName);
                dITI.wITl.VITc(cacheName + InH5.AnHh.KnQX(-1064210425 ^ -1874579482 ^ BnLs.inLf.pn4Q.UnWX) + reason, null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1844291292 ^ -802169760 ^ BnLs.inLf.pn4Q.hnWd), InH5.AnHh.KnQX(-185926398 ^ -198055160 ^ BnLs.inLf.pn4Q.FnWl), 194);
                // If dIcS reports false for the folder, nothing is deleted, though the reason has
                // already been logged.
                if (!bIcc.lIcn.dIcS(folderPath, false))
                {
                    return;
                }

                // Each file that GetFiles returns for the fixed pattern is deleted in turn with a
                // 500 wait; the folder itself is left in place.
                foreach (var file in bIcc.lIcn.GetFiles(folderPath, InH5.AnHh.KnQX(-230338834 ^ -15822804 ^ BnLs.inLf.pn4Q.Nn4J), true, 0))
                {
                    bIcc.lIcn.DeleteFileWithWait(file, new decimal(500));
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop, so files after the failing one remain; it is then
                // logged rather than thrown.
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(1386257124 - -533833881) ^ 156680828 ^ BnLs.inLf.pn4Q.WnLy), InH5.AnHh.KnQX(~1619615880 ^ -2045534334 ^ BnLs.inLf.pn4Q.cnWU), 206);
            }
        }
    }
}
