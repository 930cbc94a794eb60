namespace ElvoRio
{
    public static partial class BFPublicEnums
    {
        /// <summary>Which form of a process's main file name a lookup gives.</summary>
        public enum BFProcessFileNameTypeEnum
        {
            __FullPath__,
            __JustFileName__
        }
    }
}
