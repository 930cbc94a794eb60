using System;

namespace ElvoRio
{
    /// <summary>
    /// The members of BFPublicEnums that the files use and no file held.
    /// </summary>
    public partial class BFPublicEnums
    {
        /// <summary>
        /// What an overridden handler returns: NotFromBaseCall says the override did the work
        /// itself; FromBaseCall says it left it to the base.
        /// </summary>
        public enum OverrideReturnValue
        {
            FromBaseCall = 0,
            NotFromBaseCall = 1
        }

        /// <summary>
        /// How the logger behaves: Normal writes, NoLog keeps nothing back, and
        /// ForceToReflectPrimaryProcess leaves writing to the primary process in playback.
        /// </summary>
        public enum BFMasterModeEnum
        {
            Normal = 0,
            NoLog = 1,
            ForceToReflectPrimaryProcess = 2
        }

        public enum BFGlobalValueSetting
        {
            None = 0,
            LACHS_IntBFLoggingRecordCountFlushMinimum = 1
        }
    }

    /// <summary>
    /// Carries the address that a BFPublicEnums.LinkTagID stands for.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class LinkTagAttribute : Attribute
    {
        public string Url { get; }

        public LinkTagAttribute(string url)
        {
            Url = url;
        }
    }

    /// <summary>
    /// The program's own web addresses. The maker's site is not reached from here: each address
    /// lies under Website_Base, which points at this machine.
    /// </summary>
    public static class BFWebConstants
    {
        public const string Website_Base = "http://localhost/";
        public const string Website_HashToolPath = Website_Base + "hashtool/";
        public const string Website_HashToolPRO = Website_HashToolPath + "pro/";
        /// <summary>Where the support form (won.GoE) posts a support request.</summary>
        public const string Website_SupportRequest = Website_Base + "support/request";
    }
}
