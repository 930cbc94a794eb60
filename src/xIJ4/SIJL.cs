namespace xIJ4
{
    /// <summary>
    /// Native handles.
    /// </summary>
    public static class SIJL
    {
        /// <summary>Closes a kernel handle (event, file mapping and the like); false when Windows refuses.</summary>
        public static bool VIJW(IntPtr handle)
        {
            return ElvoRio.BFNativeMethods.CloseHandle(handle);
        }
    }
}
