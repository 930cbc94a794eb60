namespace FS5
{
    public partial class cSh
    {
        /// <summary>The usual wait for work handed to the window thread: one minute.</summary>
        public static cSh Default() => QSM(60m);

        /// <summary>The given number of seconds (QSM).</summary>
        public static cSh FromSeconds(decimal seconds) => QSM(seconds);
    }
}
