namespace MI7E
{
    public partial class DI7j
    {
        /// <summary>
        /// The login form layout (the area of the sign-in server's login page) a program reports
        /// with its crash and analytics data; NULL when it has none.
        /// </summary>
        public enum fEpK
        {
            NULL = 0
        }
    }
}
