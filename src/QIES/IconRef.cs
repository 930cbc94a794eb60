using System.Drawing;

namespace QIES
{
    /// <summary>Holds an Icon for a using block and disposes it at the end.</summary>
    internal sealed class IconRef : IDisposable
    {
        public IconRef(Icon? icon)
        {
            Value = icon;
        }

        public Icon? Value { get; private set; }

        public void Dispose()
        {
            Value?.Dispose();
            Value = null;
        }
    }
}
