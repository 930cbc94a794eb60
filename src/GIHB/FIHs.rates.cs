using System.Globalization;
using ElvoRio;

namespace GIHB
{
    public readonly partial struct FIHs
    {
        public int GetNumerator() => Numerator;

        public int GetDenominator() => Denominator;

        public bool IsInterlaced() => Interlaced;

        /// <summary>The numerator (GetNumerator).</summary>
        public int wIHJ() => GetNumerator();

        /// <summary>The denominator (GetDenominator).</summary>
        public int RIH3() => GetDenominator();

        /// <summary>Whether the mode is interlaced (IsInterlaced).</summary>
        public bool fIHO() => IsInterlaced();

        /// <summary>The rate in hertz (60000/1001 gives 59.94005994…); 0 when the denominator is 0.</summary>
        public decimal ToDecimalHz()
        {
            return Denominator == 0 ? 0m : (decimal)Numerator / Denominator;
        }

        /// <summary>The rate in hertz (ToDecimalHz); 0 for a rate not yet known.</summary>
        public decimal tIHy() => ToDecimalHz();

        /// <summary>The rate as the display configuration takes it (numerator over denominator).</summary>
        public BFNativeDisplayConfig.DISPLAYCONFIG_RATIONAL ToDisplayConfigRational()
        {
            return new BFNativeDisplayConfig.DISPLAYCONFIG_RATIONAL(Numerator, Denominator);
        }

        /// <summary>The rate for logs: "60000/1001", with hertz "59.94Hz"; an interlaced mode ends in "i".</summary>
        public string ToStringBF(bool inHertz)
        {
            string text = inHertz
                ? decimal.Round(ToDecimalHz(), 2).ToString("0.##", CultureInfo.InvariantCulture) + "Hz"
                : Numerator.ToString(CultureInfo.InvariantCulture) + "/" + Denominator.ToString(CultureInfo.InvariantCulture);
            return Interlaced ? text + "i" : text;
        }

        public override string ToString() => ToStringBF(false);
    }
}
