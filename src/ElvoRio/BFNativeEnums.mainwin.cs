namespace ElvoRio
{
    public static partial class BFNativeEnums
    {
        /// <summary>What FindFirstFileEx returns per file: standard, or basic without the short name.</summary>
        public enum FINDEX_INFO_LEVELS
        {
            FindExInfoStandard = 0,
            FindExInfoBasic = 1
        }

        /// <summary>What FindFirstFileEx matches: every name, or only folders where the file system can.</summary>
        public enum FINDEX_SEARCH_OPS
        {
            FindExSearchNameMatch = 0,
            FindExSearchLimitToDirectories = 1,
            FindExSearchLimitToDevices = 2
        }

        /// <summary>Which LVGROUP fields a group call reads or fills.</summary>
        [System.Flags]
        public enum LVGROUPMaskEnum : uint
        {
            LVGF_NONE = 0x0,
            LVGF_HEADER = 0x1,
            LVGF_FOOTER = 0x2,
            LVGF_STATE = 0x4,
            LVGF_ALIGN = 0x8,
            LVGF_GROUPID = 0x10
        }

        /// <summary>A list view group's state bits.</summary>
        [System.Flags]
        public enum LVGROUPStateEnum : uint
        {
            LVGS_NORMAL = 0x0,
            LVGS_COLLAPSED = 0x1,
            LVGS_HIDDEN = 0x2,
            LVGS_NOHEADER = 0x4,
            LVGS_COLLAPSIBLE = 0x8
        }

        /// <summary>Where a list view hit test landed.</summary>
        [System.Flags]
        public enum LVHITTESTINFOFlags : uint
        {
            LVHT_NOWHERE = 0x1,
            LVHT_ONITEMICON = 0x2,
            LVHT_ONITEMLABEL = 0x4,
            LVHT_ONITEMSTATEICON = 0x8,
            LVHT_ABOVE = 0x8,
            LVHT_BELOW = 0x10,
            LVHT_TORIGHT = 0x20,
            LVHT_TOLEFT = 0x40,
            LVHT_EX_GROUP_HEADER = 0x10000000,
            LVHT_EX_GROUP_FOOTER = 0x20000000,
            LVHT_EX_GROUP_COLLAPSE = 0x40000000,
            LVHT_EX_GROUP_BACKGROUND = 0x80000000
        }

        /// <summary>WM_NOTIFY codes.</summary>
        public enum WMNOTIFYCODE : int
        {
            NM_CUSTOMDRAW = -12
        }

        /// <summary>The stage an NM_CUSTOMDRAW notification is sent for.</summary>
        [System.Flags]
        public enum NMCUSTOMDRAW_DrawStage : uint
        {
            CDDS_PREPAINT = 0x1,
            CDDS_POSTPAINT = 0x2,
            CDDS_ITEM = 0x10000,
            CDDS_ITEMPREPAINT = 0x10001,
            CDDS_ITEMPOSTPAINT = 0x10002,
            CDDS_SUBITEM = 0x20000
        }

        /// <summary>What a custom-draw handler answers.</summary>
        [System.Flags]
        public enum CustomDrawReturnFlags
        {
            CDRF_DODEFAULT = 0x0,
            CDRF_NEWFONT = 0x2,
            CDRF_SKIPDEFAULT = 0x4,
            CDRF_NOTIFYPOSTPAINT = 0x10,
            CDRF_NOTIFYITEMDRAW = 0x20
        }

        /// <summary>Header control messages (HDM_FIRST is 0x1200).</summary>
        public enum HeaderMessages : uint
        {
            HDM_HITTEST = 0x1206,
            HDM_GETITEMRECT = 0x1207
        }

        /// <summary>Header control item messages, Unicode forms.</summary>
        public enum HDMessage : uint
        {
            HDM_GETITEMW = 0x120B,
            HDM_SETITEMW = 0x120C
        }

        /// <summary>Where a header hit test landed.</summary>
        [System.Flags]
        public enum HDHITTESTINFOFlags : uint
        {
            HHT_NOWHERE = 0x1,
            HHT_ONHEADER = 0x2,
            HHT_ONDIVIDER = 0x4,
            HHT_ONDIVOPEN = 0x8,
            HHT_ONFILTER = 0x10,
            HHT_ONFILTERBUTTON = 0x20,
            HHT_ABOVE = 0x100,
            HHT_BELOW = 0x200,
            HHT_TORIGHT = 0x400,
            HHT_TOLEFT = 0x800
        }

        /// <summary>WM_NCHITTEST results.</summary>
        public enum HITTEST
        {
            HTNOWHERE = 0,
            HTCLIENT = 1,
            HTCAPTION = 2
        }

        /// <summary>Which HDITEMW fields a header call reads or fills.</summary>
        [System.Flags]
        public enum HDITEMWMask : uint
        {
            HDI_WIDTH = 0x1,
            HDI_TEXT = 0x2,
            HDI_FORMAT = 0x4,
            HDI_LPARAM = 0x8,
            HDI_IMAGE = 0x20,
            HDI_ORDER = 0x80
        }

        /// <summary>A header item's format bits, among them the sort arrows.</summary>
        [System.Flags]
        public enum HDITEMWFormat
        {
            HDF_LEFT = 0x0,
            HDF_RIGHT = 0x1,
            HDF_CENTER = 0x2,
            HDF_STRING = 0x4000,
            HDF_SORTDOWN = 0x200,
            HDF_SORTUP = 0x400
        }

        /// <summary>Which SCROLLINFO fields GetScrollInfo fills.</summary>
        [System.Flags]
        public enum SCROLLINFOMask : uint
        {
            SIF_RANGE = 0x1,
            SIF_PAGE = 0x2,
            SIF_POS = 0x4,
            SIF_DISABLENOSCROLL = 0x8,
            SIF_TRACKPOS = 0x10,
            SIF_ALL = 0x17
        }

        /// <summary>The scroll bar GetScrollInfo reads.</summary>
        public enum GetScrollInfoBar
        {
            SB_HORZ = 0,
            SB_VERT = 1,
            SB_CTL = 2
        }

        /// <summary>The scroll request codes of WM_VSCROLL and WM_HSCROLL.</summary>
        public enum WindowsMessageComCtlSb
        {
            SB_LINEUP = 0,
            SB_LINEDOWN = 1,
            SB_PAGEUP = 2,
            SB_PAGEDOWN = 3,
            SB_THUMBPOSITION = 4,
            SB_THUMBTRACK = 5,
            SB_TOP = 6,
            SB_BOTTOM = 7,
            SB_ENDSCROLL = 8
        }
    }
}
