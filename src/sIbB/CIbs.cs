/*
 * Names the window messages the program's windows compare with or send, as one uint enum. The
 * names are the Win32 ones (with a few suffixes), and the values are the standard message numbers.
 */
namespace sIbB
{
    /// <summary>
    /// Window message numbers.
    /// </summary>
    public partial class CIbs
    {
        /// <summary>
        /// The underlying type is uint so that a value compares directly, after a cast, with the
        /// uint message number given to a window procedure (msgID of bILH.vE1e, uMsg of bILH.wE1a).
        /// </summary>
        public enum WindowsMessage : uint
        {
            WM_DESTROY = 0x0002,
            WM_SETFOCUS = 0x0007,
            WM_KILLFOCUS = 0x0008,
            WM_SETREDRAW = 0x000B,
            WM_PAINT = 0x000F,
            WM_CLOSE = 0x0010,
            WM_SETTINGCHANGE_DONOTUSE = 0x001A,
            WM_FONTCHANGE = 0x001D,
            WM_SETCURSOR = 0x0020,
            WM_GETMINMAXINFO = 0x0024,
            WM_SETFONT = 0x0030,
            WM_WINDOWPOSCHANGED = 0x0047,
            WM_NOTIFY = 0x004E,
            WM_DISPLAYCHANGE_DONOTUSE = 0x007E,
            /// <summary>
            /// WM_NCDESTROY comes after WM_DESTROY and is the last message a window gets, so
            /// per-window state can still be reached in WM_DESTROY.
            /// </summary>
            WM_NCDESTROY = 0x0082,
            WM_NCHITTEST = 0x0084,
            WM_GETDLGCODE = 0x0087,
            WM_NCLBUTTONDOWN = 0x00A1,
            WM_NCLBUTTONUP = 0x00A2,
            WM_NCLBUTTONDBLCLK = 0x00A3,
            WM_NCRBUTTONDOWN = 0x00A4,
            WM_NCRBUTTONUP = 0x00A5,
            WM_NCRBUTTONDBLCLK = 0x00A6,
            WM_NCMBUTTONDOWN = 0x00A7,
            WM_NCMBUTTONUP = 0x00A8,
            WM_NCMBUTTONDBLCLK = 0x00A9,
            EM_SETMARGINS = 0x00D3,
            /// <summary>
            /// WM_KEYDOWN and WM_KEYFIRST share 0x0100, so one name carries both.
            /// </summary>
            WM_KEYDOWN__KEYFIRST = 0x0100,
            WM_KEYUP = 0x0101,
            WM_VSCROLL = 0x0115,
            WM_MOUSEMOVE = 0x0200,
            WM_LBUTTONDOWN = 0x0201,
            WM_LBUTTONUP = 0x0202,
            WM_LBUTTONDBLCLK = 0x0203,
            WM_RBUTTONDOWN = 0x0204,
            WM_RBUTTONUP = 0x0205,
            WM_RBUTTONDBLCLK = 0x0206,
            WM_MBUTTONDOWN = 0x0207,
            WM_MBUTTONUP = 0x0208,
            WM_MBUTTONDBLCLK = 0x0209,
            WM_MOUSEWHEEL = 0x020A,
            WM_ENTERSIZEMOVE = 0x0231,
            WM_EXITSIZEMOVE = 0x0232,
            WM_MOUSELEAVE = 0x02A3,
            WM_DPICHANGED = 0x02E0,
            WM_PRINTCLIENT = 0x0318,
            /// <summary>
            /// List-view messages are offsets from LVM_FIRST (0x1000); for example LVM_GETHEADER is
            /// 0x1000 + 0x1F.
            /// </summary>
            LVM_SETBKCOLOR = 0x1001,
            LVM_HITTEST = 0x1012,
            LVM_SCROLL = 0x1014,
            LVM_GETHEADER = 0x101F,
            LVM_SETTEXTBKCOLOR = 0x1026,
            LVM_GETGROUPRECT = 0x1062,
            LVM_SETGROUPINFO = 0x1093,
            LVM_GETGROUPINFO = 0x1095,
            LVM_SETOUTLINECOLOR = 0x10B1,
            /// <summary>
            /// Tab-control messages start at 0x1300.
            /// </summary>
            TCM_SETCURSEL = 0x130C,
            // The notify icon's callback messages (shellapi.h) under these names: NIN_SELECT,
            // NIN_KEYSELECT and NIN_BALLOONUSERCLICK.
            BL_GETCARETINDEX = 0x0400,
            BL_GETCOUNT = 0x0401,
            BL_GETCURSEL = 0x0405,
            // WM_APP + 1: the video player's graph tells its message window of new events with it.
            WM_APP_PLAYER_EVENT = 0x8001
        }
    }
}
