namespace gIyt
{
    /// <summary>
    /// The setting a real-time monitor picker keeps its selected monitors in. The layout panel's
    /// SetupRealTime (src/TjiC/Ujiu.cs) takes it as a parameter and calls none of its members.
    /// </summary>
    public partial class mIyV
    {
    }
}
