/*
 * Builds a multi-line text dump of a kE1U monitor object, with a quoted header followed by one
 * "Label=value" line per property.
 */
using ElvoRio;
using System.Text.Json.Serialization;
using static SIQ3.FGAL;
using static SIQ3.IkLb;

namespace SIQ3
{
	public abstract partial class uIQ5
	{
		public partial class kE1U : AI6e.CI6p
		{
			/// <summary>
			/// Because this overrides object.ToString, any ToString call on a kE1U, including
			/// implicit ones in string concatenation, returns this dump.
			/// </summary>
			[zcq.Gca]
			public override string ToString()
			{
				// Each field starts with CRLF, so the result has no trailing newline. Bounds and
				// the vE19 result share one formatter.
				return $"OBJECT: \"MonitorInfo(\"" +
					$"\r\nN={vyB.xys.hyK(nE1O, null)}" +
					$"\r\nasd2={NE17.ToString()}" +
					$"\r\nBounds={wiC.RiD.ToStringBF(Bounds)}" +
					$"\r\nClone={wiC.RiD.ToStringBF(vE19())}" +
					$"\r\nDpiScalingPercent={vyB.xys.hyK(DpiScalingPercent, null)}" +
					$"\r\nIsAttached={GarneNix.Booleans.BoolExtensions.eKQ(IsAttached)}" +
					$"\r\nSourceName={GarneNix.Booleans.BoolExtensions.eKQ(PE1B())}" +
					$"\r\nOrientationEx={GarneNix.Booleans.BoolExtensions.eKQ(bE1f())}" +
					$"\r\nOrientation={Orientation.ToString()}" +
					$"\r\nDisplayConfigScaling={DisplayConfigScaling.ToString()}" +
					$"\r\nMode={kE1r().ToString()}";
			}
		}
	}
}
