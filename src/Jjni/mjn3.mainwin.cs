namespace Jjni
{
    public partial interface mjn3
    {
        /// <summary>
        /// The monitor scale the control draws and sizes itself for.
        /// </summary>
        hIgO.fIgK BFMonitorScale { get; set; }
    }
}
