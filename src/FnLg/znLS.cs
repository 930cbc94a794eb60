namespace FnLg
{
    /// <summary>
    /// Run-once set-up that the framework's constructors call before anything else.
    /// </summary>
    public static partial class znLS
    {
        /// <summary>
        /// Called first by every constructor. No state of the program needs setting up here, so
        /// it returns at once.
        /// </summary>
        public static void zY7Q()
        {
        }

        /// <summary>
        /// A key that hidden-string ids are mixed with, like the BnLs.inLf.pn4Q constants: 0, so
        /// an id stays as its caller wrote it.
        /// </summary>
        public static int TpaM()
        {
            return 0;
        }
    }
}
