/*
 * An Entry that also holds its child entries, which TreeFile assigns once every group and item
 * exists; ToString places the id, full path and child count between strings returned by KnQX.
 */
using System.Collections.Generic;
using fmI;
using o5T;
using static InH5.AnHh;

namespace GarneNix.Trees;

public class GroupEntry : Entry
{
    private IReadOnlyList<Entry> children;

    internal GroupEntry(ushort a, GroupEntry b, string c) : base(a, b, c)
    {
    }

    public IReadOnlyList<Entry> Children
    {
        get => children;
        internal set => children = value;
    }

    /// <summary>
    /// This reads Children.Count, so it throws if Children was never assigned.
    /// </summary>
    public override string ToString()
    {
        return $"{KnQX(725043382 << 2 ^ -67045993 ^ BnLs.inLf.pn4Q.UnWX)}{Wml.amj(Id, null)}{KnQX(unchecked(-296707128 - -1571261031) ^ 1433985662 ^ BnLs.inLf.pn4Q.xnW0)}{FullName}{KnQX(1208456493 ^ 1300532872 ^ BnLs.inLf.pn4Q.LnL5)}{t5X.e52(Children.Count, null)}{KnQX(unchecked(-(961298302)) ^ -1187631524 ^ BnLs.inLf.pn4Q.UnLk)}";
    }
}
