namespace ValtaRel
{
    public partial class ThemedForm
    {
        /// <summary>True when the window exists and is neither disposed nor being disposed.</summary>
        public static bool IsFormValid(ThemedForm? form)
        {
            return form != null && !form.IsDisposed && !form.Disposing;
        }
    }
}
