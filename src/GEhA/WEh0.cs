namespace GEhA
{
    /// <summary>The video white and sync levels of an analog input (bits 5-6 of byte 20), in volts.</summary>
    public enum WEh0
    {
        White0700Sync0300 = 0,
        White0714Sync0286 = 1,
        White1000Sync0400 = 2,
        White0700Sync0000 = 3
    }
}
