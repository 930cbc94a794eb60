using System;
using System.Runtime.InteropServices;

namespace DirectN
{
    /// <summary>The Direct2D factory (d2d1.h). Slots not called here are placeholders.</summary>
    [ComImport, Guid("06152247-6f50-465a-9245-118bfd3b6007"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ID2D1Factory
    {
        void _ReloadSystemMetrics();

        void _GetDesktopDpi();

        void _CreateRectangleGeometry();

        void _CreateRoundedRectangleGeometry();

        void _CreateEllipseGeometry();

        void _CreateGeometryGroup();

        void _CreateTransformedGeometry();

        void _CreatePathGeometry();

        void _CreateStrokeStyle();

        void _CreateDrawingStateBlock();

        void _CreateWicBitmapRenderTarget();

        void _CreateHwndRenderTarget();

        void _CreateDxgiSurfaceRenderTarget();

        [PreserveSig]
        HRESULT CreateDCRenderTarget(ref D2D1_RENDER_TARGET_PROPERTIES renderTargetProperties, out ID2D1DCRenderTarget dcRenderTarget);
    }
}
