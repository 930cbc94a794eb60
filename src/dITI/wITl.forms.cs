namespace dITI
{
    public partial class wITl
    {
        /// <summary>
        /// A caller as a log line names it: member, file name and line ("Method (File.cs:12)").
        /// </summary>
        public static string DITX(string callerMemberName, string callerFilePath, int callerLineNumber)
        {
            return callerMemberName + " (" + System.IO.Path.GetFileName(callerFilePath ?? "") + ":" + callerLineNumber.ToString(System.Globalization.CultureInfo.InvariantCulture) + ")";
        }
    }
}
