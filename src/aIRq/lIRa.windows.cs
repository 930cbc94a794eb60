namespace aIRq
{
    public partial class lIRa
    {
        /// <summary>The id of this process.</summary>
        public static uint GetProcessIdCurrent()
        {
            using (System.Diagnostics.Process process = System.Diagnostics.Process.GetCurrentProcess())
            {
                return (uint)process.Id;
            }
        }
    }
}
