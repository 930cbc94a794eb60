namespace vIv0
{
    /// <summary>
    /// A monitor's display scaling as the display configuration reports it, each value in percent
    /// (one of BFNativeDisplayConfig.DpiValues): the current one, the lowest and highest the
    /// monitor allows, and the one Windows recommends for it.
    /// </summary>
    public partial class JIvC
    {
        /// <summary>The current scaling.</summary>
        public uint XIvR;

        /// <summary>The lowest scaling the monitor allows.</summary>
        public uint JIvA;

        /// <summary>The highest scaling the monitor allows.</summary>
        public uint iIv9;

        /// <summary>The scaling Windows recommends for the monitor.</summary>
        public uint oIvN;
    }
}
