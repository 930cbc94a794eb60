/// <summary>
/// A part of the hidden-string ids, like the BnLs.inLf.pn4Q values: no hidden data is kept
/// here, so it adds nothing (0) to the id it is mixed into.
/// </summary>
public static partial class xKdm
{
    public static int MGgq(int a, int b)
    {
        return 0;
    }
}
