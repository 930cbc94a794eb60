namespace sILQ
{
    public static partial class bILH
    {
        /// <summary>Called once for each window EnumWindows / EnumChildWindows finds (WNDENUMPROC); false stops the enumeration.</summary>
        public delegate bool hE1x(System.IntPtr hWnd, System.IntPtr lParam);
    }
}
