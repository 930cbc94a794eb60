/*
 * Gives the Win32 style bits of windows and of list-view, tooltip and button controls names as
 * flag enums, so that style words read through GWL_STYLE or GWL_EXSTYLE can be tested and combined
 * by name. Each enum is uint because some values use the top bit, which an int enum could not hold
 * as a positive constant. Some members are unions of others, and some ranges are numbered kinds
 * rather than single bits, so HasFlag does not work on every member.
 */
using System;

namespace ElvoRio
{
    public static partial class BFPublicEnums
    {
        /// <summary>The window styles (WS_*) of GWL_STYLE; names joined by __ share one value.</summary>
        [Flags]
        public enum BFWindowStyle : uint
        {
            /// <summary>
            /// A zero member makes HasFlag return true for any value, so test for it with equality.
            /// </summary>
            NULL__WS_OVERLAPPED__TILED = 0x0,
            /// <summary>
            /// One bit means a maximize box on a window with a title bar and a tab stop on a dialog
            /// control, so the name covers both.
            /// </summary>
            WS_MAXIMIZEBOX__TABSTOP = 0x10000,
            WS_MINIMIZEBOX__GROUP = 0x20000,
            WS_THICKFRAME__SIZEBOX = 0x40000,
            WS_SYSMENU = 0x80000,
            WS_HSCROLL = 0x100000,
            WS_VSCROLL = 0x200000,
            WS_DLGFRAME = 0x400000,
            WS_BORDER = 0x800000,
            /// <summary>
            /// WS_CAPTION is WS_BORDER | WS_DLGFRAME (0x800000 | 0x400000), so HasFlag(WS_CAPTION)
            /// is true only when both bits are set.
            /// </summary>
            WS_CAPTION = 0xC00000,
            /// <summary>
            /// 0xCF0000 is caption 0xC00000 plus sysmenu 0x80000, thick frame 0x40000, minimize box
            /// 0x20000 and maximize box 0x10000.
            /// </summary>
            WS_OVERLAPPEDWINDOW__TILEDWINDOW = 0xCF0000,
            WS_MAXIMIZE = 0x1000000,
            WS_CLIPCHILDREN = 0x2000000,
            WS_CLIPSIBLINGS = 0x4000000,
            WS_DISABLED = 0x8000000,
            WS_VISIBLE = 0x10000000,
            WS_MINIMIZE__ICONIC = 0x20000000,
            WS_CHILD__CHILDWINDOW = 0x40000000,
            WS_POPUP = 0x80000000,
            /// <summary>
            /// 0x80880000 is WS_POPUP | WS_BORDER | WS_SYSMENU.
            /// </summary>
            WS_POPUPWINDOW = 0x80880000
        }

        /// <summary>The extended window styles (WS_EX_*) of GWL_EXSTYLE.</summary>
        [Flags]
        public enum BFWindowStyleEx : uint
        {
            NULL__WS_EX_LEFT__LTRREADING__RIGHTSCROLLBAR = 0x0,
            WS_EX_DLGMODALFRAME = 0x1,
            WS_EX_NOPARENTNOTIFY = 0x4,
            WS_EX_TOPMOST = 0x8,
            WS_EX_ACCEPTFILES = 0x10,
            WS_EX_TRANSPARENT = 0x20,
            WS_EX_MDICHILD = 0x40,
            WS_EX_TOOLWINDOW = 0x80,
            WS_EX_WINDOWEDGE = 0x100,
            /// <summary>
            /// 0x188 joins WS_EX_WINDOWEDGE 0x100, WS_EX_TOOLWINDOW 0x80 and WS_EX_TOPMOST 0x8.
            /// WS_EX_OVERLAPPEDWINDOW 0x300 below joins the window edge and the client edge.
            /// </summary>
            WS_EX_PALETTEWINDOW = 0x188,
            WS_EX_CLIENTEDGE = 0x200,
            WS_EX_OVERLAPPEDWINDOW = 0x300,
            WS_EX_CONTEXTHELP = 0x400,
            WS_EX_RIGHT = 0x1000,
            WS_EX_RTLREADING = 0x2000,
            WS_EX_LEFTSCROLLBAR = 0x4000,
            WS_EX_CONTROLPARENT = 0x10000,
            WS_EX_STATICEDGE = 0x20000,
            WS_EX_APPWINDOW = 0x40000,
            WS_EX_LAYERED = 0x80000,
            WS_EX_NOINHERITLAYOUT = 0x100000,
            WS_EX_NOREDIRECTIONBITMAP = 0x200000,
            WS_EX_LAYOUTRTL = 0x400000,
            WS_EX_COMPOSITED = 0x2000000,
            WS_EX_NOACTIVATE = 0x8000000
        }

        /// <summary>The list-view control styles (LVS_*).</summary>
        [Flags]
        public enum BFWindowStyleListView : uint
        {
            NULL__LVS_ICON = 0x0,
            /// <summary>
            /// The first four values are a view number in the low two bits, not separate flags.
            /// LVS_LIST 0x3 shares its bits with LVS_REPORT and LVS_SMALLICON, so read the view as
            /// style &amp; 0x3 and compare it.
            /// </summary>
            LVS_REPORT = 0x1,
            LVS_SMALLICON = 0x2,
            LVS_LIST = 0x3,
            LVS_SINGLESEL = 0x4,
            LVS_SHOWSELALWAYS = 0x8,
            LVS_SORTASCENDING = 0x10,
            LVS_SORTDESCENDING = 0x20,
            LVS_SHAREIMAGELISTS = 0x40,
            LVS_NOLABELWRAP = 0x80,
            LVS_AUTOARRANGE = 0x100,
            LVS_EDITLABELS = 0x200,
            LVS_OWNERDRAWFIXED = 0x400,
            LVS_ALIGNLEFT = 0x800,
            LVS_OWNERDATA = 0x1000,
            LVS_NOSCROLL = 0x2000,
            LVS_NOCOLUMNHEADER = 0x4000,
            LVS_NOSORTHEADER = 0x8000
        }

        /// <summary>The list-view extended styles (LVS_EX_*).</summary>
        [Flags]
        public enum BFWindowStyleListViewEx : uint
        {
            NULL = 0x0,
            LVS_EX_GRIDLINES = 0x1,
            LVS_EX_SUBITEMIMAGES = 0x2,
            LVS_EX_CHECKBOXES = 0x4,
            LVS_EX_TRACKSELECT = 0x8,
            LVS_EX_HEADERDRAGDROP = 0x10,
            LVS_EX_FULLROWSELECT = 0x20,
            LVS_EX_ONECLICKACTIVATE = 0x40,
            LVS_EX_TWOCLICKACTIVATE = 0x80,
            LVS_EX_FLATSB = 0x100,
            LVS_EX_REGIONAL = 0x200,
            LVS_EX_INFOTIP = 0x400,
            LVS_EX_UNDERLINEHOT = 0x800,
            LVS_EX_UNDERLINECOLD = 0x1000,
            LVS_EX_MULTIWORKAREAS = 0x2000,
            LVS_EX_LABELTIP = 0x4000,
            LVS_EX_BORDERSELECT = 0x8000,
            LVS_EX_DOUBLEBUFFER = 0x10000,
            LVS_EX_HIDELABELS = 0x20000,
            LVS_EX_SINGLEROW = 0x40000,
            LVS_EX_SNAPTOGRID = 0x80000,
            LVS_EX_SIMPLESELECT = 0x100000,
            LVS_EX_JUSTIFYCOLUMNS = 0x200000,
            LVS_EX_TRANSPARENTBKGND = 0x400000,
            LVS_EX_TRANSPARENTSHADOWTEXT = 0x800000,
            LVS_EX_AUTOAUTOARRANGE = 0x1000000,
            LVS_EX_HEADERINALLVIEWS = 0x2000000,
            LVS_EX_AUTOCHECKSELECT = 0x8000000,
            LVS_EX_AUTOSIZECOLUMNS = 0x10000000,
            LVS_EX_COLUMNSNAPPOINTS = 0x40000000,
            LVS_EX_COLUMNOVERFLOW = 0x80000000
        }

        /// <summary>The tooltip control styles (TTS_*).</summary>
        [Flags]
        public enum BFWindowStyleToolTips : uint
        {
            NULL = 0x0,
            /// <summary>
            /// TTS_ALWAYSTIP shows the tip even while the owner window is inactive.
            /// </summary>
            TTS_ALWAYSTIP = 0x1,
            TTS_NOPREFIX = 0x2,
            TTS_NOANIMATE = 0x10,
            TTS_NOFADE = 0x20,
            TTS_BALLOON = 0x40,
            TTS_CLOSE = 0x80,
            TTS_USEVISUALSTYLE = 0x100
        }

        /// <summary>The button control styles (BS_*).</summary>
        [Flags]
        public enum BFWindowStyleButton : uint
        {
            NULL__BS_PUSHBUTTON__TEXT = 0x0,
            /// <summary>
            /// Values 0x0 to 0xF are one button kind held in the low four bits. BS_AUTOCHECKBOX 0x3
            /// is not a mix of BS_DEFPUSHBUTTON and BS_CHECKBOX, so compare style &amp; 0xF instead
            /// of testing single bits.
            /// </summary>
            BS_DEFPUSHBUTTON = 0x1,
            BS_CHECKBOX = 0x2,
            BS_AUTOCHECKBOX = 0x3,
            BS_RADIOBUTTON = 0x4,
            BS_3STATE = 0x5,
            BS_AUTO3STATE = 0x6,
            BS_GROUPBOX = 0x7,
            BS_USERBUTTON = 0x8,
            BS_AUTORADIOBUTTON = 0x9,
            BS_PUSHBOX = 0xA,
            BS_OWNERDRAW = 0xB,
            BS_SPLITBUTTON = 0xC,
            BS_DEFSPLITBUTTON = 0xD,
            BS_COMMANDLINK = 0xE,
            BS_DEFCOMMANDLINK = 0xF,
            BS_LEFTTEXT__RIGHTBUTTON = 0x20,
            BS_ICON = 0x40,
            BS_BITMAP = 0x80,
            BS_LEFT = 0x100,
            BS_RIGHT = 0x200,
            /// <summary>
            /// BS_CENTER is BS_LEFT | BS_RIGHT, and BS_VCENTER below is BS_TOP | BS_BOTTOM, so
            /// HasFlag(BS_LEFT) is also true for centred text.
            /// </summary>
            BS_CENTER = 0x300,
            BS_TOP = 0x400,
            BS_BOTTOM = 0x800,
            BS_VCENTER = 0xC00,
            BS_PUSHLIKE = 0x1000,
            BS_MULTILINE = 0x2000,
            BS_NOTIFY = 0x4000,
            BS_FLAT = 0x8000
        }
    }
}
