namespace hIql
{
    /// <summary>
    /// The window helpers the page host (gIaz) names: the program's size scaler and the window
    /// that stands for its window thread.
    /// </summary>
    public static partial class WindowTools
    {
        /// <summary>The program's size scaler (zIfU.BFData.YIBH).</summary>
        public static iUl.C2z GetInstance()
        {
            return zIfU.BFData.YIBH();
        }

        /// <summary>
        /// The window of the program's window thread (the main instance's FormInvokeGUIThread);
        /// null before the program has one.
        /// </summary>
        public static ValtaRel.ThemedForm GetParentWindow()
        {
            return zIfU.BFData.TIsX?.FormInvokeGUIThread;
        }
    }
}
