using System.Drawing;
using DirectN;

namespace BenefactorFactoryTools
{
    /// <summary>
    /// The Direct2D DC render target with its DirectWrite factory that GraphicsFactory draws text
    /// through: Efp's Direct2DRenderer under the names GraphicsFactory calls.
    /// </summary>
    public class D2DRenderTargetObject : Efp.Direct2DRenderer
    {
        public ID2D1DCRenderTarget GetTarget() => GetRenderTarget();

        public IComObject<IDWriteTextFormat> GetTextFormat(Font font) => CreateTextFormat(font);
    }
}
