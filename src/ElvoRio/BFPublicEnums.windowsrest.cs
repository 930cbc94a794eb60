namespace ElvoRio
{
    public static partial class BFPublicEnums
    {
        /// <summary>Which form of a process's main file name a lookup gives.</summary>
        public enum BFProcessFileNameTypeEnum
        {
            __FullPath__,
            __JustFileName__
        }
    }
}

namespace ElvoRio
{
    public static partial class BFPublicEnums
    {
        /// <summary>Whether the SetWindowPos wrapper tells the window a move starts and ends (WM_ENTERSIZEMOVE / WM_EXITSIZEMOVE around the call).</summary>
        public enum BFSetWindowPosUseSizeMoveWrapperEnum
        {
            DoNotUseSizeMoveWrapper,
            UseSizeMoveWrapper
        }
    }
}

namespace ElvoRio
{
    public static partial class BFPublicEnums
    {
        /// <summary>Why a window counts as maximized, or that it does not.</summary>
        public enum BFWindowIsMaximizedReasonEnum
        {
            NotMaximized,
            IsZoomed,
            FillsMonitorWorkingArea
        }
    }
}
