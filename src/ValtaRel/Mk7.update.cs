namespace ValtaRel
{
    public partial class Mk7
    {
        /// <summary>True when the window exists and is neither disposed nor being disposed.</summary>
        public static bool IsFormValid(Mk7? form)
        {
            return form != null && !form.IsDisposed && !form.Disposing;
        }
    }
}
