using System;
using Newtonsoft.Json;

namespace rIZj
{
    /// <summary>
    /// JSON (de)serialisation of settings and snapshots (the monitor list keeps its display paths,
    /// modes and splits as JSON to tell whether anything changed).
    /// </summary>
    public static partial class sIZI
    {
        /// <summary>
        /// The value as JSON. With catchErrors a failure is logged and gives ""; without, it
        /// throws. indented lays the JSON out over several lines.
        /// </summary>
        public static string SerializeToJson<T>(this T value, bool catchErrors, bool indented)
        {
            try
            {
                return JsonConvert.SerializeObject(value, indented ? Formatting.Indented : Formatting.None);
            }
            catch (Exception ex)
            {
                if (!catchErrors) throw;
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, "rIZj", "SerializeToJson");
                return "";
            }
        }

        /// <summary>
        /// The value the JSON holds. Empty JSON gives valueIfFails; with catchErrors, so does JSON
        /// that can't be read (logged); without, that throws.
        /// </summary>
        public static T DeserializeFromJson<T>(string json, bool catchErrors, T valueIfFails)
        {
            if (string.IsNullOrWhiteSpace(json)) return valueIfFails;
            try
            {
                T value = JsonConvert.DeserializeObject<T>(json);
                return value == null ? valueIfFails : value;
            }
            catch (Exception ex)
            {
                if (!catchErrors) throw;
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, "rIZj", "DeserializeFromJson");
                return valueIfFails;
            }
        }
    }
}
