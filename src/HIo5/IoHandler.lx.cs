namespace HIo5
{
    public abstract partial class IoHandler
    {
        /// <summary>The window of one process that the handler works on, with the program's data.</summary>
        private sealed partial class lx
        {
            private readonly zIfU.BFData bfData;
            private readonly uint processId;
            private readonly IntPtr windowHandle;

            internal lx(zIfU.BFData bfData, uint processId, IntPtr windowHandle)
            {
                this.bfData = bfData;
                this.processId = processId;
                this.windowHandle = windowHandle;
            }
        }
    }
}
