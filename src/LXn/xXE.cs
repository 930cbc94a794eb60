using System.Globalization;

namespace LXn
{
    /// <summary>
    /// A count of bytes as text, under the name its callers use; the counting and formatting are
    /// GarneNix.ByteSize's.
    /// </summary>
    public partial class xXE
    {
        /// <summary>The step between units: 1024 bytes to the KiB.</summary>
        public enum hEil
        {
            Base_1024 = GarneNix.UnitBase.Binary,
            KiB = Base_1024,
        }

        private readonly GarneNix.ByteSize size;

        private xXE(GarneNix.ByteSize size)
        {
            this.size = size;
        }

        /// <summary>The size of that many bytes.</summary>
        public static xXE BXc(long bytes) => new xXE(GarneNix.ByteSize.FromBytes(bytes));

        /// <summary>The size in its largest whole unit (B, KB, MB, GB, TB), counted in the given steps.</summary>
        public string sXu(hEil unitBase, NumberFormatInfo? numberFormat) => size.ToReadableString((GarneNix.UnitBase)unitBase, numberFormat);
    }
}
