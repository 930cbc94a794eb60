namespace TIeT
{
    /// <summary>
    /// A call made once after a delay, unless Stop comes first (a delayed show or hide, a prompt a
    /// little after start). It runs where a TIpU.wIp2 made at the same place would run it.
    /// </summary>
    public partial class AIeX
    {
        private readonly TIpU.wIp2 timer;

        private AIeX(zIfU.BFData owner, FS5.cSh delay, string name, UTv.xTF.KEiY callback)
        {
            timer = new TIpU.wIp2(owner, name, false, delay, ElvoRio.BFPublicEnums.BFTimerModeEnum.PauseDuringCallbacks, () =>
            {
                timer.Stop();
                callback?.Invoke();
            });
        }

        /// <summary>
        /// Calls the callback once, the given delay from now.
        /// </summary>
        public static AIeX Start(zIfU.BFData owner, FS5.cSh delay, string name, UTv.xTF.KEiY callback)
        {
            AIeX call = new AIeX(owner, delay, name, callback);
            call.timer.Start(true);
            return call;
        }

        /// <summary>The call is not made, if it has not been made yet.</summary>
        public void Stop()
        {
            timer.Stop();
        }
    }
}
