namespace SIQ3
{
    /// <summary>Small helpers of the monitor configuration.</summary>
    public static partial class MiscTools
    {
        /// <summary>The pause after a display configuration change when the registry sets none.</summary>
        private const uint DefaultSleepMilliseconds = 1000u;

        /// <summary>
        /// The pause in milliseconds that the registry's sleep tweak sets (the value given); 0 or
        /// less (no tweak) gives the default pause.
        /// </summary>
        public static uint TryGetRegistrySleepTweakOrDefault(decimal registryMilliseconds)
        {
            if (registryMilliseconds <= 0m)
                return DefaultSleepMilliseconds;
            return registryMilliseconds >= uint.MaxValue ? uint.MaxValue : (uint)registryMilliseconds;
        }
    }
}
