namespace FS5
{
    public partial class cSh
    {
        /// <summary>How long a started installer (or other elevated helper) is waited for: 30 minutes.</summary>
        public static cSh HSp() => MSZ(30M);
    }
}
