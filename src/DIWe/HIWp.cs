using System.Globalization;
using VirtualKeysEnum = ElvoRio.BFNativeEnums.VirtualKeysEnum;

namespace DIWe
{
    /// <summary>
    /// One key of a hot-key combination: its virtual-key code, and whether it is the extended
    /// variant of that key (the numeric keypad Enter against the main Enter). A code of zero means
    /// no key. In a stored combination the key is written as its virtual-key number.
    /// </summary>
    public partial class HIWp
    {
        /// <summary>The virtual-key code; zero when no key is set.</summary>
        public VirtualKeysEnum VIWV;

        /// <summary>True for the extended variant of the key.</summary>
        public bool jIWt;

        public HIWp()
        {
        }

        public HIWp(VirtualKeysEnum keyCode, bool isExtendedKey)
        {
            VIWV = keyCode;
            jIWt = isExtendedKey;
        }

        /// <summary>
        /// Reads the key part of a stored combination, the virtual-key number ("116" for F5). Text
        /// that is not such a number gives no key (code zero).
        /// </summary>
        public HIWp(string keyText)
        {
            if (keyText != null && uint.TryParse(keyText.Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out uint code))
            {
                VIWV = (VirtualKeysEnum)code;
            }
        }

        /// <summary>
        /// The key as it is written into a stored combination: its virtual-key number, or an empty
        /// string when no key is set.
        /// </summary>
        public string EIWa()
        {
            return VIWV == 0 ? "" : ((uint)VIWV).ToString(CultureInfo.InvariantCulture);
        }
    }
}
