namespace SIQ3
{
    /// <summary>The two states the monitor list waits on: a test layout is set, a monitor configuration is being applied.</summary>
    public abstract partial class uIQ5
    {
        private static bool testFlag = false;

        private static bool setMonitorConfigInProgress = false;

        public static bool LIQy()
        {
            return testFlag;
        }

        public static void BIQm(bool value)
        {
            testFlag = value;
        }

        public static bool oIQ1()
        {
            return setMonitorConfigInProgress;
        }

        private static void eIQw(bool value)
        {
            setMonitorConfigInProgress = value;
        }
    }
}
