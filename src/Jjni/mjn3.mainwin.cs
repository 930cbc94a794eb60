namespace Jjni
{
    public partial interface mjn3
    {
        /// <summary>
        /// The monitor scale the control draws and sizes itself for.
        /// </summary>
        hIgO.fIgK BFMonitorScale { get; set; }

        /// <summary>
        /// The control keeps its own font (no nice font set on it or its children), or takes the
        /// monospaced font, when zms sets the fonts of a window.
        /// </summary>
        bool BFDontUseNiceFont { get; set; }
        bool BFUseMonospacedFont { get; set; }
    }
}
