namespace BO1
{
    /// <summary>
    /// Dictionary helpers: put a value under a key whether or not the key is there yet, and read a
    /// key's value with a fallback.
    /// </summary>
    public abstract partial class QOk
    {
        /// <summary>Adds the value under the key, or replaces the value the key already has.</summary>
        public static void E7l<TKey, TValue>(IDictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            dictionary[key] = value;
        }

        /// <summary>Adds the value under the key, or replaces the value the key already has.</summary>
        public static void jO8<TKey, TValue>(IDictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            E7l(dictionary, key, value);
        }

        /// <summary>The key's value, or valueIfMissing when the key is not there.</summary>
        public static TValue u7v<TKey, TValue>(IDictionary<TKey, TValue> dictionary, TKey key, TValue valueIfMissing)
        {
            return dictionary.TryGetValue(key, out TValue value) ? value : valueIfMissing;
        }
    }
}
