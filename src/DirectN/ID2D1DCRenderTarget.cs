using System;
using System.Runtime.InteropServices;

namespace DirectN
{
    /// <summary>
    /// A Direct2D render target that draws onto a GDI device context (d2d1.h). The slots of
    /// ID2D1Resource and ID2D1RenderTarget come first; those not called here are placeholders.
    /// </summary>
    [ComImport, Guid("1c51bc64-de61-46fd-9899-63a5d8f03950"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ID2D1DCRenderTarget
    {
        void _GetFactory();


        void _CreateBitmap();

        void _CreateBitmapFromWicBitmap();

        void _CreateSharedBitmap();

        void _CreateBitmapBrush();

        [PreserveSig]
        HRESULT CreateSolidColorBrush(ref D2D_COLOR_F color, IntPtr brushProperties, out ID2D1SolidColorBrush solidColorBrush);

        void _CreateGradientStopCollection();

        void _CreateLinearGradientBrush();

        void _CreateRadialGradientBrush();

        void _CreateCompatibleRenderTarget();

        void _CreateLayer();

        void _CreateMesh();

        void _DrawLine();

        void _DrawRectangle();

        void _FillRectangle();

        void _DrawRoundedRectangle();

        void _FillRoundedRectangle();

        void _DrawEllipse();

        void _FillEllipse();

        void _DrawGeometry();

        void _FillGeometry();

        void _FillMesh();

        void _FillOpacityMask();

        void _DrawBitmap();

        [PreserveSig]
        void DrawTextW([MarshalAs(UnmanagedType.LPWStr)] string @string, uint stringLength, IDWriteTextFormat textFormat, ref D2D_RECT_F layoutRect, ID2D1Brush defaultFillBrush, D2D1_DRAW_TEXT_OPTIONS options, DWRITE_MEASURING_MODE measuringMode);

        void _DrawTextLayout();

        void _DrawGlyphRun();

        void _SetTransform();

        void _GetTransform();

        void _SetAntialiasMode();

        void _GetAntialiasMode();

        [PreserveSig]
        void SetTextAntialiasMode(D2D1_TEXT_ANTIALIAS_MODE textAntialiasMode);

        void _GetTextAntialiasMode();

        void _SetTextRenderingParams();

        void _GetTextRenderingParams();

        void _SetTags();

        void _GetTags();

        void _PushLayer();

        void _PopLayer();

        void _Flush();

        void _SaveDrawingState();

        void _RestoreDrawingState();

        void _PushAxisAlignedClip();

        void _PopAxisAlignedClip();

        void _Clear();

        [PreserveSig]
        void BeginDraw();

        /// <summary>The two tag pointers may be zero: the tags are then not returned.</summary>
        [PreserveSig]
        HRESULT EndDraw(IntPtr tag1 = default, IntPtr tag2 = default);

        void _GetPixelFormat();

        void _SetDpi();

        void _GetDpi();

        void _GetSize();

        void _GetPixelSize();

        void _GetMaximumBitmapSize();

        void _IsSupported();

        /// <summary>Binds the target to a device context; the rectangle is the part of it drawn to.</summary>
        [PreserveSig]
        HRESULT BindDC(IntPtr hDC, ref tagRECT pSubRect);
    }
}
