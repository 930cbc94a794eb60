/*
 * Keeps a static reference to a KIwZ instance and passes core-count queries to OF3.
 */
using YFi;
using FnLg;

namespace jIwy;

public class KIwZ
{
    private static KIwZ? _instance;

    public static int GetProcessorCoreCount() => OF3.GetProcessorCoreCount();

    public KIwZ()
    {
        znLS.zY7Q();
        // Each construction overwrites this, so GetInstance returns the latest object.
        KIwZ._instance = this;
    }

    internal static bool HasNoInstance() => _instance == null;

    internal static KIwZ? GetInstance() => _instance;
}
