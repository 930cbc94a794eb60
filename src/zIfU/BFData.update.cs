namespace zIfU
{
    public partial class BFData
    {
        /// <summary>The language database (bIs1), under the name the readable framework files call.</summary>
        public wIdH.VIdr GetLanguage() => bIs1();
    }
}
