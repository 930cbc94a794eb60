namespace HI46
{
    public static partial class iI4Y
    {
        /// <summary>A message whose wParam is a packed pair (gILf.rILN.iILi) and whose lParam is a number.</summary>
        public static IntPtr SendMessage(bool quiet, IntPtr hWnd, uint msg, IntPtr wParam, int lParam)
        {
            return SendMessage(quiet, hWnd, msg, unchecked((UIntPtr)(ulong)wParam.ToInt64()), new IntPtr(lParam));
        }
    }
}
