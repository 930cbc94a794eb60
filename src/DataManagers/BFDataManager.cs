/*
 * Lets a data manager be registered by only one holder at a time. Register hands out a
 * DisposableCallback, and disposing it clears the stored handle so that Register can succeed
 * again.
 */
using System;

namespace DataManagers
{
    public class BFDataManager
    {
        public BFDataManager(string dataManagerName)
        {
            this.dataManagerName = "";
            this.dataManagerName = dataManagerName;
        }

        public DisposableTools.DisposableCallback Register()
        {
            // A second Register while a handle is still outstanding throws an exception naming
            // this manager. The earlier handle must be disposed first.
            bool flag = this.currentHandle != null;
            if (flag)
            {
                throw new Exception("Data manager is already registered: " + this.dataManagerName);
            }
            // Passing OnHandleDisposed as the callback is what links disposal of this handle back
            // to resetting currentHandle to null.
            this.currentHandle = new DisposableTools.DisposableCallback(new UTv.xTF.KEiY(this.OnHandleDisposed));
            return this.currentHandle;
        }
        
        private void OnHandleDisposed()
        {
            this.currentHandle = null;
        }

        private readonly string dataManagerName;
        private DisposableTools.DisposableCallback currentHandle;
    }
}
