/*
 * Declares managed copies of Windows structures for file search, list views, header controls,
 * custom draw and scroll bars, which the platform marshaller passes to native calls. Each field
 * keeps the order and width of its native counterpart, so reordering or resizing one shifts every
 * field after it. COLORREF_RGBA lays four bytes over one int so that a colour can be handed over
 * as a single packed value.
 */
using System.Runtime.InteropServices;

namespace ElvoRio
{
    public static partial class BFNativeStructs
    {
        /// <summary>The Windows WIN32_FIND_DATAW structure that FindFirstFileEx fills.</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct WIN32_FIND_DATA
        {
            public uint dwFileAttributes;
            public System.Runtime.InteropServices.ComTypes.FILETIME ftCreationTime;
            public System.Runtime.InteropServices.ComTypes.FILETIME ftLastAccessTime;
            public System.Runtime.InteropServices.ComTypes.FILETIME ftLastWriteTime;
            /// <summary>
            /// The file size is split across two fields: size = ((ulong)nFileSizeHigh &lt;&lt; 32)
            /// | nFileSizeLow. For example, high 1 with low 0 gives 4294967296 bytes.
            /// </summary>
            public uint nFileSizeHigh;
            public uint nFileSizeLow;
            public uint dwReserved0;
            public uint dwReserved1;
            /// <summary>
            /// ByValTStr with the struct's Unicode charset marshals an inline buffer of 260
            /// characters, and the name read back ends at the first null in it.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string cFileName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
            public string cAlternateFileName;
        }

        /// <summary>The list view's LVGROUP structure (Vista layout).</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct LVGROUP
        {
            /// <summary>
            /// Before the struct is sent, cbSize must be set to Marshal.SizeOf(typeof(LVGROUP)).
            /// The control reads it to tell which layout it got, and the fields from pszSubtitle on
            /// count only with the full size.
            /// </summary>
            public uint cbSize;
            public BFNativeEnums.LVGROUPMaskEnum mask;
            /// <summary>
            /// The text buffers behind these IntPtr fields belong to the caller, who allocates and
            /// frees them. Each cch field gives its buffer's length in characters.
            /// </summary>
            public System.IntPtr pszHeader;
            public int cchHeader;
            public System.IntPtr pszFooter;
            public int cchFooter;
            public int iGroupId;
            /// <summary>
            /// Only the bits set in stateMask are read from or written to state.
            /// </summary>
            public uint stateMask;
            public BFNativeEnums.LVGROUPStateEnum state;
            public uint uAlign;
            public System.IntPtr pszSubtitle;
            public uint cchSubtitle;
            public System.IntPtr pszTask;
            public uint cchTask;
            public System.IntPtr pszDescriptionTop;
            public uint cchDescriptionTop;
            public System.IntPtr pszDescriptionBottom;
            public uint cchDescriptionBottom;
            public int iTitleImage;
            public int iExtendedImage;
            public int iFirstItem;
            public uint cItems;
            public System.IntPtr pszSubsetTitle;
            public uint cchSubsetTitle;
        }

        /// <summary>The list view's LVHITTESTINFO structure.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct LVHITTESTINFO
        {
            public POINT pt;
            public BFNativeEnums.LVHITTESTINFOFlags flags;
            public int iItem;
            public int iSubItem;
            public int iGroup;
        }

        /// <summary>NMHDR, the head of every WM_NOTIFY message, with idFrom pointer-sized.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct NMHDR_idFromAsIntPtr
        {
            public System.IntPtr hwndFrom;
            /// <summary>
            /// idFrom is UINT_PTR in native code, so it must be pointer-wide. As a 32-bit int on a
            /// 64-bit process, code would be read from the wrong offset.
            /// </summary>
            public System.IntPtr idFrom;
            public BFNativeEnums.WMNOTIFYCODE code;
        }

        /// <summary>The NMCUSTOMDRAW structure of an NM_CUSTOMDRAW notification.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct NMCUSTOMDRAW
        {
            /// <summary>
            /// hdr comes first so that a WM_NOTIFY lParam can be read as NMHDR to check code, then
            /// reread as NMCUSTOMDRAW.
            /// </summary>
            public NMHDR_idFromAsIntPtr hdr;
            public BFNativeEnums.NMCUSTOMDRAW_DrawStage dwDrawStage;
            public System.IntPtr hdc;
            public RECT rc;
            public System.IntPtr dwItemSpec;
            public uint uItemState;
            public System.IntPtr lItemlParam;
        }

        /// <summary>The header control's HDHITTESTINFO structure.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct HDHITTESTINFO
        {
            public POINT pt;
            public BFNativeEnums.HDHITTESTINFOFlags flags;
            public int iItem;
        }

        /// <summary>The header control's HDITEMW structure.</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct HDITEMW
        {
            public BFNativeEnums.HDITEMWMask mask;
            public int cxy;
            /// <summary>
            /// When text is read back, pszText must point to a caller-owned buffer of cchTextMax
            /// characters.
            /// </summary>
            public System.IntPtr pszText;
            public System.IntPtr hbm;
            public int cchTextMax;
            public BFNativeEnums.HDITEMWFormat fmt;
            public System.IntPtr lParam;
            public int iImage;
            public int iOrder;
            public uint type;
            public System.IntPtr pvFilter;
            public uint state;
        }

        /// <summary>The SCROLLINFO structure of GetScrollInfo.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SCROLLINFO
        {
            public uint cbSize;
            public BFNativeEnums.SCROLLINFOMask fMask;
            public int nMin;
            public int nMax;
            /// <summary>
            /// The highest position the thumb reaches is nMax - nPage + 1. For example, nMin 0,
            /// nMax 99 and nPage 10 give 90.
            /// </summary>
            public uint nPage;
            public int nPos;
            public int nTrackPos;
        }

        /// <summary>
        /// A COLORREF (0x00BBGGRR) built from a colour's channels; ValueUNION is the packed value
        /// the Windows calls take. The fourth channel lands in the top byte.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public struct COLORREF_RGBA
        {
            [FieldOffset(0)] public byte R;
            [FieldOffset(1)] public byte G;
            [FieldOffset(2)] public byte B;
            [FieldOffset(3)] public byte A;
            /// <summary>
            /// ValueUNION shares offset 0 with R, so on a little-endian machine R is its low byte
            /// and A its high byte.
            /// </summary>
            [FieldOffset(0)] public int ValueUNION;

            public COLORREF_RGBA(byte r, byte g, byte b, byte a)
            {
                // The compiler requires every field to be assigned, and this one has to come
                // first: assigning ValueUNION after the bytes would overwrite all four of them.
                ValueUNION = 0;
                R = r;
                G = g;
                B = b;
                A = a;
            }

            /// <summary>
            /// The colour's own alpha is dropped and A is set to 0, so the top byte is zero. For
            /// example, R 0x11, G 0x22, B 0x33 packs to 0x00332211.
            /// </summary>
            public COLORREF_RGBA(System.Drawing.Color colour)
                : this(colour.R, colour.G, colour.B, 0)
            {
            }
        }
    }
}
