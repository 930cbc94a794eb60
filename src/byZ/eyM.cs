namespace byZ
{
    /// <summary>
    /// Handle conversions between the signed and unsigned pointer types.
    /// </summary>
    public static partial class eyM
    {
        /// <summary>The same bits as an IntPtr (a handle passed as UIntPtr keeps its value).</summary>
        public static System.IntPtr ToIntPtr(System.UIntPtr value)
        {
            return unchecked((System.IntPtr)(long)value.ToUInt64());
        }
    }
}
