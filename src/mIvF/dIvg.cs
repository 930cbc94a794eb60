using System;
using System.Globalization;

namespace mIvF
{
    /// <summary>
    /// A display mode a monitor supports: its size and refresh rate, with where it came from (the
    /// older display-settings API's mode and device, or a DirectX mode and its pixel format).
    /// Modes sort by width, then height, then refresh rate.
    /// </summary>
    public partial class dIvg : IComparable<dIvg>
    {
        /// <summary>The width in pixels.</summary>
        public readonly int GIvr;

        /// <summary>The height in pixels.</summary>
        public readonly int TIvH;

        /// <summary>The refresh rate.</summary>
        public readonly GIHB.FIHs hIvQ;

        /// <summary>Whether the mode is the one the monitor runs at.</summary>
        public readonly bool IsCurrent;

        /// <summary>The older display-settings API's mode; null for a DirectX mode.</summary>
        public readonly ElvoRio.BFNativeStructs.DEVMODE_NOUNIONSW? DevMode;

        /// <summary>The display device the older API's mode is of; null for a DirectX mode.</summary>
        public readonly string DeviceName;

        /// <summary>The DirectX pixel format; null when the mode is not from DirectX.</summary>
        public readonly DirectN.DXGI_FORMAT? Format;

        /// <summary>The DirectX mode; null when the mode is not from DirectX.</summary>
        public readonly DirectN.DXGI_MODE_DESC? ModeDesc;

        public dIvg(int width, int height, GIHB.FIHs refreshRate, bool isCurrent, ElvoRio.BFNativeStructs.DEVMODE_NOUNIONSW? devMode, string deviceName, DirectN.DXGI_FORMAT? format, DirectN.DXGI_MODE_DESC? modeDesc)
        {
            GIvr = width;
            TIvH = height;
            hIvQ = refreshRate;
            IsCurrent = isCurrent;
            DevMode = devMode;
            DeviceName = deviceName;
            Format = format;
            ModeDesc = modeDesc;
        }

        public int CompareTo(dIvg other)
        {
            if (other == null) return 1;
            int byWidth = GIvr.CompareTo(other.GIvr);
            if (byWidth != 0) return byWidth;
            int byHeight = TIvH.CompareTo(other.TIvH);
            return byHeight != 0 ? byHeight : hIvQ.ToDecimalHz().CompareTo(other.hIvQ.ToDecimalHz());
        }

        /// <summary>The mode for lists and logs: "1920x1080 59.94Hz" (an interlaced rate ends in "i").</summary>
        public override string ToString()
        {
            return GIvr.ToString(CultureInfo.InvariantCulture) + "x" + TIvH.ToString(CultureInfo.InvariantCulture) + " " + hIvQ.ToStringBF(true);
        }
    }
}
