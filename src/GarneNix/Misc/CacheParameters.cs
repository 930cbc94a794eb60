/*
 * Holds the identity of one cached API result and turns it into a place on disk. The constructors
 * trim the inputs and choose the expiry window. GetFilePath hashes function, key and ExtraKey into
 * a file name inside the folder that CacheHelper resolves for CacheName.
 */
namespace GarneNix.Misc
{
    public class CacheParameters
    {
        internal readonly string ApiFunction;
        internal readonly string CacheKey;
        internal readonly string CacheName;
        /// <summary>
        /// Expiry window that CacheHelper.ReadCacheItemWithExpiry checks against; it is 480 unless
        /// the constructor received a larger-than-5 value.
        /// </summary>
        internal readonly uint CacheOverrideTimeMinutes;
        /// <summary>
        /// Not readonly, so it can be set after construction; because it is part of the hashed file
        /// name, changing it points the same parameters at a different file.
        /// </summary>
        internal string ExtraKey;

        /// <summary>For an API call: the function's name is the apiFunction (and, when cacheName is blank, the cache name).</summary>
        public CacheParameters(BFPublicEnums.BFAPIFunctionEnum apiFunction, string cacheKey, string cacheName = "", uint cacheOverrideTimeMinutes = 0u)
            : this(apiFunction.ToString(), cacheKey, cacheName, cacheOverrideTimeMinutes)
        {
        }

        public CacheParameters(string apiFunction, string cacheKey, string cacheName = "", uint cacheOverrideTimeMinutes = 0u)
        {
            ApiFunction = "";
            CacheKey = "";
            CacheName = "";
            CacheOverrideTimeMinutes = 480u;
            ExtraKey = "";
            // These assignments overwrite the defaults above; each input is converted and trimmed,
            // so surrounding whitespace never changes the folder or the hash.
            ApiFunction = G9H.L9r.ToString(apiFunction).Trim();
            CacheKey = G9H.L9r.ToString(cacheKey).Trim();
            CacheName = G9H.L9r.ToString(cacheName).Trim();
            // A blank cache name falls back to apiFunction as passed in, untrimmed, so all entries
            // for one function share a folder.
            if (CacheName.Length == 0)
            {
                CacheName = apiFunction.ToString();
            }

            // Values of 5 or less, including the default 0, are ignored: 3 keeps 480, while 10
            // gives 10.
            if (cacheOverrideTimeMinutes > 5u)
            {
                CacheOverrideTimeMinutes = cacheOverrideTimeMinutes;
            }
        }

        /// <summary>
        /// Directory Path of where this object belongs
        /// </summary>
        [zcq.Gca]
        public string GetDirectoryPath(zIfU.BFData bfData)
        {
            return GarneNix.Shared.CacheHelper.GetCacheFolderPath(bfData, CacheName);
        }

        /// <summary>
        /// Sha1 File Path of where this object should be
        /// </summary>
        [zcq.Gca]
        public string GetFilePath(zIfU.BFData bfData)
        {
            // Function, key and ExtraKey are joined with fixed separators before hashing, and the
            // hash value then gets a fixed suffix, so the file name has one shape whatever
            // characters the key holds.
            return System.IO.Path.Combine(GetDirectoryPath(bfData), ElvoRio.BFHashSha1.HashValue(ApiFunction + InH5.AnHh.KnQX(2031472895 ^ 1165764323 ^ BnLs.inLf.pn4Q.SnW4) + CacheKey + InH5.AnHh.KnQX(2128409294 ^ 1080323012 ^ BnLs.inLf.pn4Q.Gn4D) + ExtraKey, default(System.Text.Encoding)).Value + InH5.AnHh.KnQX(-1409282273 ^ -1017512224 ^ BnLs.inLf.pn4Q.sn4E));
        }
    }
}
