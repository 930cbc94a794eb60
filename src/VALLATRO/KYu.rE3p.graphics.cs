using System.Collections.Concurrent;

namespace VALLATRO
{
    public partial class KYu
    {
        public partial class rE3p
        {
            /// <summary>
            /// The best font sizes found by CalculateBestFontSizeTHROWS, keyed by style, box,
            /// padding, size cap and text.
            /// </summary>
            private static readonly ConcurrentDictionary<string, decimal> eE3G = new ConcurrentDictionary<string, decimal>();
        }
    }
}
