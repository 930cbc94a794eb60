namespace sILQ
{
    public static partial class bILH
    {
        /// <summary>
        /// A window subclass procedure (SUBCLASSPROC), as SetWindowSubclass installs it.
        /// </summary>
        public delegate System.IntPtr wE1a(System.IntPtr hWnd, uint uMsg, System.UIntPtr wParam, System.IntPtr lParam, System.UIntPtr uIdSubclass, System.IntPtr dwRefData);
    }
}
