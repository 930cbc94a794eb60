using ElvoRio;

namespace yR9
{
    public partial class wRA
    {
        /// <summary>Opens a new section of the report (qRK).</summary>
        public dRk.NRm OpenPropertiesWriter(bool showTitle, BFPublicEnums.BFDebugInfoLevelEnum level, string title) => qRK(showTitle, level, title);

        /// <summary>Opens a new section of the report (qRK).</summary>
        public dRk.NRm Add(bool showTitle, BFPublicEnums.BFDebugInfoLevelEnum level, string title) => qRK(showTitle, level, title);
    }
}
