namespace HIo5
{
    public static class ProcessToolsExtensions
    {
        /// <summary>
        /// The main file of the process that owns the window, as the type asks (just the file name,
        /// or the full path); "" when it can't be read.
        /// </summary>
        public static string GetProcessMainFileName(this aIRq.lIRa processTools, IntPtr windowHandle, ElvoRio.BFPublicEnums.BFProcessFileNameTypeEnum type)
        {
            string path = processTools.GetProcessMainFileName(windowHandle);
            return type == ElvoRio.BFPublicEnums.BFProcessFileNameTypeEnum.__JustFileName__ ? System.IO.Path.GetFileName(path) : path;
        }
    }
}
