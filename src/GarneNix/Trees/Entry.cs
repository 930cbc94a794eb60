/*
 * Represents one named tree node: its id, the group that holds it, and a path built from the names
 * of its ancestors.
 */
using static InH5.AnHh;

namespace GarneNix.Trees;

public class Entry
{
    private readonly ushort id;
    private GroupEntry parent;
    private readonly string name;
    private string fullName;

    public ushort Id => id;

    public GroupEntry Parent
    {
        get => parent;
        internal set => parent = value;
    }

    public string Name => name;

    internal Entry(ushort a, GroupEntry b, string c)
    {
        id = a;
        Parent = b;
        name = c;
    }

    public string FullName
    {
        get
        {
            // The path is computed on first read by recursing through Parent and then cached, so a
            // Parent assigned afterwards is not reflected.
            if (fullName == null)
            {
                fullName = Parent == null ? Name : Parent.FullName + KnQX(-68323407 ^ 994582850 ^ -1652542473 ^ BnLs.inLf.pn4Q.Vn44) + Name;
            }

            return fullName;
        }
    }
}
