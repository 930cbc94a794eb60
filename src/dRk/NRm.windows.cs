namespace dRk
{
    public sealed partial class NRm
    {
        /// <summary>A line with a cached list's name and its values (reading them may run the loader).</summary>
        public void CNU<T>(wLY.iLn<T> values, ElvoRio.BFPublicEnums.BFDebugInfoLevelEnum level)
        {
            SNX(values.Name, string.Join(", ", values.Values), level);
        }
    }
}
