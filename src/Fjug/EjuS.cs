namespace Fjug
{
    /// <summary>
    /// The group box of the settings and dialog windows (a heading line over its child controls,
    /// collapsible when ExpandedHeight is set) under the name the windows use; all of it is
    /// Fjug.CollapsibleLine.
    /// </summary>
    public partial class EjuS : CollapsibleLine
    {
    }
}
