/*
 * Creates a Direct2D factory and a device-context render target using premultiplied-alpha B8G8R8A8
 * pixels and ClearType text antialiasing, plus a DirectWrite factory. CreateTextFormat turns a
 * System.Drawing font into a DirectWrite text format sized in pixels. Dispose releases both
 * factories and clears their fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using DirectN;
using o5T;
using WmB;

namespace Efp {
    public partial class Direct2DRenderer : IDisposable {
        private IComObject<ID2D1Factory> d2dFactory;

        public IComObject<IDWriteFactory> DWriteFactory;

        /// <summary>
        /// Brush cache keyed by an int; the constructor leaves it empty.
        /// </summary>
        private readonly Dictionary<int, IComObject<ID2D1SolidColorBrush>> solidColorBrushes;

        private readonly ID2D1DCRenderTarget dcRenderTarget;

        public ID2D1DCRenderTarget GetRenderTarget() {
            return dcRenderTarget;
        }

        public Direct2DRenderer() {
            solidColorBrushes = new Dictionary<int, IComObject<ID2D1SolidColorBrush>>();

            DirectN.D2D1_RENDER_TARGET_PROPERTIES rtprops = default;

            rtprops.pixelFormat.alphaMode = DirectN.D2D1_ALPHA_MODE.D2D1_ALPHA_MODE_PREMULTIPLIED;
            rtprops.pixelFormat.format = DirectN.DXGI_FORMAT.DXGI_FORMAT_B8G8R8A8_UNORM;

            d2dFactory = DirectN.D2D1Functions.D2D1CreateFactory<ID2D1Factory>();
            if (d2dFactory?.Object == null)
                throw new Exception("D2D1_FACTORY_IS_NULL");

            // A failing HRESULT throws through ThrowOnError before the null check on the returned
            // target is reached.
            HRESULT hr = d2dFactory.Object.CreateDCRenderTarget(
                ref rtprops,
                out var renderTarget);
            hr.ThrowOnError();

            dcRenderTarget = renderTarget ?? throw new Exception("RENDER_TARGET_IS_NULL");

            DWriteFactory = DirectN.DWriteFunctions.DWriteCreateFactory<IDWriteFactory>();
            var writeFactory = DWriteFactory?.Object ?? throw new Exception("DWRITE_FACTORY_IS_NULL");
            GetRenderTarget().SetTextAntialiasMode(DirectN.D2D1_TEXT_ANTIALIAS_MODE.D2D1_TEXT_ANTIALIAS_MODE_CLEARTYPE);
        }

        [zcq.Gca]
        public IComObject<IDWriteTextFormat> CreateTextFormat(Font font) {
            if (DWriteFactory == null)
                throw new Exception("DWRITE_FACTORY_IS_NULL");
            // The size passed is the pixel value from zms.GetFontSizePixelsAsDecimal cast to
            // float, not the font's point size.
            return DWriteFactory.Object.CreateTextFormat<IDWriteTextFormat>(
                font.Name,
                (float)zms.GetFontSizePixelsAsDecimal(font));
        }

        public void Dispose() {
            DWriteFactory?.Dispose();
            // Clearing the fields makes a repeated Dispose do nothing and makes later
            // CreateTextFormat calls throw DWRITE_FACTORY_IS_NULL.
            DWriteFactory = null;
            d2dFactory?.Dispose();
            d2dFactory = null;
        }
    }
}
