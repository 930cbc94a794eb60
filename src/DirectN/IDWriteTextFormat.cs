/*
 * Declares the text-format COM interface with the setters for alignment, wrapping and trimming,
 * each returning its HRESULT instead of throwing.
 */
using System.Runtime.InteropServices;

namespace DirectN
{
    /// <summary>A DirectWrite text format (dwrite.h). Only the first slots, up to SetTrimming, are declared.</summary>
    [ComImport, Guid("9c906818-31d7-4fd3-a151-7c5e225db55a"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDWriteTextFormat
    {
        [PreserveSig]
        HRESULT SetTextAlignment(DWRITE_TEXT_ALIGNMENT textAlignment);

        [PreserveSig]
        HRESULT SetParagraphAlignment(DWRITE_PARAGRAPH_ALIGNMENT paragraphAlignment);

        [PreserveSig]
        HRESULT SetWordWrapping(DWRITE_WORD_WRAPPING wordWrapping);

        /// <summary>
        /// These three slots must stay so that SetTrimming keeps its native offset.
        /// </summary>
        void _SetReadingDirection();

        void _SetFlowDirection();

        void _SetIncrementalTabStop();

        [PreserveSig]
        HRESULT SetTrimming(ref DWRITE_TRIMMING trimmingOptions, IDWriteInlineObject trimmingSign);
    }
}
