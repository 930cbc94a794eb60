using System.Drawing;

namespace bul
{
    /// <summary>
    /// A control whose themed back colour BFColourControlsTools.WireControlForBFColourControls sets, now and each
    /// time the control's Enabled changes.
    /// </summary>
    public interface BFColourControlsBackColour
    {
        Color BackColorOVERRIDE { get; set; }
    }

    /// <summary>
    /// A control whose themed fore colour BFColourControlsTools.WireControlForBFColourControls sets.
    /// </summary>
    public interface BFColourControlsForeColour
    {
        Color ForeColorOVERRIDE { get; set; }
    }
}
