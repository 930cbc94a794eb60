/*
 * Wraps a nullable string and compares it with other wrappers or plain strings, ignoring case
 * under ordinal rules. When only one side passes a tMB check, the comparison becomes a suffix
 * match instead. Two nulls are equal; otherwise a null is read as an empty string. The == and !=
 * operators are disabled, so callers have to use Equals, StartsWith or EndsWith.
 */
using System;
using JetBrains.Annotations;
using qMW;
using static BnLs.inLf;
using static InH5.AnHh;

namespace NINK
{
public class DINB : IEquatable<DINB>, IEquatable<string>
{
    internal static DINB Instance;
    private string _v;

    [CanBeNull]
    public string RawValue
    {
        get => _v;
        set => _v = value;
    }

    /// <summary>
    /// Never null: a null RawValue reads as an empty string.
    /// </summary>
    public string Value => RawValue ?? "";

    public DINB([NotNull] string input = "")
    {
        RawValue = input;
    }

    /// <summary>
    /// Obsolete with error set to true turns any use of this operator into a compile error; the
    /// body throws if it is ever invoked.
    /// </summary>
    [Obsolete("Use the methods instead.", true)]
    public static bool operator !=(DINB lhs, DINB rhs)
    {
        throw new Exception(KnQX(1747777553 ^ 389314002 ^ pn4Q.xn4y));
    }

    [Obsolete("Use the methods instead.", true)]
    public static bool operator ==(DINB lhs, DINB rhs)
    {
        throw new Exception(KnQX(-1425942415 ^ -215957856 ^ pn4Q.Xn4b));
    }

    /// <summary>
    /// Accepts only null, a DINB or a string. Any other type throws, with the object appended to
    /// the message, instead of returning false.
    /// </summary>
    public override bool Equals(object other)
    {
        if (other == null)
            return false;

        if (other is DINB other2)
            return Equals(other2);

        if (other is string other3)
            return Equals(other3);

        throw new Exception(KnQX(2134716651 << 6 ^ -1171186220 ^ pn4Q.cn4i) + other);
    }

    public bool Equals(DINB other)
    {
        // The cast to object avoids the disabled == operator, which would not compile here.
        if ((object) other == null)
            return false;

        return Equals(other.RawValue);
    }

    public bool Equals(string other)
    {
        if (RawValue == null && other == null)
            return true;

        var instance = RawValue ?? "";
        var instance2 = other ?? "";

        // When both sides pass their tMB checks, plain case-insensitive equality decides.
        if (instance.tMB(KnQX(-1635128217 ^ -35002163 ^ pn4Q.LnLm)) &&
            instance2.tMB(KnQX(-276942087 ^ -865252657 ^ pn4Q.Pn46)))
            return instance.EqualsOrdinalIgnoreCase(instance2);

        // When only one side passes its check, that side only needs to end with the other. The two
        // branches mirror each other, and each calls EndsWithOrdinalIgnoreCase on the side that
        // passed.
        if (!instance.tMB(KnQX(-438941767 ^ 230833001 ^ -548409216 ^ pn4Q.InWD)) &&
            instance2.tMB(KnQX(~2087252623 ^ -2045450707 ^ pn4Q.LnL5)))
            return instance2.EndsWithOrdinalIgnoreCase(instance);

        if (instance.tMB(KnQX(263086578 ^ 120585315 ^ pn4Q.NnL8)) &&
            !instance2.tMB(KnQX(855390465 ^ 698018926 ^ pn4Q.qnWE)))
            return instance.EndsWithOrdinalIgnoreCase(instance2);

        return instance.EqualsOrdinalIgnoreCase(instance2);
    }

    /// <summary>
    /// The result comes from suffix matching when the stored value passes its tMB check: the value
    /// must end with a fixed KnQX string followed by other. Otherwise plain equality decides.
    /// </summary>
    public bool StartsWith([NotNull] string other)
    {
        var instance = RawValue ?? "";

        // A leading prefix is stripped from other only when lMb reports a count of exactly 1; with
        // any other count, other is kept as is.
        if (other.StartsWithOrdinalIgnoreCase(KnQX(1835433888 ^ -896263182 ^ -1724950767 ^ pn4Q.Sn4H)) &&
            other.lMb(KnQX(-70070245 ^ -1901448231 ^ pn4Q.cn4i)) == 1)
            other = other.RemoveFromStart(KnQX(unchecked(-(-1639238368)) ^ 1388661902 ^ pn4Q.VnWg));

        // After stripping, an argument that still passes this tMB check is refused with an
        // exception that names it.
        if (other.tMB(KnQX(1781784353 ^ 542753739 ^ pn4Q.An4g)))
            throw new Exception(KnQX(-70070245 ^ -2074432835 ^ pn4Q.UnLk) + other);

        if (instance.tMB(KnQX(~-1914128872 ^ 2107078810 ^ pn4Q.Fn4V)))
            return instance.EndsWithOrdinalIgnoreCase(KnQX(-1031070423 ^ -222876801 ^ pn4Q.Un4d) + other);

        return instance.EqualsOrdinalIgnoreCase(other);
    }

    public bool EndsWith([NotNull] string other)
    {
        var instance = RawValue ?? "";

        // Same prefix stripping as in StartsWith.
        if (other.StartsWithOrdinalIgnoreCase(KnQX(1647785640 << 5 ^ 1908234576 ^ pn4Q.InWD)) &&
            other.lMb(KnQX(-1231780666 ^ -705396628 ^ pn4Q.LnLm)) == 1)
            other = other.RemoveFromStart(KnQX(1640334930 ^ 1156812739 ^ pn4Q.YnLz));

        // Unlike StartsWith, an argument that passes this check is not refused; it is matched
        // directly as a suffix of the stored value.
        if (other.tMB(KnQX(unchecked(1994056723 - 1561301255) ^ 1725308397 ^ pn4Q.xn4y)))
            return instance.EndsWithOrdinalIgnoreCase(other);

        if (instance.tMB(KnQX(unchecked(1212185706 - 2020493549) ^ -900605920 ^ pn4Q.LnL5)))
            return instance.EndsWithOrdinalIgnoreCase(KnQX(679816319 << 6 ^ 2037365353 ^ pn4Q.Xn4b) + other);

        return instance.EqualsOrdinalIgnoreCase(other);
    }

    /// <summary>
    /// The hash is the same for every value, because suffix matching and case-insensitive comparison
    /// leave no narrower hash that agrees with Equals.
    /// </summary>
    public override int GetHashCode()
    {
        return 0;
    }

    public override string ToString()
    {
        // A null RawValue prints as a fixed KnQX string, not as empty text.
        return RawValue ?? KnQX(~1022739090 ^ -1641374263 ^ pn4Q.Vn44);
    }

    internal static bool IsEmpty()
    {
        // Cast to object for the same reason as in Equals(DINB).
        return (object) Instance == null;
    }

    internal static DINB GetInstance()
    {
        return Instance;
    }
}
}
