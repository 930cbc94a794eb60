namespace ElvoRio
{
    /// <summary>
    /// One time zone as Windows lists it under HKLM\SOFTWARE\Microsoft\Windows NT\CurrentVersion\Time Zones:
    /// the subkey name, the display name, the daylight and standard names and the raw TZI bytes.
    /// </summary>
    public class BFTimeZoneInfo
    {
        public string RegKeyName { get; }

        public string Display { get; }

        public string NameDaylight { get; }

        public string NameStandard { get; }

        /// <summary>The zone's REG_TZI_FORMAT bytes (biases and change dates), as stored.</summary>
        public byte[] Tzi { get; }

        public BFTimeZoneInfo(string regKeyName, string display, string nameDaylight, string nameStandard, byte[] tzi)
        {
            RegKeyName = regKeyName;
            Display = display;
            NameDaylight = nameDaylight;
            NameStandard = nameStandard;
            Tzi = tzi;
        }
    }
}
