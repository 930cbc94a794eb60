namespace VALLATRO
{
    /// <summary>
    /// Marks a member that is public so tests can reach it. It changes nothing at run time.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Method | System.AttributeTargets.Property | System.AttributeTargets.Constructor, AllowMultiple = false)]
    public sealed class VisibleForTestingAttribute : System.Attribute
    {
    }
}
