namespace ElvoRio
{
    public static partial class BFPublicEnums
    {
        /// <summary>Which audio devices: those that play (Render, also named Playback) or those that record.</summary>
        public enum BFAudioDeviceModeEnum
        {
            Render = 0,
            Playback = Render,
            Recording = 1
        }

        /// <summary>Which default audio device: the one for games and media, or the one for calls.</summary>
        public enum BFAudioDeviceRoleEnum
        {
            Console = 0,
            Communications = 1
        }
    }
}
