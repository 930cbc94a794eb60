/*
 * Win32 structures laid out sequentially, so P/Invoke marshals each field in its declared order
 * and at the offsets the native calls read and write. Reordering, adding or removing a field
 * breaks every call that uses the type. RECT converts to and from System.Drawing rectangles. LUID
 * compares by value. GUID converts to and from System.Guid through a 16-byte array. No type here
 * sets its own cbSize field, so callers fill it in before a call.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace ElvoRio
{
    /// <summary>
    /// Windows' structures, laid out as the native calls take and fill them.
    /// </summary>
    public static partial class BFNativeStructs
    {
        /// <summary>The Windows RECT structure: edges, not a size.</summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential)]
        public partial struct RECT
        {
            /// <summary>
            /// Edges in the native order left, top, right, bottom; this order is the memory layout,
            /// not just naming.
            /// </summary>
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;

            /// <summary>
            /// Edges are stored as given, with no check that Right is at least Left or Bottom at
            /// least Top.
            /// </summary>
            public RECT(int left, int top, int right, int bottom)
            {
                Left = left;
                Top = top;
                Right = right;
                Bottom = bottom;
            }

            /// <summary>
            /// A Rectangle(10, 20, 30, 40) becomes Left 10, Top 20, Right 40, Bottom 60, because
            /// Rectangle.Right and Bottom already add the size.
            /// </summary>
            public RECT(Rectangle rectangle)
                : this(rectangle.Left, rectangle.Top, rectangle.Right, rectangle.Bottom)
            {
            }

            public int X => Left;

            public int Y => Top;

            /// <summary>
            /// Derived from the edges: Left 10 and Right 40 give 30. The result goes negative when
            /// Right &lt; Left, a case HasValidWidthHeight rejects.
            /// </summary>
            public int Width => Right - Left;

            public int Height => Bottom - Top;

            public Size Size => new Size(Width, Height);

            public Point Location => new Point(Left, Top);

            /// <summary>True when the rectangle has a width and a height above zero.</summary>
            public bool HasValidWidthHeight => Width > 0 && Height > 0;

            /// <summary>
            /// FromLTRB recomputes the size from the edges, so it round-trips with the Rectangle
            /// constructor above.
            /// </summary>
            public Rectangle ToRectangle() => Rectangle.FromLTRB(Left, Top, Right, Bottom);

            /// <summary>Position and size, as the program writes rectangles in its logs.</summary>
            public string ToStringBF() => $"X={Left}, Y={Top}, Width={Width}, Height={Height}";

            /// <summary>
            /// The doubled braces print literal braces, e.g. {Left=10,Top=20,Right=40,Bottom=60}.
            /// </summary>
            public override string ToString() => $"{{Left={Left},Top={Top},Right={Right},Bottom={Bottom}}}";
        }

        /// <summary>The Windows SIZE structure.</summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential)]
        public struct SIZE
        {
            /// <summary>
            /// Width then height, in the native order.
            /// </summary>
            public int cx;
            public int cy;

            public SIZE(int cx, int cy)
            {
                this.cx = cx;
                this.cy = cy;
            }
        }

        /// <summary>A locally unique identifier, as Windows names an adapter.</summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential)]
        public struct LUID : IEquatable<LUID>
        {
            /// <summary>
            /// Low part first, then the signed high part, as Windows lays out a LUID.
            /// </summary>
            public uint LowPart;
            public int HighPart;

            public LUID(uint lowPart, int highPart)
            {
                LowPart = lowPart;
                HighPart = highPart;
            }

            public bool Equals(LUID other) => LowPart == other.LowPart && HighPart == other.HighPart;

            public override bool Equals(object obj) => obj is LUID other && Equals(other);

            /// <summary>
            /// The low part times 397, xor the high part: LowPart 1 and HighPart 0 give 397.
            /// unchecked keeps the multiply from throwing on overflow in a checked build.
            /// </summary>
            public override int GetHashCode() => unchecked((int)LowPart * 397 ^ HighPart);

            public static bool operator ==(LUID x, LUID y) => x.Equals(y);

            public static bool operator !=(LUID x, LUID y) => !x.Equals(y);

            /// <summary>The high and the low part in hexadecimal, joined by a dash.</summary>
            public string ToStringSimple() => HighPart.ToString("X8") + "-" + LowPart.ToString("X8");

            /// <summary>
            /// HighPart 0 and LowPart 0x1A give "00000000-0000001A"; a negative HighPart prints in
            /// two's complement, so -1 gives FFFFFFFF.
            /// </summary>
            public override string ToString() => ToStringSimple();
        }

        /// <summary>The Windows GUID structure.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct GUID
        {
            /// <summary>
            /// Native GUID layout: a 32-bit, two 16-bit parts, then 8 bytes held inline through
            /// ByValArray.
            /// </summary>
            public uint Data1;
            public ushort Data2;
            public ushort Data3;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] Data4;

            /// <summary>
            /// Guid.ToByteArray stores the first three parts little-endian, and BitConverter reads
            /// in the machine's order, so the fields match the Guid's parts on little-endian hosts.
            /// </summary>
            public GUID(Guid guid)
            {
                byte[] bytes = guid.ToByteArray();
                Data1 = BitConverter.ToUInt32(bytes, 0);
                Data2 = BitConverter.ToUInt16(bytes, 4);
                Data3 = BitConverter.ToUInt16(bytes, 6);
                Data4 = new byte[8];
                Array.Copy(bytes, 8, Data4, 0, 8);
            }

            /// <summary>
            /// The reverse of the constructor: the parts are written back into a 16-byte array that
            /// new Guid reads.
            /// </summary>
            public Guid ToGuid()
            {
                byte[] bytes = new byte[16];
                BitConverter.GetBytes(Data1).CopyTo(bytes, 0);
                BitConverter.GetBytes(Data2).CopyTo(bytes, 4);
                BitConverter.GetBytes(Data3).CopyTo(bytes, 6);
                if (Data4 != null)
                {
                    // A null Data4 leaves the last 8 bytes zero. A shorter array fills only its
                    // length, and a longer one contributes only its first 8 bytes.
                    Array.Copy(Data4, 0, bytes, 8, Math.Min(8, Data4.Length));
                }
                return new Guid(bytes);
            }

            public override string ToString() => ToGuid().ToString();
        }

        /// <summary>A property key: a format id and a property id.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct PROPERTYKEY
        {
            /// <summary>
            /// System.Guid is a 16-byte value type, so it marshals inline ahead of pid.
            /// </summary>
            public Guid fmtid;
            public uint pid;

            public PROPERTYKEY(Guid fmtid, uint pid)
            {
                this.fmtid = fmtid;
                this.pid = pid;
            }
        }

        /// <summary>The notification-area icon data of Shell_NotifyIcon.</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct NOTIFYICONDATAW
        {
            /// <summary>
            /// The caller sets cbSize, and Windows reads it to tell which layout of the structure
            /// it was given.
            /// </summary>
            public uint cbSize;
            public IntPtr hWnd;
            public uint uID;
            public BFNativeEnums.NotifyIconDataFlagsUINT uFlags;
            public uint uCallbackMessage;
            public IntPtr hIcon;
            /// <summary>
            /// Tip, info and title are fixed inline character buffers of 128, 256 and 64 UTF-16
            /// characters, not pointers.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string szTip;
            public uint dwState;
            public uint dwStateMask;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szInfo;
            /// <summary>A union of the balloon time-out and the version.</summary>
            public BFNativeEnums.NotifyIconDataVersionUINT uVersion;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string szInfoTitle;
            public BFNativeEnums.NotifyIconDataInfoFlags dwInfoFlags;
            /// <summary>
            /// Declared as the GUID struct above, which converts to and from System.Guid.
            /// </summary>
            public GUID guidItem;
            public IntPtr hBalloonIcon;
        }

        /// <summary>The MONITORINFO structure of GetMonitorInfoW.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MONITORINFOW
        {
            /// <summary>
            /// The caller sets cbSize to this struct's size; GetMonitorInfoW then fills only these
            /// fields.
            /// </summary>
            public int cbSize;
            public RECT rcMonitor;
            public RECT rcWork;
            public BFNativeEnums.MonitorInfoFlags dwFlags;
        }

        /// <summary>The MONITORINFOEX structure of GetMonitorInfoW, with the device name.</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct MONITORINFOEXW
        {
            /// <summary>
            /// Identical to MONITORINFOW up to dwFlags, then adds the 32-character inline device
            /// name; a cbSize of this struct's size asks GetMonitorInfoW for the name.
            /// </summary>
            public int cbSize;
            public RECT rcMonitor;
            public RECT rcWork;
            public BFNativeEnums.MonitorInfoFlags dwFlags;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szDevice;
        }

        /// <summary>The WINDOWPOS structure of WM_WINDOWPOSCHANGING / WM_WINDOWPOSCHANGED.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct WINDOWPOS
        {
            public IntPtr hwnd;
            public IntPtr hwndInsertAfter;
            /// <summary>
            /// Position and size in x, y, cx, cy order; flags say which of them the window manager
            /// applies.
            /// </summary>
            public int x;
            public int y;
            public int cx;
            public int cy;
            public BFNativeEnums.SetWindowPosFlags flags;
        }

        /// <summary>The MINMAXINFO structure of WM_GETMINMAXINFO.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MINMAXINFO
        {
            /// <summary>
            /// Five POINTs of X and Y; each one is a size or a position, not a rectangle.
            /// </summary>
            public POINT ptReserved;
            public POINT ptMaxSize;
            public POINT ptMaxPosition;
            public POINT ptMinTrackSize;
            public POINT ptMaxTrackSize;
        }

        /// <summary>The APPBARDATA structure of SHAppBarMessage.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct APPBARDATA
        {
            /// <summary>
            /// The caller sets cbSize; uEdge and rc describe the edge and area that SHAppBarMessage
            /// reads or fills.
            /// </summary>
            public uint cbSize;
            public IntPtr hWnd;
            public uint uCallbackMessage;
            public uint uEdge;
            public RECT rc;
            public IntPtr lParam;
        }

        /// <summary>The WNDCLASSEXW structure of RegisterClassExW.</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct WNDCLASSEXW
        {
            public uint cbSize;
            public BFPublicEnums.BFNativeWindowBaseClassStylesEnum style;
            /// <summary>
            /// A function pointer passed as IntPtr, so the structure holds no managed delegate.
            /// </summary>
            public IntPtr lpfnWndProc;
            public int cbClsExtra;
            public int cbWndExtra;
            public IntPtr hInstance;
            public IntPtr hIcon;
            public IntPtr hCursor;
            public IntPtr hbrBackground;
            /// <summary>
            /// IntPtr rather than string, so it can carry zero for no menu.
            /// </summary>
            public IntPtr lpszMenuName;
            /// <summary>
            /// With CharSet.Unicode this is marshalled as a pointer to a UTF-16 class name.
            /// </summary>
            public string lpszClassName;
            public IntPtr hIconSm;
        }
    }
}
