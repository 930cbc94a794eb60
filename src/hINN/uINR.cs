/*
 * Holds a process id paired with a text as an immutable value. Two values are equal when the ids
 * match and the texts match ignoring case. Equals and GetHashCode agree on that rule, so instances
 * can serve as keys in hash-based collections.
 */
using System;
using qMW;
using vyB;

namespace hINN
{
public class uINR : IEquatable<uINR>
{
    internal static uINR Instance;

    public readonly uint ProcessId;
    public readonly string Text;

    /// <summary>The text as a process list (aIRq.lIRa.bIN6) fills it: the process's main file path.</summary>
    public string MINs => Text;

    /// <summary>The process id.</summary>
    public uint zINf => ProcessId;

    public uINR(uint processId, string text)
    {
        // This placeholder is overwritten by text, so a null argument still leaves Text null.
        Text = "";
        ProcessId = processId;
        Text = text;
    }

    public override string ToString()
    {
        // The id is formatted through xys.hyK, and the text is placed between two fixed KnQX
        // strings.
        return xys.hyK(ProcessId, null) + InH5.AnHh.KnQX(-910786162 ^ -403215616 ^ BnLs.inLf.pn4Q.bn42) + Text +
               InH5.AnHh.KnQX(-307839273 ^ -1899602271 ^ BnLs.inLf.pn4Q.LnLm);
    }

    public bool Equals(uINR other)
    {
        if (other == null)
            return false;

        if (ReferenceEquals(this, other))
            return true;

        if (ProcessId != other.ProcessId)
            return false;

        return Text.EqualsOrdinalIgnoreCase(other.Text);
    }

    public override bool Equals(object other)
    {
        if (other == null)
            return false;

        if (ReferenceEquals(this, other))
            return true;

        // Requires an exact type match, so a derived instance never equals a base one here, even
        // with the same id and text.
        if (other.GetType() != GetType()) return false;
        return Equals((uINR) other);
    }

    /// <summary>
    /// Example: id 3 gives 3 * 397 = 1191, which is XORed with the text's case-insensitive hash; a
    /// null Text adds 0.
    /// </summary>
    public override int GetHashCode()
    {
        // Text is hashed ignoring case, matching the case-insensitive comparison in Equals.
        return (int) (ProcessId * 397) ^ (Text != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(Text) : 0);
    }

    internal static bool IsEmpty()
    {
        return Instance == null;
    }

    internal static uINR GetInstance()
    {
        return Instance;
    }
}
}
