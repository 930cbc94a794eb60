/*
 * Declares the DirectWrite factory as a COM interface whose member order mirrors the native
 * vtable, so that its two callable methods, CreateTextFormat and CreateEllipsisTrimmingSign, reach
 * their native slots. Both return their HRESULT instead of throwing; the CreateTextFormat
 * extension turns a failure into an exception.
 */
using System;
using System.Runtime.InteropServices;

namespace DirectN
{
    /// <summary>The DirectWrite factory (dwrite.h). Slots not called here are placeholders.</summary>
    [ComImport, Guid("b859ee5a-d838-4b5b-a2e8-1adc7d93db48"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDWriteFactory
    {
        /// <summary>
        /// Every slot counts toward the offsets of the later ones, so removing or reordering any of
        /// them sends later calls to the wrong native method.
        /// </summary>
        void _GetSystemFontCollection();

        void _CreateCustomFontCollection();

        void _RegisterFontCollectionLoader();

        void _UnregisterFontCollectionLoader();

        void _CreateFontFileReference();

        void _CreateCustomFontFileReference();

        void _CreateFontFace();

        void _CreateRenderingParams();

        void _CreateMonitorRenderingParams();

        void _CreateCustomRenderingParams();

        void _RegisterFontFileLoader();

        void _UnregisterFontFileLoader();

        /// <summary>A null font collection means the system font collection.</summary>
        [PreserveSig]
        HRESULT CreateTextFormat([MarshalAs(UnmanagedType.LPWStr)] string fontFamilyName, IntPtr fontCollection, DWRITE_FONT_WEIGHT fontWeight, DWRITE_FONT_STYLE fontStyle, DWRITE_FONT_STRETCH fontStretch, float fontSize, [MarshalAs(UnmanagedType.LPWStr)] string localeName, out IDWriteTextFormat textFormat);

        void _CreateTypography();

        void _GetGdiInterop();

        void _CreateTextLayout();

        void _CreateGdiCompatibleTextLayout();

        /// <summary>
        /// The sign is built for one text format and fits the trimmingSign parameter of
        /// IDWriteTextFormat.SetTrimming.
        /// </summary>
        [PreserveSig]
        HRESULT CreateEllipsisTrimmingSign(IDWriteTextFormat textFormat, out IDWriteInlineObject trimmingSign);
    }
}
