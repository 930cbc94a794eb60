namespace DjSS
{
    /// <summary>
    /// A check box tied to an on/off setting (the settings window's auto-update boxes, the list
    /// view's optional enabling box). ijSM is whether it is ticked.
    /// </summary>
    public partial class fjSU : CheckBox
    {
        public bool ijSM => Checked;
    }
}
