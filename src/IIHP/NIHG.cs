/*
 * Describes one monitor by its ID, device path, serial number, maker and product codes, build year
 * and week, size in inches and a fallback path, and reads and writes these under fixed JSON keys.
 * Three factories all build through one private constructor, which fills a blank device path from
 * the supplied BFData. Identity is judged by strings joined from the fields: MatchKey leaves out
 * the ID and fallback path, and FullMatchKey adds the ID. Equals, GetHashCode and the
 * IsSameMonitor checks compare these keys without regard to case.
 */
using AI6e;
using ElvoRio;
using BFClientTools.BFPublicEnums;
using System;
using vI6c;
using zcq;
using zIfU;
namespace IIHP
{
    public partial class NIHG : CI6p
    {
        private uint _monitorId;
        private string _devicePath;
        private string _serialNumber;
        private string _manufactureCode;
        private string _manufactureProductCode;
        private uint _manufactureYear;
        private uint _manufactureWeek;
        private decimal _displaySizeInches;
        private string _fallbackDevicePath;
        /// <summary>
        /// Shared static slot, read only through IsInstanceMissing and GetInstance.
        /// </summary>
        private static NIHG s_instance;

        public uint MonitorId
        {
            get
            {
                return _monitorId;
            }
            set
            {
                _monitorId = value;
            }
        }

        public string DevicePath
        {
            get
            {
                return _devicePath;
            }
            private set
            {
                _devicePath = value;
            }
        }

        public string SerialNumber
        {
            get
            {
                return _serialNumber;
            }
            private set
            {
                _serialNumber = value;
            }
        }

        public string ManufactureCode
        {
            get
            {
                return _manufactureCode;
            }
            private set
            {
                _manufactureCode = value;
            }
        }

        public string ManufactureProductCode
        {
            get
            {
                return _manufactureProductCode;
            }
            private set
            {
                _manufactureProductCode = value;
            }
        }

        public uint ManufactureYear
        {
            get
            {
                return _manufactureYear;
            }
            private set
            {
                _manufactureYear = value;
            }
        }

        public uint ManufactureWeek
        {
            get
            {
                return _manufactureWeek;
            }
            private set
            {
                _manufactureWeek = value;
            }
        }

        public decimal DisplaySizeInches
        {
            get
            {
                return _displaySizeInches;
            }
            private set
            {
                _displaySizeInches = value;
            }
        }

        public string FallbackDevicePath
        {
            get
            {
                return _fallbackDevicePath;
            }
            private set
            {
                _fallbackDevicePath = value;
            }
        }

        /// <summary>
        /// Joins every field except MonitorId and FallbackDevicePath with underscores, device path
        /// first, so the same monitor reported under another ID still matches; the numbers go
        /// through hyK and dOK with a null second argument.
        /// </summary>
        private string MatchKey
        {
            get
            {
                return
                    $"{DevicePath}_{SerialNumber}_{ManufactureCode}_{ManufactureProductCode}_{vyB.xys.hyK(ManufactureYear, null)}_{vyB.xys.hyK(ManufactureWeek, null)}_{wOB.SOs.dOK(DisplaySizeInches, null)}";
            }
        }

        /// <summary>
        /// Same fields as MatchKey with MonitorId in front, so two records differing only in ID
        /// give different keys here.
        /// </summary>
        private string FullMatchKey
        {
            get
            {
                return
                    $"{vyB.xys.hyK(MonitorId, null)}_{DevicePath}_{SerialNumber}_{ManufactureCode}_{ManufactureProductCode}_{vyB.xys.hyK(ManufactureYear, null)}_{vyB.xys.hyK(ManufactureWeek, null)}_{wOB.SOs.dOK(DisplaySizeInches, null)}";
            }
        }

        public bool IsValid
        {
            get
            {
                // For a uint, MonitorId <= 0 holds only at 0. A record is valid only with a
                // non-zero ID, a non-empty device path and a non-empty serial; objects from gIHb
                // have ID 0 and an empty serial, so they are never valid.
                if (MonitorId <= 0u || DevicePath.Length <= 0)
                {
                    return false;
                }
                return SerialNumber.Length > 0;
            }
        }

        /// <summary>
        /// Builds a record whose only identity is the fallback path: ID 0, blank strings and zero
        /// numbers, after which the constructor takes the device path from source.
        /// </summary>
        public static NIHG gIHb(BFData source, string fallbackDevicePath)
        {
            return new NIHG(source, 0u, "", "", "", "", 0u, 0u, 0m, fallbackDevicePath);
        }

        public static NIHG PIHz(BFData source, uint monitorId, string devicePath, string serialNumber, string manufactureCode, string manufactureProductCode, uint manufactureYear, uint manufactureWeek, decimal displaySizeInches, string fallbackDevicePath)
        {
            return new NIHG(source, monitorId, devicePath, serialNumber, manufactureCode, manufactureProductCode, manufactureYear, manufactureWeek, displaySizeInches, fallbackDevicePath);
        }

        [Gca]
        public static NIHG FromJson(BFData source, BFJsonNode node)
        {
            // Absent keys take defaults, but Monitor_ID defaults to 1 rather than 0, so a node
            // without it still passes the ID test in IsValid.
            NIHG result = new NIHG(source, node.ReadValueUInt("Monitor_ID", 1u), node.ReadValueString("Device_Path", ""), node.ReadValueString("Serial_Number", ""), node.ReadValueString("Manufacturer_Code", ""), node.ReadValueString("Monitor_ProductCode", ""), node.ReadValueUInt("Manufacturer_Year", 0u), node.ReadValueUInt("Manufacturer_Week", 0u), node.ReadValueDecimal("Display_Size_Inch", 0m), node.ReadValueString("Fallback_DevicePath", ""));
            return result;
        }

        private NIHG(BFData source, uint monitorId, string devicePath, string serialNumber, string manufactureCode, string manufactureProductCode, uint manufactureYear, uint manufactureWeek, decimal displaySizeInches, string fallbackDevicePath)
        {
            FnLg.znLS.zY7Q();
            _devicePath =
                    "";
            _serialNumber =
                    "";
            _manufactureCode =
                    "";
            _manufactureProductCode =
                    "";
            _fallbackDevicePath =
                    "";
            MonitorId = monitorId;
            DevicePath = devicePath;
            // devicePath must not be null, since its Length is read here. An empty path is
            // replaced by a value derived from source, so the stored path, and what WriteToJson
            // later writes, can differ from the argument.
            if (DevicePath.Length == 0)
            {
                DevicePath = source.bIs1().qIdZ();
            }
            SerialNumber = serialNumber;
            ManufactureCode = manufactureCode;
            ManufactureProductCode = manufactureProductCode;
            ManufactureYear = manufactureYear;
            ManufactureWeek = manufactureWeek;
            DisplaySizeInches = displaySizeInches;
            FallbackDevicePath = fallbackDevicePath;
        }

        [Gca]
        public string GetDevicePathForSource(BFMonitorAddSource source)
        {
            // NewApi returns the bare path, ClassicApi appends "_OldAPI", and any other value
            // appends "_NewAPI"; for path "P" with ClassicApi the result is "P_OldAPI".
            if (source == BFMonitorAddSource.NewApi)
            {
                return DevicePath;
            }
            if (source == BFMonitorAddSource.ClassicApi)
            {
                return DevicePath + "_OldAPI";
            }
            return DevicePath + "_NewAPI";
        }

        public void WriteToJson(BI6n writer)
        {
            // Uses the same keys FromJson reads, so a written record reads back with the same
            // values, including the device path as it stood after the constructor's substitution.
            writer.inDX("Monitor_ID",
                    MonitorId);
            writer.Enuz("Device_Path",
                    DevicePath);
            writer.Enuz("Serial_Number",
                    SerialNumber);
            writer.Enuz("Manufacturer_Code",
                    ManufactureCode);
            writer.Enuz("Monitor_ProductCode",
                    ManufactureProductCode);
            writer.inDX("Manufacturer_Year",
                    ManufactureYear);
            writer.inDX("Manufacturer_Week",
                    ManufactureWeek);
            writer.gnDU("Display_Size_Inch",
                    DisplaySizeInches);
            writer.Enuz("Fallback_DevicePath",
                    FallbackDevicePath);
        }

        [Gca]
        public bool IsSameMonitor(NIHG other)
        {
            if (other == null)
            {
                return false;
            }
            // First compares the plain keys without regard to case; MonitorId and the fallback
            // path play no part.
            if (qMW.QM4.EqualsOrdinalIgnoreCase(MatchKey,
                        new string[] {other.MatchKey}))
            {
                return true;
            }
            // Otherwise this key, passed through OMi with "_NewAPI" and an empty replacement, is
            // compared with the other key passed through OMi with "_OldAPI" and an empty
            // replacement. For device paths "P_NewAPI" and "P_OldAPI" that leave the rest of the
            // keys equal, both sides become "P_…" once those tags are dropped, and the records
            // match.
            return qMW.QM4.EqualsOrdinalIgnoreCase(qMW.QM4.OMi(MatchKey,
                        "_NewAPI",
                        "",
                        false),
                    new string[] {qMW.QM4.OMi(other.MatchKey,
                            "_OldAPI",
                            "",
                            false)});
        }

        [Gca]
        public bool IsSameMonitorWithId(NIHG other)
        {
            if (other == null)
            {
                return false;
            }
            // Follows the same two steps as IsSameMonitor but over FullMatchKey, so the IDs must
            // agree as well.
            if (qMW.QM4.EqualsOrdinalIgnoreCase(FullMatchKey,
                        new string[] {other.FullMatchKey}))
            {
                return true;
            }
            return qMW.QM4.EqualsOrdinalIgnoreCase(qMW.QM4.OMi(FullMatchKey,
                        "_NewAPI",
                        "",
                        false),
                    new string[] {qMW.QM4.OMi(other.FullMatchKey,
                            "_OldAPI",
                            "",
                            false)});
        }

        [Gca]
        public bool HasSameFallbackPath(NIHG other)
        {
            if (other == null)
            {
                return false;
            }
            // Looks only at FallbackDevicePath, ignoring case; two records whose fallback paths
            // are both empty count as matching.
            return qMW.QM4.EqualsOrdinalIgnoreCase(FallbackDevicePath,
                    new string[] {other.FallbackDevicePath});
        }

        [Gca]
        public override bool Equals(object obj)
        {
            // A null obj, or one that is not an NIHG, becomes null through as, and IsSameMonitor
            // then returns false; equality therefore ignores MonitorId and FallbackDevicePath.
            return IsSameMonitor(
                    obj as NIHG);
        }

        /// <summary>The monitor's name for logs and the layout panel: its maker and product codes ("" when neither is known).</summary>
        public string WIQd()
        {
            // Trim drops the joining space when one code is empty, so codes "ABC" and "" give
            // "ABC".
            return (ManufactureCode + " " + ManufactureProductCode).Trim();
        }

        [Gca]
        public override string ToString()
        {
            // Unlike the match keys, this text carries every field, with the ID first and the
            // fallback path last.
            return FullMatchKey + "_" + FallbackDevicePath;
        }

        [Gca]
        public override int GetHashCode()
        {
            // The hash is built from MatchKey with "_NewAPI" and "_OldAPI" removed, ignoring case,
            // so it agrees with Equals.
            return StringComparer.OrdinalIgnoreCase.GetHashCode(
                    qMW.QM4.OMi(qMW.QM4.OMi(MatchKey, "_NewAPI", "", false), "_OldAPI", "", false));
        }

        internal static bool IsInstanceMissing()
        {
            return s_instance == null;
        }

        internal static NIHG GetInstance()
        {
            // Returns null exactly when IsInstanceMissing reports true.
            return s_instance;
        }
    }
}
