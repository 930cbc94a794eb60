using InH5;
using System;

namespace nFu;

/// <summary>
/// Percentage1One: on Demand convert to/ from Percentage1One/ Percentage1OneHundred;
/// = percentageToUse (with %)
/// Percentage1OneHundred: for UI dropDown lists
/// Percentage1One: for .doubleValue
/// </summary>
public class rFW
{
    #region -> members

    /// <summary>
    /// Stored exactly as given, clamped only when requested; the scale field tells how to read it.
    /// </summary>
    private readonly decimal percentage;

    /// <summary>
    /// Returns the stored value, in the scale given by YFA().
    /// </summary>
    /// <returns>The stored value.</returns>
    private decimal GetPercentage() => this.percentage;

    private dEi3 scale;

    public dEi3 YFA() => this.scale;

    public void uF9(dEi3 a) => this.scale = a;

    internal static rFW? instance;

    /// <summary>
    /// Only these two values are handled; any other cast value makes the conversions below throw.
    /// </summary>
    public enum dEi3
    {
        ZeroToOne,
        ZeroToOneHundred,
    }

    #endregion

    /// <summary>
    /// ALWAYS4Store
    /// </summary>
    /// <returns>The value on a 0..1 scale, rounded to 4 decimals.</returns>
    public decimal CFN()
    {
        switch (this.YFA())
        {
            case dEi3.ZeroToOne:
                // Example: 0.123456 stays on this scale and rounds to 0.1235.
                return Math.Round(GetPercentage(), 4);

            case dEi3.ZeroToOneHundred:
                // Example: 12.3456 on the 0..100 scale divides to 0.123456 and rounds to 0.1235.
                return Math.Round(GetPercentage() / 100m, 4);

            default:
                throw new Exception(AnHh.KnQX(-1231780666 ^ -299105684 ^ BnLs.inLf.pn4Q.XnLw) + this.YFA());
        }
    }

    /// <summary>
    /// ForCustomer
    /// </summary>
    /// <returns>The value on a 0..100 scale, rounded to 2 decimals.</returns>
    public decimal iFs()
    {
        switch (this.YFA())
        {
            case dEi3.ZeroToOne:
                // Example: 0.123456 multiplies to 12.3456 and rounds to 12.35.
                return Math.Round(GetPercentage() * 100m, 2);

            case dEi3.ZeroToOneHundred:
                return Math.Round(GetPercentage(), 2);

            default:
                throw new Exception(AnHh.KnQX(-997252079 << 5 ^ -285706005 ^ BnLs.inLf.pn4Q.xn4y) + this.YFA());
        }
    }

    #region -> create PercentageD

    public rFW()
    {
        FnLg.znLS.zY7Q();
    }

    /// <summary>
    /// "a" = percentageToUse; "b" = the scale of "a"; pass "c" = TRUE to limit "a" to the range of its scale
    /// </summary>
    /// <param name="a">The percentage to use.</param>
    /// <param name="b">The scale of the percentage.</param>
    /// <param name="c">TRUE limits the percentage to the range of its scale.</param>
    /// <exception cref="Exception"></exception>
    public rFW(decimal a, dEi3 b, bool c = false)
    {
        FnLg.znLS.zY7Q();

        // Without clamping, values outside the scale are kept as given, such as 150 on the 0..100
        // scale or -0.5 on the 0..1 scale.
        if (c)
        {
            switch (b)
            {
                case dEi3.ZeroToOne:
                    //
                    // lower limmits

                    if (a < decimal.Zero)
                    {
                        a = decimal.Zero;
                    }

                    //
                    // upper limits

                    if (a > decimal.One)
                    {
                        a = decimal.One;
                    }

                    //
                    // make mem

                    this.percentage = a;
                    break;

                case dEi3.ZeroToOneHundred:
                    //
                    // lower limmits

                    if (a < decimal.Zero)
                    {
                        a = decimal.Zero;
                    }

                    //
                    // upper limits

                    if (a > 100m)
                    {
                        a = 100m;
                    }

                    //
                    // make mem

                    this.percentage = a;
                    break;

                default:
                    // An unknown scale only throws when clamping is requested; unclamped
                    // construction stores it and the error appears later on conversion.
                    throw new Exception(AnHh.KnQX(-1176472409 ^ -507157372 ^ BnLs.inLf.pn4Q.Xn4b) + b);
            }
        }
        else
        {
            //
            // make mem

            this.percentage = a;
        }

        // The scale is set last, after the value, so both are in place before any conversion reads
        // them.
        this.uF9(b);
    }

    #endregion

    /// <summary>
    /// Always formats the 0..100 value, whatever scale was stored; a is passed on as the number of
    /// decimals.
    /// </summary>
    public string AFD(int a = 0) => wOB.SOs.eOO(this.iFs(), a, AnHh.KnQX(-298144049 << 2 ^ -439449162 ^ BnLs.inLf.pn4Q.Vn44), false, true, null);

    public override string ToString() => this.AFD(2);

    #region -> statics access

    internal static bool IsInstanceMissing() => rFW.instance is null;

    internal static rFW? GetInstance() => rFW.instance;

    #endregion
}
