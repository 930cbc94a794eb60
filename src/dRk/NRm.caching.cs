using ElvoRio;

namespace dRk
{
    public sealed partial class NRm
    {
        /// <summary>A line of text alone, without a name.</summary>
        public void SNr(string text, BFPublicEnums.BFDebugInfoLevelEnum level)
        {
            SNX("", text, level);
        }
    }
}
