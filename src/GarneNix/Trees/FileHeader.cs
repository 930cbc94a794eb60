/*
 * Carries the version numbers and the group and item counts that TreeFile reads from a stream's
 * header; they are set once by the internal constructor and exposed read-only.
 */
namespace GarneNix.Trees;

public class FileHeader
{
    private readonly ushort major;
    private readonly ushort minor;
    private readonly uint build;
    private readonly uint groupCount;
    private readonly uint itemCount;

    public ushort Major => major;

    public ushort Minor => minor;

    public uint Build => build;

    public uint GroupCount => groupCount;

    public uint ItemCount => itemCount;

    internal FileHeader(ushort a, ushort b, uint c, uint d, uint e)
    {
        major = a;
        minor = b;
        build = c;
        groupCount = d;
        itemCount = e;
    }
}
