using System;

namespace hIql {
    public partial class WebBrowserHost {
        /// <summary>
        /// What a browser event hands to a BrowserEventHandler. No caller reads a member of it yet.
        /// </summary>
        public class IncW : EventArgs { }

        /// <summary>
        /// The host itself holds no browser, controller or handle, so there is nothing to release.
        /// </summary>
        public void Dispose() { GC.SuppressFinalize(this); }
    }
}
