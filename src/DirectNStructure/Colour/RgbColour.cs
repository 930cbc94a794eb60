/*
 * Stores an opaque colour as three bytes plus an emptiness flag, serialised by MessagePack under
 * keys 0 to 3, and converts it to and from System.Drawing colours, SkiaSharp colours and text. An
 * empty colour maps to Color.Transparent or SKColors.Empty, and those values map back to empty,
 * while alpha is otherwise dropped. FromString normalises text and hands it to ParseColour, which
 * tries literal matches, hex forms and then the Color type converter. Equality and ordering both
 * compare Hex strings.
 */
using System;
using System.Drawing;
using BFClientTools.BFPublicEnums;
using BFClientTools.Theming.ColourSettings;
using MessagePack;
using Key = MessagePack.KeyAttribute;
using IgnoreMember = MessagePack.IgnoreMemberAttribute;
using Sentry;
using SkiaSharp;
using zcq;

namespace DirectNStructure.Colour{

[MessagePackObject(false)]
public class RgbColour : IComparable, IComparable<RgbColour>, IEquatable<RgbColour>
{
	[Key(0)]
	private readonly byte red;

	[Key(1)]
	private readonly byte green;

	[Key(2)]
	private readonly byte blue;

	private bool isEmpty;

	private static RgbColour instance;

	[IgnoreMember]
	public string Hex
	{
		get
		{
			if (IsEmpty)
			{
				return "";
			}
			// A literal prefix followed by each channel formatted with its own format string, then
			// lower-cased.
			return (InH5.AnHh.KnQX(-230138159 ^ -856601611 ^ BnLs.inLf.pn4Q.Gn4D) + red.ToString(InH5.AnHh.KnQX(-1295009747 ^ 1342986330 ^ -1713001426 ^ BnLs.inLf.pn4Q.WnLy), null) + green.ToString(InH5.AnHh.KnQX(-252404653 ^ -262444639 ^ BnLs.inLf.pn4Q.anLi), null) + blue.ToString(InH5.AnHh.KnQX(-1231605120 ^ -705356340 ^ BnLs.inLf.pn4Q.LnLm), null)).ToLowerInvariant();
		}
	}

	[IgnoreMember]
	public Color Color
	{
		get
		{
			if (IsEmpty)
			{
				return Color.Transparent;
			}
			return Color.FromArgb(255, red, green, blue);
		}
	}

	[IgnoreMember]
	public SKColor SKColor
	{
		get
		{
			if (IsEmpty)
			{
				return SKColors.Empty;
			}
			return new SKColor(red, green, blue, byte.MaxValue);
		}
	}

	[Key(3)]
	public bool IsEmpty
	{
		get
		{
			return isEmpty;
		}
		private set
		{
			isEmpty = value;
		}
	}

	/// <summary>
	/// Each of these static properties builds a new instance on every read, so compare them with
	/// Equals, not by reference.
	/// </summary>
	public static RgbColour Empty => new RgbColour(isEmpty: true);

	public static RgbColour Black => new RgbColour(0, 0, 0);

	public static RgbColour White => new RgbColour(byte.MaxValue, byte.MaxValue, byte.MaxValue);

	/// <summary>
	/// Each read calls the kW4.DWL method three times, once per channel.
	/// </summary>
	public static RgbColour ThemeColour1 => new RgbColour(kW4.DWL.uWi().R, kW4.DWL.uWi().G, kW4.DWL.uWi().B);

	public static RgbColour ThemeColour2 => new RgbColour(kW4.DWL.DWZ().R, kW4.DWL.DWZ().G, kW4.DWL.DWZ().B);

	public static RgbColour ThemeColour3 => new RgbColour(kW4.DWL.FWm().R, kW4.DWL.FWm().G, kW4.DWL.FWm().B);

	public static RgbColour ThemeColour4 => new RgbColour(kW4.DWL.kW1().R, kW4.DWL.kW1().G, kW4.DWL.kW1().B);

	public static RgbColour LightThemeColour => mKB.ColorExtensions.kKO(kW4.DWL.tW9(true, false, false, BFColourControlsThemeEnum.Light));

	[Gca]
	public static RgbColour FromString(string text)
	{
		return FromString(text, Black);
	}

	[Gca]
	public static RgbColour FromString(string text, RgbColour fallback)
	{
		// Text with this prefix is logged at Error level and rejected before the blank check runs.
		if (qMW.QM4.StartsWithOrdinalIgnoreCase(text, InH5.AnHh.KnQX(-962612217 ^ -2069824493 ^ BnLs.inLf.pn4Q.hnWd)))
		{
			xI2H.NI2r.LogException(null, InH5.AnHh.KnQX(-1031070423 ^ -1208888043 ^ BnLs.inLf.pn4Q.cn4i), InH5.AnHh.KnQX(~1619615880 ^ -811519112 ^ BnLs.inLf.pn4Q.UnWX) + text, "", SentryLevel.Error, null, true, InH5.AnHh.KnQX(unchecked(-(1635128217)) ^ -519669267 ^ BnLs.inLf.pn4Q.UnLk));
			return fallback;
		}
		if (string.IsNullOrWhiteSpace(text))
		{
			return fallback;
		}
		text = G9H.L9r.t9D(text);
		if (!qMW.QM4.StartsWithOrdinalIgnoreCase(text, InH5.AnHh.KnQX(-680101930 << 1 ^ -772748397 ^ BnLs.inLf.pn4Q.xn4y)))
		{
			text = InH5.AnHh.KnQX(-1382551077 ^ -802532934 ^ BnLs.inLf.pn4Q.Wn4G) + text;
		}
		RgbColour result;
		// Any exception from parsing, such as a FormatException from a bad hex digit, yields the
		// fallback. A parse that returns Color.Empty is not Transparent, so FromColor turns it
		// into black with IsEmpty false.
		try
		{
			result = FromColor(ParseColour(text));
		}
		catch
		{
			result = fallback;
		}
		return result;
	}

	[Gca]
	public static RgbColour FromColor(Color colour)
	{
		// Only a value equal to Color.Transparent under Color's own equality becomes Empty; any
		// other colour keeps its RGB and loses its alpha.
		if (colour == Color.Transparent)
		{
			return Empty;
		}
		return new RgbColour(colour.R, colour.G, colour.B);
	}

	[Gca]
	public static RgbColour FromSKColor(SKColor colour)
	{
		if (colour == SKColors.Empty)
		{
			return Empty;
		}
		return new RgbColour(colour.Red, colour.Green, colour.Blue);
	}

	[Gca]
	public static RgbColour FromRgb(byte red, byte green, byte blue)
	{
		return new RgbColour(red, green, blue);
	}

	[SerializationConstructor]
	private RgbColour()
	{
		FnLg.znLS.zY7Q();
	}

	private RgbColour(byte red, byte green, byte blue)
	{
		FnLg.znLS.zY7Q();
		this.red = red;
		this.green = green;
		this.blue = blue;
		IsEmpty = false;
	}

	private RgbColour(bool isEmpty)
	{
		FnLg.znLS.zY7Q();
		// The channels stay zero, so only the flag tells this apart from black.
		IsEmpty = isEmpty;
	}

	[Gca]
	public bool Equals(RgbColour other)
	{
		if (other == null)
		{
			return false;
		}
		// Since empty colours have an empty Hex, two empty instances are equal and an empty one
		// never equals black.
		return qMW.QM4.EqualsOrdinalIgnoreCase(Hex, other.Hex);
	}

	[Gca]
	private static Color ParseColour(string text)
	{
		if (qMW.QM4.EqualsOrdinalIgnoreCase(text, InH5.AnHh.KnQX(~914771354 ^ -956585918 ^ BnLs.inLf.pn4Q.Fn4V), InH5.AnHh.KnQX(746894496 ^ 261482470 ^ BnLs.inLf.pn4Q.Pn46)))
		{
			return Color.Transparent;
		}
		Color result = Color.Empty;
		if (text == null || text.Length == 0)
		{
			return result;
		}
		// "#1a2b3c" gives 26, 43, 60; in the short form "#abc" each digit is doubled to aa, bb,
		// cc, giving 170, 187, 204.
		if (text[0] == '#' && (text.Length == 7 || text.Length == 4))
		{
			if (text.Length == 7)
			{
				result = Color.FromArgb(Convert.ToInt32(text.Substring(1, 2), 16), Convert.ToInt32(text.Substring(3, 2), 16), Convert.ToInt32(text.Substring(5, 2), 16));
			}
			else
			{
				string r = char.ToString(text[1]);
				string g = char.ToString(text[2]);
				string b = char.ToString(text[3]);
				result = Color.FromArgb(Convert.ToInt32(r + r, 16), Convert.ToInt32(g + g, 16), Convert.ToInt32(b + b, 16));
			}
		}
		// Checked only when no hex form matched.
		if (result.IsEmpty && qMW.QM4.EqualsOrdinalIgnoreCase(text, InH5.AnHh.KnQX(unchecked(1212185706 - 2020493549) ^ -900467540 ^ BnLs.inLf.pn4Q.LnL5)))
		{
			result = Color.LightGray;
		}
		if (!result.IsEmpty)
		{
			return result;
		}
		// The Color type converter handles named colours and may throw, which leaves FromString to
		// return its fallback.
		object converted = System.ComponentModel.TypeDescriptor.GetConverter(typeof(Color)).ConvertFromString(text);
		if (converted == null)
		{
			return Color.Empty;
		}
		return (Color)converted;
	}

	[Gca]
	public int CompareTo(object obj)
	{
		// A null or non-RgbColour argument returns 1, so this instance sorts after it.
		if (obj == null)
		{
			return 1;
		}
		RgbColour other = obj as RgbColour;
		if (other == null)
		{
			return 1;
		}
		return qMW.QM4.iMh(Hex, other.Hex);
	}

	[Gca]
	public int CompareTo(RgbColour other)
	{
		if (other == null)
		{
			return 1;
		}
		return qMW.QM4.iMh(Hex, other.Hex);
	}

	[Gca]
	public override string ToString()
	{
		return Hex;
	}

	internal static bool IsInstanceNull()
	{
		return instance == null;
	}

	internal static RgbColour GetInstance()
	{
		return instance;
	}
}

}
