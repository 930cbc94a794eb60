namespace MIm2
{
    /// <summary>
    /// The server modes of this run: which servers the program (jImU) and its API calls (uImS)
    /// use. Live unless set otherwise (a test or a development run sets them).
    /// </summary>
    public static partial class wImT
    {
        /// <summary>A mode value that can be read and set from any thread.</summary>
        public sealed class ModeSetting<T> where T : struct
        {
            private T value;

            public ModeSetting(T initialValue)
            {
                value = initialValue;
            }

            public T Value
            {
                get { lock (this) { return value; } }
                set { lock (this) { this.value = value; } }
            }
        }

        /// <summary>The servers the program as a whole uses.</summary>
        public static readonly ModeSetting<ElvoRio.BFPublicEnums.BFServerModeGlobalEnum> jImU = new ModeSetting<ElvoRio.BFPublicEnums.BFServerModeGlobalEnum>(ElvoRio.BFPublicEnums.BFServerModeGlobalEnum.LIVE);

        /// <summary>The servers the API calls go to.</summary>
        public static readonly ModeSetting<ElvoRio.BFPublicEnums.BFServerModeApiTargetEnum> uImS = new ModeSetting<ElvoRio.BFPublicEnums.BFServerModeApiTargetEnum>(ElvoRio.BFPublicEnums.BFServerModeApiTargetEnum.LIVE);
    }
}
