/*
 * Rewrites a string character by character: backslash and braces get a backslash prefix, line
 * breaks and NUL become a fixed text, ASCII letters pass through, and every other character,
 * digits and spaces included, becomes its numeric code wrapped in fixed texts.
 */
using System;
using System.Linq;
using System.Text;

namespace Scripting.StringTools
{
	public abstract class TextEscaper {
		private static TextEscaper instance;
		public static string Escape(string text) {
			StringBuilder builder = new StringBuilder();
			// A null text throws here.
			foreach (char c in text) {
				if (c == '\\' || c == '{' || c == '}') {
					builder.Append("\\" + c);
				} else if (c == '\n' || c == '\r' || c == 0) {
					builder.Append(InH5.AnHh.KnQX(~1619615880 ^ -955593265 ^ BnLs.inLf.pn4Q.An4B));
				} else if (char.IsLetter(c) && c < 128) {
					builder.Append(c);
				} else {
					builder.Append(InH5.AnHh.KnQX(-364667116 >> 3 ^ -171431339 ^ BnLs.inLf.pn4Q.NnL8) + vyB.xys.hyK(Convert.ToUInt32(c), null) + InH5.AnHh.KnQX(1163787770 << 6 ^ 92674115 ^ BnLs.inLf.pn4Q.Wn4R));
				}
			}
			return builder.ToString();
		}
		internal static bool IsInstanceNull() {
			return instance == null;
		}
		internal static TextEscaper GetInstance() {
			return instance;
		}
	}
}
