namespace FS5
{
    public partial class cSh
    {
        /// <summary>
        /// The short interval of the windows' helper timers: the mouse-over poll of a native window
        /// and the delayed redraw of a layered window (100 milliseconds).
        /// </summary>
        public static cSh JS3() => OSi(100M);
    }
}
