namespace tImF
{
    public abstract partial class GImg
    {
        /// <summary>Suspends the forms' control scaling (ThemedForm.ScaleAllControlsIfNeeded skips while it is on).</summary>
        public static readonly YIyE.jIyj KImH = Switch(nameof(KImH));
    }
}
