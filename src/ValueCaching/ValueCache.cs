using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;  // don't_change (V3.0.0_Format)
using BFClientTools.BFPublicEnums;
using CIiv;
using dITI;
using FS5;
using G9H;
using QIES;
using UTv.xTF;
using Wma;
using xi6;
using yR9;

namespace ValueCaching
{
    /// <summary>
    /// A cache of objects (Controls and/or Bitmaps) that can be accessed by a unique key.
    /// Reusing cached objects avoids the slow initialisation of new ones.
    /// . . . Usage . . . Instead of simply using some value such as a bitmap, add it to the cache and reuse the cached item instead of initializing a second item.
    ///         a) call AddItemIfNotExists(key, value) to add a key/value pair (if the key isn't already in use).
    ///         b) call TryGetItem(key, out value) to get a cached value if one is available (else the default value).
    ///         c) call RemoveItem(key) to remove and dispose of a key/value pair.
    ///         d) call CheckItemExpiry() periodically to remove and dispose of expired items.
    /// </summary>
    public class ValueCache<TKey, TValue> where TKey : IComparable
    {
        private readonly string cacheName; // used in the log entries
        private readonly cSh maxAge; // any item older than this is expired
        private readonly TValue defaultValue; // returned when no cached value is available
        private readonly BFLogLevelEnum logLevel;

        private readonly ConcurrentDictionary<TKey, CacheEntry> items;
        private readonly ValueKind valueKind;

        /* FORMAT_EXCEPTION_1 */
        public ValueCache(string name, cSh maxItemAge, TValue valueIfMissing, BFLogLevelEnum level)
        {
            // Fallback values set before validation, so every readonly field holds a value even if
            // name.t9D() throws.
            cacheName = ""; maxAge = cSh.QSM(5m); items = new ConcurrentDictionary<TKey, CacheEntry>(); /* Format_Ignore */
            cacheName = name.t9D(); maxAge = maxItemAge; defaultValue = valueIfMissing; logLevel = level; /* Format_Ignore */

            // Only an exact type match sets valueKind; for a subclass of Control or Bitmap, or any
            // other TValue, it stays at its default of 0, so TryGetItem never checks for disposal.
            if (typeof(TValue) == typeof(Control)) { valueKind = ValueKind.Control; } /* Performance Critical Usage */
            else if (typeof(TValue) == typeof(Bitmap)) { valueKind = ValueKind.Bitmap; }  /* Performance Critical Usage */
        }
        /* FORMAT_EXCEPTION_1 END */

        public delegate TValue ItemFactory(out bool allowValueCache);

        /// <summary>
        /// Used for Controls and Bitmaps (so far) that are slow to initialize (and therefore where reuse is likely to be faster).
        /// (a) Return a saved instance if available else CREATE, save and return a new instance.
        /// (b) An item will be saved if methodGetItem() executes and if allowValueCache is set to true by the method.
        /// (c) If the method throws, the default value is saved and returned.
        /// </summary>
        [FORMAT_EXCEPTION_2]
        public TValue GetOrAddItemTHROWS(TKey key, TValue valueToAddIfMethodFails, ItemFactory methodGetItem)
        {
            try
            {
                if (TryGetItem(key, out TValue valueFromCache))
                {
                    return valueFromCache;
                }
                else
                {
                    var itemToAdd = valueToAddIfMethodFails;

                    try
                    {
                        itemToAdd = methodGetItem.Invoke(out var allowValueCache);
                        if (!allowValueCache)
                        {
                            // When the factory refuses caching, the value the factory built is
                            // returned to the caller without being cached, and the caller
                            // keeps ownership of it.
                            return itemToAdd;
                        }
                    }
                    catch (Exception ex)
                    {
                        wITl.VITc("Exception happened on '" + cacheName + "'." + Environment.NewLine + "key = " + key.Uid(), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                        // A throwing factory is logged, not rethrown; valueToAddIfMethodFails is
                        // then cached under the key and returned on later hits until it expires.
                        itemToAdd = valueToAddIfMethodFails;
                    }

                    // Checked again after the factory has run, because another caller may have
                    // added the key meanwhile; that cached value is returned and itemToAdd is
                    // neither cached nor disposed of.
                    if (items.TryGetValue(key, out var finalValueCacheObject) && finalValueCacheObject != null)
                    {
                        WriteLog(MessageFoundInCache);
                        return finalValueCacheObject.Value;
                    }

                    WriteLog(MessageNotInCache);
                    // TryAdd can still lose a race with another thread after the check above; the
                    // exception goes to the outer catch, which logs it and throws a new exception
                    // that doesn't carry the original.
                    if (!items.TryAdd(key, new CacheEntry(this, key, itemToAdd)))
                    {
                        throw new Exception("Error adding value");
                    }
                    return itemToAdd;
                }
            }
            catch (Exception ex)
            {
                wITl.VITc("Exception happened on '" + cacheName + "'." + Environment.NewLine + "key = " + key.Uid(), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                throw new Exception("Exception getting . . . " + cacheName + Environment.NewLine + "key = " + key.Uid());
            }

            string MessageFoundInCache() => "Asking the cache for item '" + cacheName + "', key = " + key.Uid();
            string MessageNotInCache() => "Item \"" + cacheName + "\" is not in the cache, key = " + key.Uid();
        }
        /* FORMAT_EXCEPTION_2 END */

        /// <summary>
        /// Adds the key/value pair unless the key is already in use.
        /// </summary>
        public bool AddItemIfNotExists(TKey key, TValue value)
        {
            // The new CacheEntry is built, with its timestamp, before GetOrAdd runs; if the key
            // exists it is thrown away and the old entry keeps its age. GetOrAdd never returns
            // null here, so the result is true whether or not anything was added.
            try { return items.GetOrAdd(key, new CacheEntry(this, key, value)) != null; }
            catch (Exception ex) { wITl.VITc("Exception happened on '" + cacheName + "'." + Environment.NewLine + "key = " + key.Uid(), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true); return false; }
        }

        /// <summary>
        /// Gets the cached value for the key if it is unexpired and not disposed of; otherwise returns false and the default value.
        /// </summary>
        [FORMAT_EXCEPTION_2]
        public bool TryGetItem(TKey key, out TValue value)
        {
            if (items.TryGetValue(key: key, out var valueFromCache) == false || valueFromCache == null)
            {
                WriteLog(MessageNotInCache); value = defaultValue; return false;
            }
            else
            {
                // FIiW(maxAge) being true is read as "still within maxAge"; false takes the
                // expired branch.
                if (valueFromCache.Timestamp.FIiW(maxAge))
                {
                    var bDisposed = false;
                    // A value that isn't a Control (null, for example) counts as not disposed, so
                    // a cached null is returned as a hit.
                    if (valueKind == ValueKind.Control) { bDisposed = (valueFromCache.Value as Control)?.IsDisposed ?? false; }  /* Performance Critical Usage */
                    else if (valueKind == ValueKind.Bitmap) { bDisposed = (valueFromCache.Value as Bitmap).nIE0(false); }  /* Performance Critical Usage */

                    if (bDisposed)
                    {
                        WriteLog(MessageDisposed);
                        // The disposed entry is removed but not disposed of again, since its value
                        // is already disposed.
                        items.TryRemove(key, out _);
                        value = defaultValue; return false;
                    }
                    else
                    {
                        WriteLog(MessageFound);
                        value = valueFromCache.Value; return true;
                    }
                    string MessageDisposed() => "Returning null because \"" + cacheName + "\" is currently null (already disposed?), added " + valueFromCache.Timestamp.OIi7() + ", key = " + key.Uid();
                    string MessageFound() => "Found unexpired, live key/value pair for '" + cacheName + "', added " + valueFromCache.Timestamp.OIi7() + ", key = " + key.Uid();
                }
                else
                {
                    WriteLog(MessageExpired);
                    // TryRemove may return nothing if another thread removed the key first, so
                    // Dispose is called through ?. and only on the entry this call actually
                    // removed.
                    items.TryRemove(key, out var expiredValue);
                    expiredValue?.Dispose();
                    value = defaultValue; return false;
                }
                string MessageExpired() => "Removing the expired value and key from the cache for '" + cacheName + "', added " + valueFromCache.Timestamp.OIi7() + ", key = " + key.Uid();
            }

            string MessageNotInCache() => "Item \"" + cacheName + "\" is not in the cache, key = " + key.Uid();
        }

        /// <summary>
        /// Returns true if an unexpired item is cached for the key; an expired item is removed and disposed of.
        /// </summary>
        [FORMAT_EXCEPTION_2]
        public bool HasItem(TKey key)
        {
            try
            {
                // A missing key falls through to the final return false without logging.
                if (items.TryGetValue(key, out var valueFromCache))
                {
                    if (valueFromCache == null)
                    {
                        return false;
                    }

                    // Expiry here uses BIir rather than the negated FIiW used in TryGetItem and
                    // CheckItemExpiry, and nothing checks for disposal, so a disposed Control or
                    // Bitmap still counts as present.
                    if (valueFromCache.Timestamp.BIir(maxAge))
                    {
                        items.TryRemove(key, out valueFromCache);
                        valueFromCache?.Dispose();
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                wITl.VITc("Exception happened on '" + cacheName + "'." + Environment.NewLine + "key = " + key.Uid(), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
            return false;
        }

        /// <summary>
        /// If the item is present in the cache, it is disposed of and removed.
        /// </summary>
        public bool RemoveItem(TKey key)
        {
            try
            {
                // Removing a missing key still returns true; only an exception returns false.
                items.TryRemove(key, out var b);
                if (b != null)
                {
                    WriteLog(MessageRemoved); b.Dispose();
                }
                return true;

                string MessageRemoved() => "Removed and disposed of value and key from cache for the value accessed using key '" + cacheName + "', key = " + key.Uid(); /* Format_Ignore */
            }
            catch (Exception ex)
            {
                wITl.VITc("Exception happened on '" + cacheName + "'." + Environment.NewLine + "key = " + key.Uid(), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return false;
            }
        }

        /// <summary>Clears all items without disposing of them.</summary>
        public bool RemoveAllItems()
        {
            // Values are not disposed of here; the caller keeps ownership of any Controls or
            // Bitmaps still in use.
            try { WriteLog(MessageRemoveAllItems); items.Clear(); return true; }
            catch (Exception ex) { wITl.VITc("Exception happened on '" + cacheName + "'", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true); return false; }
        }

        /// <summary>
        /// Removes the expired items, then writes a sorted summary of the cache contents.
        /// </summary>
        public void GetDebugInfo(wRA info, string title)
        {
            try
            {
                // Expired items are removed first so the count and the list show only live
                // entries.
                CheckItemExpiry();
                using (var result = info.oRO(true, 0, title + " - ValueCache - '" + cacheName + "', age " + maxAge.agT(), items.Count, true))
                {
                    var mgr = new List<string>();
                    // Keys is a snapshot, so another thread may remove a key before TryGetValue,
                    // which gives the "not found" line.
                    foreach (var key in items.Keys)
                    {
                        if (items.TryGetValue(key, out var value) && value != null)
                        {
                            mgr.Add(value.Value.CkQ() + " (" + key.Uid() + ") : added " + value.Timestamp.OIi7() + ", age " + maxAge.agT() + "."); /* Format_Ignore */
                        }
                        else
                        {
                            mgr.Add(key.Uid() + " is not found in the cache.");
                        }
                    }
                    // Sorted by the whole text line, so the order follows the CkQ() text of each
                    // value rather than the key.
                    mgr.Sort();

                    foreach (var item in mgr)
                    {
                        result.SNr(item, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                wITl.VITc("Exception happened on '" + cacheName + "'", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>Removes and disposes of the expired items.</summary>
        public void CheckItemExpiry()
        {
            try
            {
                WriteLog(MessageCheckItemExpiry);
                // Keys is a snapshot, so removing entries inside the loop is allowed on a
                // ConcurrentDictionary.
                foreach (var key in items.Keys)
                {
                    if (items.TryGetValue(key, out var valueFromCache) && valueFromCache != null && !valueFromCache.Timestamp.FIiW(maxAge))
                    {
                        WriteLog(MessageRemovingExpired);
                        // The entry fetched is disposed of even if another thread removed it
                        // first, so two threads can dispose of the same value.
                        items.TryRemove(key, out _);
                        valueFromCache.Dispose();
                    }

                    string MessageRemovingExpired() => "Removing expired item from cache '" + cacheName + "', added " + valueFromCache.Timestamp.OIi7() + ", key = " + key.Uid();
                }
            }
            catch (Exception ex)
            {
                wITl.VITc("Exception happened on '" + cacheName + "'", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>Writes definable levels of logging.</summary>
        /// <param name="methodGetMessage">The Method which creates the log message.</param>
        private void WriteLog(AEiL methodGetMessage)
        {
            // Written only when this cache's level is not L0_None and is at or below the level
            // that wITl.IITF() returns; the message delegate isn't called otherwise, so the
            // strings are never built.
            if (logLevel != BFLogLevelEnum.L0_None && logLevel <= wITl.IITF())
            {
                wITl.VITc("ValueCache '" + cacheName + "'" + Environment.NewLine + methodGetMessage(), null, BFLogModeEnum.InfoUnlessExceptionThenFail, logLevel, true, true);
            }
        }

        private string MessageRemoveAllItems() => "ValueCache.RemoveAllItems() - '" + cacheName + "'";
        private string MessageCheckItemExpiry() => "ValueCache.CheckItemExpiry() - '" + cacheName + "'";

        /* PRIVATE NESTED TYPES
         ***********************/

        internal class CacheEntry : IDisposable
        {
            private readonly ValueCache<TKey, TValue> owner;
            private readonly TKey key;
            internal readonly TValue Value; // the cached item, e.g. a Bitmap or a Control
            internal readonly vIiF Timestamp; // when the item was added to the cache
            internal CacheEntry(ValueCache<TKey, TValue> cache, TKey itemKey, TValue value)
            {
                // Timestamp is set when the entry is built, not when it is stored, so an entry
                // built before a slow add starts its age early.
                Timestamp = new vIiF(true);
                owner = cache; key = itemKey; Value = value;
            }
            public void Dispose()
            {
                try
                {
                    // Values that aren't IDisposable, such as null, are left alone and nothing is
                    // logged.
                    if (Value is IDisposable disposable)
                    {
                        wITl.VITc("Value from the cache is expired or revalidating - disposing of value added " + Timestamp.OIi7() + ", key = " + key.ToString(), null, BFLogModeEnum.Info, owner.logLevel, true, true);
                        disposable.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from Dispose are logged and swallowed so removal and expiry go on
                    // with the remaining entries.
                    wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                }
            }
        }
        /// <summary>
        /// 0 is left unnamed, for TValue types other than exactly Control or Bitmap.
        /// </summary>
        public enum ValueKind
        {
            Control = 1,
            Bitmap = 2
        }
    }
}
