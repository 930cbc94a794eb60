namespace ValtaRel
{
    public partial class ThemedForm
    {
        /// <summary>Whether a call must be marshalled to the form's thread (Control.InvokeRequired: false on that thread, and while the form has no handle).</summary>
        public bool IsInvokeRequired() => InvokeRequired;
    }
}
