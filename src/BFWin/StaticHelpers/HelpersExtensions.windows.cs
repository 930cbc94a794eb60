using System.Collections.Generic;

namespace BFWin.StaticHelpers
{
    public static partial class HelpersExtensions
    {
        /// <summary>The tree nodes (by hash code) stored as expanded by StoreExpandingNodeState.</summary>
        private static readonly Dictionary<int, bool> SV_TreeNodeExapandingState = new Dictionary<int, bool>();

        /// <summary>Text written as UTF-16 (an XML declaration's encoding="utf-16") marked as UTF-8.</summary>
        public static string ReplaceUT16ToUT8(this string value)
        {
            return value?.Replace("utf-16", "utf-8").Replace("UTF-16", "UTF-8");
        }
    }
}
