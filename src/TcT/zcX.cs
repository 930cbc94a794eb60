namespace TcT
{
    /// <summary>
    /// The program's saved sign-in data for the maker's account server.
    /// </summary>
    public static partial class zcX
    {
        /// <summary>
        /// The login form layout (the area of the sign-in server's login page) this program signs
        /// in with, handed to the main window's setup beside the program's API id; NULL while it
        /// has none.
        /// </summary>
        public static MI7E.DI7j.fEpK Oc0 = MI7E.DI7j.fEpK.NULL;
    }
}
