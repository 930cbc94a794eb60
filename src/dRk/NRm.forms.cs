namespace dRk
{
    public sealed partial class NRm
    {
        /// <summary>A text line at the normal level.</summary>
        public void SNX(string name, string value)
        {
            SNX(name, value, ElvoRio.BFPublicEnums.BFDebugInfoLevelEnum.Normal);
        }

        /// <summary>An unsigned number line.</summary>
        public void lRp(string name, uint value)
        {
            Add(name, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>A number line.</summary>
        public void URw(string name, int value)
        {
            Add(name, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }
    }
}
