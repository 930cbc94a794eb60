namespace ElvoRio.BFStringExtensions
{
    /// <summary>The program's text forms of values, as extension methods.</summary>
    public static partial class BFStringExtension
    {
        /// <summary>The rectangle as the program writes it in logs (the ToStringBF extension of GarneNix.Extensions).</summary>
        public static string ToStringBF(this Rectangle rectangle) => GarneNix.Extensions.RectangleExtensions.ToStringBF(rectangle);
    }
}
