namespace mjEy
{
    /// <summary>
    /// The base panel of the app's controls under the name its subclasses use; all of it is
    /// ElvoRio.WindowsFormsAndProcesses.Controls.BFControl (src/ElvoRio/WindowsFormsAndProcesses/Controls/BFControl_C_.cs).
    /// </summary>
    public partial class vjEZ : ElvoRio.WindowsFormsAndProcesses.Controls.BFControl
    {
    }
}
