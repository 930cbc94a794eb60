using System.Collections.Specialized;

namespace ElvoRio
{
    public static partial class NameValueCollectionExtensions
    {
        /// <summary>The names in the collection, without a null name; none for a null collection.</summary>
        public static string[] GetAllKeysSafe(this NameValueCollection? values)
        {
            if (values == null)
            {
                return new string[0];
            }
            return values.AllKeys.Where(key => key != null).ToArray();
        }
    }
}
