namespace MImc
{
    /// <summary>The style sheet a settings window carries (UIStyleSheet); it holds no rules of its own.</summary>
    public partial class iImn
    {
        /// <summary>The level of the debug report the support form attaches.</summary>
        public const ElvoRio.BFPublicEnums.BFDebugInfoLevelEnum aImY = ElvoRio.BFPublicEnums.BFDebugInfoLevelEnum.Normal;
    }
}
