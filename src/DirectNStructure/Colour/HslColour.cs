/*
 * Holds a colour as hue, saturation and lightness, each clamped to 0–1 by its property setter, and
 * turns it back into a System.Drawing.Color. Both constructors go through those setters, so
 * out-of-range input is clamped rather than rejected. ToColor rebuilds red, green and blue with
 * the standard HSL-to-RGB piecewise formula, using the two fractional constants as hue offsets and
 * segment bounds.
 */
using System.Runtime.CompilerServices;
using ElvoRio.Controls.Helper;
using BFClientTools.Theming.ColourSettings;
using zcq;

namespace DirectNStructure.Colour{
public class HslColour
{
	/// <summary>
	/// Added to and subtracted from the hue in ToColor to place the red and blue channels.
	/// </summary>
	private static readonly decimal OneThird = new decimal(89478485, 347537611, 180700362, false, 28);

	private static readonly decimal TwoThirds = new decimal(178956971, 695075222, 361400724, false, 28);

	private decimal hue;

	private decimal saturation;

	private decimal lightness;

	private static HslColour instance;

	public decimal Hue
	{
		get
		{
			return hue;
		}
		set
		{
			hue = value;
			// Clamps rather than wraps, so a hue of 1.2 is stored as 1, not 0.2.
			if (hue < new decimal(0))
			{
				hue = new decimal(0);
			}
			if (hue > new decimal(1))
			{
				hue = new decimal(1);
			}
		}
	}

	public decimal Saturation
	{
		get
		{
			return saturation;
		}
		set
		{
			saturation = value;
			if (saturation < new decimal(0))
			{
				saturation = new decimal(0);
			}
			if (saturation > new decimal(1))
			{
				saturation = new decimal(1);
			}
		}
	}

	public decimal Lightness
	{
		get
		{
			return lightness;
		}
		set
		{
			lightness = value;
			if (lightness < new decimal(0))
			{
				lightness = new decimal(0);
			}
			if (lightness > new decimal(1))
			{
				lightness = new decimal(1);
			}
		}
	}

	public HslColour(System.Drawing.Color colour)
	{
		FnLg.znLS.zY7Q();
		// GetHue yields degrees from 0 to 360, so the division maps it onto the 0–1 scale the
		// setter enforces.
		Hue = (decimal)colour.GetHue() / new decimal(360);
		Saturation = (decimal)colour.GetSaturation();
		Lightness = (decimal)colour.GetBrightness();
	}

	public HslColour(decimal hue, decimal saturation, decimal lightness)
	{
		FnLg.znLS.zY7Q();
		Hue = hue;
		Saturation = saturation;
		Lightness = lightness;
	}

	[Gca]
	public override string ToString()
	{
		DefaultInterpolatedStringHandler defaultInterpolatedStringHandler = new DefaultInterpolatedStringHandler(10, 3);
		defaultInterpolatedStringHandler.AppendLiteral(InH5.AnHh.KnQX(-645596526 ^ -1406397023 ^ BnLs.inLf.pn4Q.RnLJ));
		defaultInterpolatedStringHandler.AppendFormatted(wOB.SOs.dOK(Hue, null));
		defaultInterpolatedStringHandler.AppendLiteral(InH5.AnHh.KnQX(-252404653 ^ -294243596 ^ BnLs.inLf.pn4Q.xnW0));
		defaultInterpolatedStringHandler.AppendFormatted(wOB.SOs.dOK(Saturation, null));
		defaultInterpolatedStringHandler.AppendLiteral(InH5.AnHh.KnQX(unchecked(1212185706 - 2020493549) ^ -1829405277 ^ BnLs.inLf.pn4Q.Vn44));
		defaultInterpolatedStringHandler.AppendFormatted(wOB.SOs.dOK(Lightness, null));
		return defaultInterpolatedStringHandler.ToStringAndClear();
	}

	[Gca]
	public System.Drawing.Color ToColor(byte alpha)
	{
		// Zero lightness is black whatever hue and saturation hold.
		if (Lightness == decimal.Zero)
		{
			return System.Drawing.Color.FromArgb(alpha, 0, 0, 0);
		}
		if (Saturation == decimal.Zero)
		{
			// With no saturation each channel is lightness times 255, truncated by the cast: 0.5
			// gives grey 127.
			return System.Drawing.Color.FromArgb(alpha, (int)(Lightness * new decimal(255)), (int)(Lightness * new decimal(255)), (int)(Lightness * new decimal(255)));
		}
		// q is the upper channel level and p the lower; lightness 0.5 with saturation 1 gives q =
		// 1, p = 0.
		decimal q;
		if (Lightness <= 0.5m)
		{
			q = Lightness * (decimal.One + Saturation);
		}
		else
		{
			q = Lightness + Saturation - Lightness * Saturation;
		}
		decimal p = new decimal(2) * Lightness - q;
		decimal[] channels = new decimal[3]
		{
			Hue + OneThird,
			Hue,
			Hue - OneThird
		};
		decimal[] rgb = new decimal[3];
		for (int i = 0; i < 3; i++)
		{
			// Wraps each shifted position back into 0–1.
			if (channels[i] < decimal.Zero)
			{
				channels[i] += decimal.One;
			}
			if (channels[i] > decimal.One)
			{
				channels[i] -= decimal.One;
			}
			// Below one sixth the value ramps from p to q, below one half it holds q, below two
			// thirds it ramps down, and beyond that it is p. With hue 0, q = 1 and p = 0, green
			// sits at 0 and gives 0, and red lands in the hold segment, giving 255.
			if (new decimal(6) * channels[i] < decimal.One)
			{
				rgb[i] = p + (q - p) * channels[i] * new decimal(6);
			}
			else if (new decimal(2) * channels[i] < decimal.One)
			{
				rgb[i] = q;
			}
			else if (new decimal(3) * channels[i] < new decimal(2))
			{
				rgb[i] = p + (q - p) * (TwoThirds - channels[i]) * new decimal(6);
			}
			else
			{
				rgb[i] = p;
			}
		}
		// The casts truncate, so 0.999 of 255 becomes 254.
		return System.Drawing.Color.FromArgb(alpha, (int)(new decimal(255) * rgb[0]), (int)(new decimal(255) * rgb[1]), (int)(new decimal(255) * rgb[2]));
	}

	internal static bool IsInstanceNull()
	{
		return instance == null;
	}

	internal static HslColour GetInstance()
	{
		return instance;
	}
}

}
