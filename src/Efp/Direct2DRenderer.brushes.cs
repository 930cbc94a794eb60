using System.Drawing;
using DirectN;

namespace Efp {
    public partial class Direct2DRenderer {
        /// <summary>
        /// A solid brush of the colour on this renderer's target; one brush is made per colour
        /// (keyed by its ARGB value) and kept for later calls.
        /// </summary>
        public ID2D1SolidColorBrush GetSolidBrush(Color colour) {
            int key = colour.ToArgb();
            if (solidColorBrushes.TryGetValue(key, out var brush))
                return brush.Object;

            var colourF = new D2D_COLOR_F {
                r = colour.R / 255f,
                g = colour.G / 255f,
                b = colour.B / 255f,
                a = colour.A / 255f
            };
            HRESULT hr = dcRenderTarget.CreateSolidColorBrush(ref colourF, System.IntPtr.Zero, out var created);
            hr.ThrowOnError();

            solidColorBrushes[key] = new ComObject<ID2D1SolidColorBrush>(created);
            return created;
        }
    }
}
