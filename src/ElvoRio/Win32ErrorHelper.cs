namespace ElvoRio
{
    /// <summary>The text of Windows error codes.</summary>
    public static class Win32ErrorHelper
    {
        /// <summary>The code and text of the last Windows error the calling thread's DllImport calls set.</summary>
        public static string GetLastErrorMessage()
        {
            int code = Marshal.GetLastWin32Error();
            return code + ": " + new System.ComponentModel.Win32Exception(code).Message;
        }
    }
}
