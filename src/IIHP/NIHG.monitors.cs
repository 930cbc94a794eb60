namespace IIHP
{
    public partial class NIHG
    {
        /// <summary>
        /// True when the other identity is another monitor of the same make, model and serial
        /// number on another device path: saved settings that go by make and serial can't tell
        /// the two apart.
        /// </summary>
        public bool xIQj(NIHG other)
        {
            if (other == null) return false;
            return !IsSameMonitor(other)
                && qMW.QM4.EqualsOrdinalIgnoreCase(ManufactureCode + "_" + ManufactureProductCode + "_" + SerialNumber, new string[] { other.ManufactureCode + "_" + other.ManufactureProductCode + "_" + other.SerialNumber })
                && !qMW.QM4.EqualsOrdinalIgnoreCase(DevicePath, new string[] { other.DevicePath });
        }

        /// <summary>
        /// True when the other identity is another monitor on the same device path: saved
        /// settings that go by device path can't tell the two apart.
        /// </summary>
        public bool RIQE(NIHG other)
        {
            if (other == null) return false;
            return !IsSameMonitor(other) && DevicePath.Length > 0
                && qMW.QM4.EqualsOrdinalIgnoreCase(DevicePath, new string[] { other.DevicePath });
        }

        /// <summary>
        /// True when the two identities match in full (IsSameMonitor): two monitors that no saved
        /// setting can tell apart.
        /// </summary>
        public bool YIQn(NIHG other)
        {
            return IsSameMonitor(other);
        }

        /// <summary>A monitor identity read from JSON (FromJson).</summary>
        public static NIHG dIQl(zIfU.BFData source, ElvoRio.BFJsonNode node)
        {
            return FromJson(source, node);
        }

        /// <summary>The device path as the given add source names it (GetDevicePathForSource); the layout panel shows it as the monitor's name.</summary>
        public string pIQI(ElvoRio.BFPublicEnums.BFMonitorAddSource source)
        {
            return GetDevicePathForSource(source);
        }
    }
}
