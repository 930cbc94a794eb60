using System;

namespace zIfU
{
    public partial class BFData
    {
        /// <summary>
        /// How far the startup object sets itself up. FEph is the minimal mode (product identity
        /// and logo only, as the temporary instances use), Helper stops after the core services,
        /// yepQ is the full mode (settings export, update files, WebView2 install); None runs
        /// everything a plain program needs without the full-mode extras.
        /// </summary>
        public enum BEpX
        {
            None = 0,
            FEph = 1,
            Helper = 2,
            yepQ = 3
        }

        /// <summary>
        /// Which reporters an exception that the startup callback lets out goes to: sEpF the
        /// crash log service, qEpf an error message box, uEpc the crash handler. MainForm, for a
        /// program whose callback runs its main window, uses all three.
        /// </summary>
        [Flags]
        public enum yEps
        {
            None = 0,
            sEpF = 1,
            qEpf = 2,
            uEpc = 4,
            MainForm = sEpF | qEpf | uEpc
        }
    }
}
