namespace wIdH
{
    public partial class VIdr
    {
        /// <summary>
        /// The current language's code, under the name the service request headers and the
        /// embedded pages call (aId0).
        /// </summary>
        public string aId0() => yId9();
    }
}
