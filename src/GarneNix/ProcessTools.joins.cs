namespace GarneNix
{
    public abstract partial class ProcessTools
    {
        /// <summary>
        /// The pause after a url is handed to the shell, so the browser that opens it is up before the
        /// caller goes on; the same pause as after a process start, as opening a url starts the browser.
        /// </summary>
        public static void SleepAfterOpeningUrl()
        {
            SleepAfterProcessStart();
        }
    }
}
