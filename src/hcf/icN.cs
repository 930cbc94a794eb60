namespace hcf
{
    public static partial class icN
    {
        /// <summary>
        /// The login form layout of the signed-in session, reported with crash data; NULL until a
        /// sign-in sets it.
        /// </summary>
        public static MI7E.DI7j.fEpK UcM = MI7E.DI7j.fEpK.NULL;
    }
}
