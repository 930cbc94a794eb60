namespace cEh6
{
    /// <summary>A display timing: width, height and refresh rate.</summary>
    public interface fEhY
    {
        uint Width { get; }

        uint Height { get; }

        double RefreshRate { get; }
    }
}
