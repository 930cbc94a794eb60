namespace BFC
{
    /// <summary>
    /// A hidden helper window made with another window's DPI awareness, so that a move of it is
    /// corrected by Windows the same way as a move of that window (gIoh.GetWindowTargetRectAdjustedForDPI).
    /// It lives on the thread that makes it: the constructor sets the thread's DPI awareness,
    /// makes the window and marks it ready (fI0g); Run then pumps its messages. On the registered
    /// message that asks for its rectangle it keeps the rectangle it ended at (oI0S), marks it
    /// reported (VI0F) and closes, which ends Run. It closes by itself after 20 seconds when no one
    /// asks.
    /// </summary>
    public sealed class HCU3 : NativeWindow
    {
        private const int WM_TIMER = 0x0113;
        private static readonly UIntPtr CloseTimerId = new UIntPtr(1u);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern UIntPtr SetTimer(IntPtr hWnd, UIntPtr nIDEvent, uint uElapse, IntPtr lpTimerFunc);

        /// <summary>The message that asks the window for its rectangle (the name gIoh.GetWindowTargetRectAdjustedForDPI registers).</summary>
        private readonly uint reportRectMessage;

        /// <summary>True once the window exists and can be moved.</summary>
        public volatile bool fI0g;

        /// <summary>True once the window has kept its rectangle in oI0S.</summary>
        public volatile bool VI0F;

        /// <summary>The rectangle the window was at when it was asked (empty until then).</summary>
        public BFRectangle oI0S;

        public HCU3(IntPtr dpiAwarenessContext)
        {
            reportRectMessage = BFNativeMethods.RegisterWindowMessage(InH5.AnHh.KnQX(746894496 ^ 1393327094 ^ BnLs.inLf.pn4Q.UnLk));
            BFNativeMethods.SetThreadDpiAwarenessContext_WIN10_6017_OrHIGHER(dpiAwarenessContext);
            CreateHandle(new CreateParams
            {
                Caption = nameof(HCU3),
                Style = unchecked((int)BFPublicEnums.BFWindowStyle.WS_POPUP),
                ExStyle = (int)(BFPublicEnums.BFWindowStyleEx.WS_EX_TOOLWINDOW | BFPublicEnums.BFWindowStyleEx.WS_EX_NOACTIVATE),
                X = 0,
                Y = 0,
                Width = 1,
                Height = 1
            });
            SetTimer(Handle, CloseTimerId, 20000u, IntPtr.Zero);
            fI0g = true;
        }

        /// <summary>The window's handle.</summary>
        public IntPtr fIuq() => Handle;

        /// <summary>Pumps the window's messages on this thread until it closes.</summary>
        public void Run()
        {
            Application.Run();
        }

        protected override void WndProc(ref Message m)
        {
            if (reportRectMessage != 0 && (uint)m.Msg == reportRectMessage)
            {
                HIo5.gIoh.IIot(Handle, out Rectangle rect);
                oI0S = new BFRectangle(rect.X, rect.Y, rect.Width, rect.Height);
                VI0F = true;
                m.Result = IntPtr.Zero;
                Close();
                return;
            }
            if (m.Msg == WM_TIMER && m.WParam == (IntPtr)(long)CloseTimerId.ToUInt64())
            {
                Close();
                return;
            }
            base.WndProc(ref m);
        }

        private void Close()
        {
            DestroyHandle();
            Application.ExitThread();
        }
    }
}
