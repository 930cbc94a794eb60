namespace xCc
{
    /// <summary>
    /// A control with a margin along its right edge in which mouse events are ignored.
    /// </summary>
    public partial interface LCn
    {
        int MarginToIgnoreMouseEventsSize { get; }
    }
}
