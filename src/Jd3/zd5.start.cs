namespace Jd3
{
    public abstract partial class zd5
    {
        /// <summary>The branding id that marks the maker's own edition (KnownId1); a program compares its branding with it.</summary>
        public static Guid jdy => KnownId1;

        /// <summary>The branding id of the second known edition (KnownId2).</summary>
        public static Guid xdm => KnownId2;
    }
}
