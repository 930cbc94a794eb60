/*
 * Checks ValueCache's per-key building, adding, refusal, fallback and removal, using Item, which
 * records disposal in a flag. Each test makes a fresh cache with NewCache and reads it back
 * through TryGetItem or HasItem.
 */
using System;
using ElvoRio;
using ValueCaching;
using Xunit;

namespace GarneNix.Tests.Graphics
{
    public class ValueCacheTests
    {
        /// <summary>
        /// Disposal only sets a flag, so the tests can see which values the cache disposed.
        /// </summary>
        private sealed class Item : IDisposable
        {
            public readonly string Name;
            public bool Disposed;
            public Item(string name) { Name = name; }
            public void Dispose() { Disposed = true; }
        }

        private static ValueCache<string, Item> NewCache() =>
            new ValueCache<string, Item>("test", FS5.cSh.rSa(), null, BFPublicEnums.BFLogLevelEnum.L0_None);

        [Fact]
        public void GetOrAdd_BuildsOncePerKey_AndAddKeepsTheFirstValue()
        {
            var cache = NewCache();
            int built = 0;
            // The factory counts its calls and names each item after that count, so "built2" marks
            // the second build; setting allow to true lets the result be cached.
            Item Build(out bool allow) { built++; allow = true; return new Item("built" + built); }

            Item first = cache.GetOrAddItemTHROWS("a", null, Build);
            Item again = cache.GetOrAddItemTHROWS("a", null, Build);
            Item other = cache.GetOrAddItemTHROWS("b", null, Build);
            // Key "a" already exists, so this add leaves the first value in place.
            cache.AddItemIfNotExists("a", new Item("later"));

            Assert.Same(first, again);
            Assert.Equal("built2", other.Name);
            // Three lookups make only two builds, because "a" was served from the cache the second
            // time.
            Assert.Equal(2, built);
            Assert.True(cache.TryGetItem("a", out Item stored));
            Assert.Same(first, stored);
        }

        [Fact]
        public void GetOrAdd_RefusedValueIsNotCached_FailedFactoryCachesTheFallback()
        {
            var cache = NewCache();
            var fallback = new Item("fallback");

            // When the factory sets allow to false, its item is still returned but not stored.
            Item refused = cache.GetOrAddItemTHROWS("refused", fallback, (out bool allow) => { allow = false; return new Item("x"); });
            // When the factory throws, the call returns the fallback instead and caches it under
            // the key.
            Item failed = cache.GetOrAddItemTHROWS("failed", fallback, (out bool allow) => throw new InvalidOperationException("no"));

            Assert.Equal("x", refused.Name);
            Assert.False(cache.HasItem("refused"));
            Assert.Same(fallback, failed);
            Assert.True(cache.TryGetItem("failed", out Item cached));
            Assert.Same(fallback, cached);
        }

        [Fact]
        public void RemoveItem_DisposesTheValue_RemoveAllItemsDoesNot()
        {
            var cache = NewCache();
            var removed = new Item("removed");
            var kept = new Item("kept");
            cache.AddItemIfNotExists("r", removed);
            cache.AddItemIfNotExists("k", kept);

            Assert.True(cache.RemoveItem("r"));
            Assert.True(cache.RemoveAllItems());

            // RemoveItem disposes the removed value, but RemoveAllItems empties the cache without
            // disposing what it held.
            Assert.True(removed.Disposed);
            Assert.False(kept.Disposed);
            // After RemoveAllItems the lookup fails and its out value is null.
            Assert.False(cache.TryGetItem("k", out Item missing));
            Assert.Null(missing);
        }
    }
}
