namespace hIql
{
    /// <summary>
    /// Extensions the page host (gIaz) calls: adding a value to a list once, and what its
    /// browser event handlers do with an exception.
    /// </summary>
    public static partial class HostExtensions
    {
        /// <summary>Adds the value unless it is null or the list already holds an equal one.</summary>
        public static void AddIfUniqueAndNonNull<T>(this List<T> list, T value) where T : class
        {
            if (value != null && !list.Contains(value))
            {
                list.Add(value);
            }
        }

        /// <summary>
        /// Logs the exception; off the main (window) thread it is thrown on as well, while on the
        /// main thread it stops here, so a failing handler there does not reach the browser's
        /// event source.
        /// </summary>
        public static void ReThrowExceptionWhenNotMainThread(this Exception exception, string userComment)
        {
            dITI.wITl.VITc(userComment ?? "", exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            ValtaRel.ThemedForm mainWindow = zIfU.BFData.TIsX?.FormInvokeGUIThread;
            if (mainWindow == null || !mainWindow.IsOnWindowThread)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(exception).Throw();
            }
        }
    }
}
