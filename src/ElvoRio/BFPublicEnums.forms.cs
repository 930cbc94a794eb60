namespace ElvoRio
{
    public static partial class BFPublicEnums
    {
        /// <summary>Whether a native window shows the mouse cursor over it.</summary>
        public enum BFShowMouseCursorEnum
        {
            ShowMouseCursor,
            HideMouseCursor
        }

        /// <summary>The hit-test codes of WM_NCHITTEST, as the non-client mouse messages carry them in wParam.</summary>
        public enum BFHitTestResultEnum
        {
            HTERROR = -2,
            HTTRANSPARENT = -1,
            HTNOWHERE = 0,
            HTCLIENT = 1,
            HTCAPTION = 2,
            HTSYSMENU = 3,
            HTGROWBOX = 4,
            HTMENU = 5,
            HTHSCROLL = 6,
            HTVSCROLL = 7,
            HTMINBUTTON = 8,
            HTMAXBUTTON = 9,
            HTLEFT = 10,
            HTRIGHT = 11,
            HTTOP = 12,
            HTTOPLEFT = 13,
            HTTOPRIGHT = 14,
            HTBOTTOM = 15,
            HTBOTTOMLEFT = 16,
            HTBOTTOMRIGHT = 17,
            HTBORDER = 18,
            HTCLOSE = 20,
            HTHELP = 21
        }

        /// <summary>Whether the SetWindowPos wrapper widens the bounds by the window's outside (invisible) borders.</summary>
        public enum BFSetWindowPosAdjustForBordersEnum
        {
            DoNotAdjustForOutsideBorders
        }

        /// <summary>Whether the SetWindowPos wrapper switches to the window's own thread for the call.</summary>
        public enum BFSetWindowPosForceNonContextCallEnum
        {
            NoContextSwitchingNOTRECOMMENDED,
            UseContextSwitching
        }

        /// <summary>
        /// The window properties (GetProp/SetProp) the framework reads and writes; each member's
        /// name is the property's name.
        /// </summary>
        public enum WindowPropEnum
        {
            __BFBorderSizeNormal__,
            __BFIsContextMenu__,
            __BFTreatAsFullScreenWindow__,
            __DFBypassHook__,
            __DFForceMaximizeShift__,
            __DFIgnoreGetMsgProcessingInHooks__,
            __DFRealShellDesktop__,
            __DFStartScreenPos__,
            __DFUniversalAppParentReal__,
            __DFWorkAreaB__,
            __DFWorkAreaL__,
            __DFWorkAreaNoSplitID__,
            __DFWorkAreaR__,
            __DFWorkAreaT__,
            __DFWorkAreaWithSplitID__
        }
    }
}
