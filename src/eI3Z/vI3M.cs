namespace eI3Z
{
    /// <summary>
    /// Suspends a control's layout until disposed; then resumes it, laying out at once when
    /// performLayout is set.
    /// </summary>
    public sealed partial class vI3M : IDisposable
    {
        private readonly Control control;
        private readonly bool performLayout;

        public vI3M(Control control, bool performLayout)
        {
            this.control = control;
            this.performLayout = performLayout;
            control?.SuspendLayout();
        }

        public void Dispose()
        {
            control?.ResumeLayout(performLayout);
        }
    }
}
