namespace HIo5
{
    public abstract partial class gIoh
    {
        sealed partial class LambdaDataObjectExpression
        {
            /// <summary>
            /// Runs on the helper thread: makes the DPI helper window with the target window's DPI
            /// awareness, publishes it in dpiWindow and pumps its messages until it closes.
            /// </summary>
            public void aup()
            {
                BFC.HCU3 window = new BFC.HCU3(dpiAwarenessContextTargetWindow);
                dpiWindow = window;
                window.Run();
            }
        }
    }
}
