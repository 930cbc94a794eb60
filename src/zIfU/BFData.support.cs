using static ElvoRio.BFPublicEnums;

namespace zIfU
{
    public partial class BFData
    {
        /// <summary>
        /// The program's build as posted with a support request or an our-apps page request: the
        /// full version string of the running program.
        /// </summary>
        public string uIsc()
        {
            return MUK.DUB.GetVersionCurrentString(BFVersionFormatEnum.Full);
        }
    }
}
