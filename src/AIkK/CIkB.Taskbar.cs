namespace AIkK
{
    public static partial class CIkB
    {
        /// <summary>
        /// Set a numeric Taskbar Icon overlay, which hides the taskbar icon text.
        /// </summary>
        /// <param name="windowHandle">Handle of the window to overlay.</param>
        /// <param name="number">Number to render over the taskbar icon.</param>
        /// <param name="font">Font for the overlay number.</param>
        /// <param name="fore">Number overlay text color.</param>
        /// <param name="back">Number overlay back color.</param>
        public static bool SetTaskbarIconOverlayNumber ( nint windowHandle, int number, System.Drawing.Font font, System.Drawing.Color fore, System.Drawing.Color back )
        {
            // Init
            try
            {
                // 16 x 16 is the overlay size SetTaskbarIconOverlay documents, and the ARGB format
                // keeps transparency in the icon.
                using ( System.Drawing.Bitmap overlayBitmap = new ( width: 16, height: 16, System.Drawing.Imaging.PixelFormat.Format32bppArgb ) )
                {
                    using ( System.Drawing.Graphics graphics = XIlm.RIly.zIlk ( overlayBitmap, XIlm.RIly.LEms.LinesBlend, back ) )
                    {
                        // The text box is the whole 16 x 16 bitmap, so digits that need more width
                        // than that will not fit. NoPrefix stops an ampersand being read as a
                        // mnemonic marker.
                        System.Windows.Forms.TextRenderer.DrawText ( graphics, o5T.t5X.e52 ( number, null ), font, new System.Drawing.Rectangle ( 0, 0, overlayBitmap.Width, overlayBitmap.Height ), fore, back, System.Windows.Forms.TextFormatFlags.HorizontalCenter | System.Windows.Forms.TextFormatFlags.VerticalCenter | System.Windows.Forms.TextFormatFlags.SingleLine | System.Windows.Forms.TextFormatFlags.NoPrefix );
                        // The border is drawn after the text so it sits on top of it. The far
                        // edges use Width - 1 and Height - 1 (15) because pixel indices end there,
                        // and the fifth point closes the rectangle at the origin.
                        using ( System.Drawing.Pen borderPen = new System.Drawing.Pen ( System.Drawing.Color.FromArgb ( 192, 192, 192 ), 1.0f ) )
                            graphics.DrawLines ( borderPen, new System.Drawing.Point[] { new ( 0, 0 ), new ( overlayBitmap.Width - 1, 0 ), new ( overlayBitmap.Width - 1, overlayBitmap.Height - 1 ), new ( 0, overlayBitmap.Height - 1 ), new ( 0, 0 ) } );
                    }
                    // The Graphics block has already closed here, so the drawing is finished
                    // before the bitmap is handed on. The return sits inside the bitmap's using
                    // block, so the bitmap stays alive until SetTaskbarIconOverlay has returned.
                    return SetTaskbarIconOverlay ( windowHandle, overlayBitmap, o5T.t5X.e52 ( number, null ) );
                }
            }
            catch ( System.Exception ex ) { dITI.wITl.VITc ( "", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX ( 27544828 ^ 485117203 ^ BnLs.inLf.pn4Q.Ln4p ), InH5.AnHh.KnQX ( 590266369 ^ 1244491295 ^ BnLs.inLf.pn4Q.lnWs ) ); }
            // Failures are logged and reported as false rather than thrown.
            return false;
        }
        /// <summary>
        /// Set a specific taskbar icon overlay by passing a specific Bitmap.
        /// </summary>
        /// <param name="windowHandle">Handle of the window to overlay.</param>
        /// <param name="icon">Bitmap icon to overlay; this must be 16 x 16 for the taskbar to display it.</param>
        /// <param name="description">Description of this overlay.</param>
        public static bool SetTaskbarIconOverlay ( nint windowHandle, System.Drawing.Bitmap icon, string description )
        {
            try
            {
                // Init
                using ( pIJO.AIJB<ElvoRio.BFNativeInterfaces.ITaskbarList3> taskbarList = ElvoRio.BFNativeInterfaceHelpers.GetITaskbarList3_CallsHrInit ( true ) )
                using ( BIJz.FIJb NATIVE_CreateReferencedBitmapAndReturnIntPtr = new () )
                {
                    // GetHicon creates a new icon handle on every call. The handle is kept on the
                    // object opened by the second using rather than in a local.
                    NATIVE_CreateReferencedBitmapAndReturnIntPtr.YIhl = icon.GetHicon ();
                    // The description is the accessible text for the overlay; the number-overlay
                    // path passes the same text it drew.
                    taskbarList.kIJ3 ().SetOverlayIcon ( windowHandle, NATIVE_CreateReferencedBitmapAndReturnIntPtr.YIhl, description );
                    return true;
                }
            }
            catch ( System.Exception ex ) { dITI.wITl.VITc ( "", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX ( -1862942099 ^ -7676779 ^ BnLs.inLf.pn4Q.anLK ), InH5.AnHh.KnQX ( ~2087252623 ^ -122305247 ^ BnLs.inLf.pn4Q.WnLy ) ); }
            // False only after a logged exception.
            return false;
        }
        /// <summary>
        /// Clear the current taskbar icon overlay for the specified window.
        /// </summary>
        /// <param name="windowHandle">Handle of the window to overlay.</param>
        public static bool ClearTaskbarIconOverlay ( nint windowHandle )
        {
            // Init
            try
            {
                using ( pIJO.AIJB<ElvoRio.BFNativeInterfaces.ITaskbarList3> taskbarList = ElvoRio.BFNativeInterfaceHelpers.GetITaskbarList3_CallsHrInit ( true ) )
                {
                    // A zero icon handle removes the overlay, so no bitmap is needed here.
                    Melvorix.ExceptionHelper.RsC ( taskbarList.kIJ3 ().SetOverlayIcon ( windowHandle, System.IntPtr.Zero, "" ), InH5.AnHh.KnQX ( -1364189781 ^ -1255632961 ^ 110414493 ^ BnLs.inLf.pn4Q.HnLV ), "" );
                    return true;
                }
            }
            catch ( System.Exception ex ) { dITI.wITl.VITc ( "", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX ( 590266369 ^ 225204801 ^ BnLs.inLf.pn4Q.bn42 ), InH5.AnHh.KnQX ( unchecked ( -696440947 >> 6 ^ -1878635403 ^ BnLs.inLf.pn4Q.sn4E ) ) ); }
            // False only after a logged exception.
            return false;
        }

        /// <summary>
        /// Set the current taskbar icon progress to 'No Progress' status.
        /// </summary>
        /// <param name="windowHandle">Handle of the window to overlay.</param>
        public static bool SetTaskbarNoProgress ( nint windowHandle )
        {
            // Init
            try
            {
                using ( pIJO.AIJB<ElvoRio.BFNativeInterfaces.ITaskbarList3> taskbarList = ElvoRio.BFNativeInterfaceHelpers.GetITaskbarList3_CallsHrInit ( true ) )
                {
                    // No-progress hides the taskbar progress bar entirely, and any earlier value
                    // is not shown.
                    Melvorix.ExceptionHelper.RsC ( taskbarList.kIJ3 ().SetProgressState ( windowHandle, ElvoRio.BFNativeEnums.TaskbarProgressStateEnum.TBPF_NOPROGRESS ), InH5.AnHh.KnQX ( -745913582 ^ -315322400 ^ BnLs.inLf.pn4Q.Gn4D ), "" );
                    return true;
                }
            }
            catch ( System.Exception ex ) { dITI.wITl.VITc ( "", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX ( unchecked ( -400762574 ^ -1167234375 ^ 1259529298 ^ BnLs.inLf.pn4Q.cnWU ) ), InH5.AnHh.KnQX ( 1884340331 ^ 233481530 ^ BnLs.inLf.pn4Q.Wn4G ) ); }
            return false;
        }
        /// <summary>
        /// Set the current taskbar icon progress to 'Progress Marquee' status.
        /// </summary>
        /// <param name="windowHandle">Handle of the window to overlay.</param>
        public static bool SetTaskbarProgressMarquee ( nint windowHandle )
        {
            // Init
            try
            {
                using ( pIJO.AIJB<ElvoRio.BFNativeInterfaces.ITaskbarList3> taskbarList = ElvoRio.BFNativeInterfaceHelpers.GetITaskbarList3_CallsHrInit ( true ) )
                {
                    // The indeterminate state shows a marquee and takes no value.
                    Melvorix.ExceptionHelper.RsC ( taskbarList.kIJ3 ().SetProgressState ( windowHandle, ElvoRio.BFNativeEnums.TaskbarProgressStateEnum.TBPF_INDETERMINATE ), InH5.AnHh.KnQX ( -252404653 ^ -1414383852 ^ BnLs.inLf.pn4Q.Yn4z ), "" );
                    return true;
                }
            }
            catch ( System.Exception ex ) { dITI.wITl.VITc ( "", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX ( 1585541603 ^ 1753987591 ^ BnLs.inLf.pn4Q.znWL ), InH5.AnHh.KnQX ( unchecked ( -(1954357114) ^ -164067881 ^ BnLs.inLf.pn4Q.Wn4G ) ) ); }
            return false;
        }
        /// <summary>
        /// Set the current taskbar icon progress as a percentage with the given state.
        /// </summary>
        /// <param name="windowHandle">Handle of the window to overlay.</param>
        /// <param name="barValue">Bar position of the progress bar, out of 100.</param>
        /// <param name="taskbarProgressState">Progress state to show.</param>
        public static bool SetTaskbarProgressPercent ( nint windowHandle, ulong barValue, ElvoRio.BFNativeEnums.TaskbarProgressStateEnum taskbarProgressState )
        {
            // Cap Bar Position to 100
            if ( barValue > 100 )
                barValue = 100;
            // The total is fixed at 100, so the value reads as a percentage. For example, 250 is
            // capped to 100 and shows a full bar.
            return SetTaskbarProgressWithValue ( windowHandle, taskbarProgressState, barValue, 100 );
        }
        /// <summary>
        /// Set the current taskbar icon progress with a progress bar value and state.
        /// </summary>
        /// <param name="windowHandle">Handle of the window to overlay.</param>
        /// <param name="barValue">Bar position of the progress bar.</param>
        /// <param name="barMax">Bar maximum of the progress bar.</param>
        /// <param name="taskbarProgressState">Progress state to show.</param>
        public static bool bIki ( nint windowHandle, ulong barValue, ulong barMax, ElvoRio.BFNativeEnums.TaskbarProgressStateEnum taskbarProgressState ) => SetTaskbarProgressWithValue ( windowHandle, taskbarProgressState, barValue, barMax );
        /// <summary>
        /// Set the current taskbar icon progress state with a progress bar value.
        /// </summary>
        /// <param name="windowHandle">Handle of the window to overlay.</param>
        /// <param name="state">Progress state to show.</param>
        /// <param name="current">Bar position of the progress bar.</param>
        /// <param name="total">Bar maximum of the progress bar.</param>
        private static bool SetTaskbarProgressWithValue ( nint windowHandle, ElvoRio.BFNativeEnums.TaskbarProgressStateEnum state, ulong current, ulong total )
        {
            // Init
            try
            {
                // Cap Bar Position to Bar Maximum
                if ( current > total )
                    current = total;
                // Init
                using ( pIJO.AIJB<ElvoRio.BFNativeInterfaces.ITaskbarList3> taskbarList = ElvoRio.BFNativeInterfaceHelpers.GetITaskbarList3_CallsHrInit ( true ) )
                {
                    Melvorix.ExceptionHelper.RsC ( taskbarList.kIJ3 ().SetProgressValue ( windowHandle, current, total ), InH5.AnHh.KnQX ( unchecked ( -1702607780 - 365030530 ) ^ -1548929499 ^ BnLs.inLf.pn4Q.wn4j ), "" );
                    // The state is set after the value because, with the taskbar API, setting a
                    // value while the state is no-progress or indeterminate switches the bar to
                    // normal. Setting the state second makes the requested state, such as paused
                    // or error, the one shown.
                    Melvorix.ExceptionHelper.RsC ( taskbarList.kIJ3 ().SetProgressState ( windowHandle, state ), InH5.AnHh.KnQX ( 1641767670 ^ 148426766 ^ BnLs.inLf.pn4Q.lnWs ), "" );
                    return true;
                }
            }
            catch ( System.Exception ex ) { dITI.wITl.VITc ( "", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX ( 1747777553 ^ 362186264 ^ BnLs.inLf.pn4Q.Wn4G ), InH5.AnHh.KnQX ( unchecked ( -(1914406132) ^ -1924199690 ^ BnLs.inLf.pn4Q.anLi ) ) ); }
            return false;
        }

        /// <summary>
        /// Enable or disable the second Windows Taskbar by writing to the Registry.
        /// </summary>
        public static bool SetWindowsSecondaryTaskbarEnabled ( bool enabled )
        {
            // Init
            try
            {
                // Windows 10 and 11
                switch ( oIRR.hIR9.tIRZ () )
                {
                    // The registry write is only attempted on Windows 10 and 11. The
                    // settings-change message is sent only after the write reports success, and
                    // its result does not affect the return value.
                    case ElvoRio.BFPublicEnums.BFOSVersionEnum.Win11:
                    case ElvoRio.BFPublicEnums.BFOSVersionEnum.Win10:
                        {
                            // Enable or Disable Secondary Taskbar
                            if ( DirectNShell.Registry.DirectNShellRegistryTools.WriteValue ( ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, InH5.AnHh.KnQX ( -230138159 ^ -1427048973 ^ BnLs.inLf.pn4Q.XnLw ), InH5.AnHh.KnQX ( ~2087252623 ^ -1074222736 ^ BnLs.inLf.pn4Q.SnW4 ), o5T.t5X.e52 ( G9H.L9r.A9B ( enabled ), null ), Microsoft.Win32.RegistryValueKind.DWord ) == false )
                                throw new System.Exception ( InH5.AnHh.KnQX ( -2009593143 ^ 29971554 ^ -728670 ^ BnLs.inLf.pn4Q.Rn47 ) );
                            else
                                HI46.iI4Y.NI4X ( sIbB.CIbs.WindowsMessage.WM_SETTINGCHANGE_DONOTUSE, System.UIntPtr.Zero, System.IntPtr.Zero );
                            return true;
                        }
                    // Windows 7 and unknown versions make no write and report false.
                    case ElvoRio.BFPublicEnums.BFOSVersionEnum.Win7:
                    case ElvoRio.BFPublicEnums.BFOSVersionEnum.Unknown:
                        {
                            return false;
                        }
                }
            }
            catch ( System.Exception ex ) { dITI.wITl.VITc ( "", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX ( -1969844227 ^ -1233633279 ^ 461483737 ^ BnLs.inLf.pn4Q.wn4j ), InH5.AnHh.KnQX ( 1884340331 ^ 86936647 ^ BnLs.inLf.pn4Q.cn4i ) ); }
            // Reached after a logged exception, or for any OS value the switch does not list.
            return false;
        }
        /// <summary>
        /// Add a given window handle as an additional tab in the current taskbar.
        /// This places the taskbar button just behind, and on the same monitor or last application's taskbar.
        /// </summary>
        /// <param name="windowHandle">Handle of the window to add to the taskbar.</param>
        public static bool AddWindowToTaskbar ( nint windowHandle )
        {
            // Init
            try
            {
                // AddTab lives on the base ITaskbarList interface, so ITaskbarList3 is not needed.
                // The COM object is released when the using ends, before true is returned.
                using ( pIJO.AIJB<ElvoRio.BFNativeInterfaces.ITaskbarList> taskbarList = ElvoRio.BFNativeInterfaceHelpers.GetITaskbarList_CallsHrInit ( true ) )
                    Melvorix.ExceptionHelper.RsC ( taskbarList.kIJ3 ().AddTab ( windowHandle ), InH5.AnHh.KnQX ( -230338834 ^ -1464869370 ^ BnLs.inLf.pn4Q.enWF ), "" );
                // True only means the AddTab result check did not throw.
                return true;
            }
            catch ( System.Exception ex ) { unchecked { dITI.wITl.VITc ( "", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX ( -(-59060572) ^ 793318965 ^ BnLs.inLf.pn4Q.knWf ), InH5.AnHh.KnQX ( 1994056723 - 1561301255 ^ 420876008 ^ BnLs.inLf.pn4Q.FnWl ) ); } }
            return false;
        }
        /// <summary>
        /// Delete a given window handle as an additional tab in the current taskbar.
        /// </summary>
        /// <param name="windowHandle">Handle of the window to remove from the taskbar.</param>
        public static bool RemoveWindowFromTaskbar ( nint windowHandle )
        {
            // Init
            try
            {
                // Init
                using ( pIJO.AIJB<ElvoRio.BFNativeInterfaces.ITaskbarList> taskbarList = ElvoRio.BFNativeInterfaceHelpers.GetITaskbarList_CallsHrInit ( true ) )
                    Melvorix.ExceptionHelper.RsC ( taskbarList.kIJ3 ().DeleteTab ( windowHandle ), InH5.AnHh.KnQX ( 2072922194 ^ 1439486978 ^ BnLs.inLf.pn4Q.bn42 ), "" );
                // True only means the DeleteTab result check did not throw.
                return true;
            }
            catch ( System.Exception ex ) { dITI.wITl.VITc ( "", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX ( ~-830590478 ^ 1593759393 ^ BnLs.inLf.pn4Q.anLK ), InH5.AnHh.KnQX ( 693565282 ^ 238652897 ^ BnLs.inLf.pn4Q.wn4j ) ); }
            return false;
        }

        /// <summary>
        /// Returns the monitor that should have the second taskbar displayed.
        /// This method accounts for when the SplitMonitor option is enabled, and a saved taskbar split monitor exists.
        /// </summary>
        /// <param name="monitors">The current list of all monitor objects.</param>
        /// <param name="windowsTaskbarSide">The Windows taskbar's side position on its monitor.</param>
        /// <param name="windowsTaskbarMonitor">The Windows taskbar's monitor Rectangle.</param>
        [zcq.Gca]
        public static hIgO.fIgK GetMonitorForTaskbarOnSplitMonitors ( System.Collections.Generic.List<hIgO.fIgK> monitors, ElvoRio.BFPublicEnums.TaskbarSideEnum windowsTaskbarSide, hIgO.fIgK windowsTaskbarMonitor )
        {
            // Init
            try
            {
                if ( windowsTaskbarSide == ElvoRio.BFPublicEnums.TaskbarSideEnum.Top | windowsTaskbarSide == ElvoRio.BFPublicEnums.TaskbarSideEnum.Bottom )
                {
                    // Get Window List Monitor of the Called Monitor
                    hIgO.fIgK selectedWindowListMonitor = null;
                    // The saved name is only consulted when it is non-empty. A monitor matches
                    // only if its zIvl equals the taskbar monitor's and its wIgZ() text equals the
                    // saved name, compared ordinally and ignoring case.
                    if ( sIk8.PnDx ().Length > 0 )
                    {
                        foreach ( hIgO.fIgK monitor in monitors )
                        {
                            if ( monitor.zIvl == windowsTaskbarMonitor.zIvl )
                            {
                                if ( qMW.QM4.EqualsOrdinalIgnoreCase ( sIk8.PnDx (), monitor.wIgZ () ) )
                                {
                                    selectedWindowListMonitor = monitor;
                                    break;
                                }
                            }
                        }
                    }
                    // Get monitor based on taskbar position
                    if ( selectedWindowListMonitor == null )
                    {
                        // A probe point 20 pixels inside the edge the taskbar sits on, and 20
                        // pixels left of the horizontal centre. For bounds X=1920, Width=2560,
                        // Top=0, the point is (3180, 20); with Bottom=1440, the Bottom case uses
                        // y=1420.
                        if ( windowsTaskbarSide == ElvoRio.BFPublicEnums.TaskbarSideEnum.Top )
                            selectedWindowListMonitor = aIvs.pIvf.GetMonitor ( monitors, windowsTaskbarMonitor.dIFb.X + (windowsTaskbarMonitor.dIFb.Width / 2) - 20, windowsTaskbarMonitor.dIFb.Top + 20 );
                        if ( windowsTaskbarSide == ElvoRio.BFPublicEnums.TaskbarSideEnum.Bottom )
                            selectedWindowListMonitor = aIvs.pIvf.GetMonitor ( monitors, windowsTaskbarMonitor.dIFb.X + (windowsTaskbarMonitor.dIFb.Width / 2) - 20, windowsTaskbarMonitor.dIFb.Bottom - 20 );
                        // Fallback 1: Get Secondary windows taskbar monitor by common coordinate
                        if ( selectedWindowListMonitor == null )
                        {
                            // Last resort: the first monitor in list order whose zIvl equals the
                            // taskbar monitor's, ignoring position.
                            foreach ( hIgO.fIgK monitor in monitors )
                            {
                                if ( monitor.zIvl == windowsTaskbarMonitor.zIvl )
                                {
                                    selectedWindowListMonitor = monitor;
                                    break;
                                }
                            }
                        }
                    }
                    // Return
                    return selectedWindowListMonitor;
                }
                else
                {
                    // Get Window List Monitor of the Called Monitor
                    hIgO.fIgK selectedWindowListMonitor = null;
                    // Same saved-name lookup as the Top/Bottom branch; an empty saved name skips
                    // it.
                    if ( sIk8.PnDx ().Length > 0 )
                    {
                        foreach ( hIgO.fIgK monitor in monitors )
                        {
                            if ( monitor.zIvl == windowsTaskbarMonitor.zIvl )
                            {
                                if ( qMW.QM4.EqualsOrdinalIgnoreCase ( sIk8.PnDx (), monitor.wIgZ () ) )
                                {
                                    selectedWindowListMonitor = monitor;
                                    break;
                                }
                            }
                        }
                    }
                    // Get monitor based on taskbar position
                    if ( selectedWindowListMonitor == null )
                    {
                        // A probe point 20 pixels inside the edge the taskbar sits on, and 20
                        // pixels above the vertical centre. For bounds Left=0, Y=0, Height=1080,
                        // the point is (20, 520); with Right=1920, the Right case uses x=1900.
                        if ( windowsTaskbarSide == ElvoRio.BFPublicEnums.TaskbarSideEnum.Left )
                            selectedWindowListMonitor = aIvs.pIvf.GetMonitor ( monitors, windowsTaskbarMonitor.dIFb.Left + 20, windowsTaskbarMonitor.dIFb.Y + (windowsTaskbarMonitor.dIFb.Height / 2) - 20 );
                        if ( windowsTaskbarSide == ElvoRio.BFPublicEnums.TaskbarSideEnum.Right )
                            selectedWindowListMonitor = aIvs.pIvf.GetMonitor ( monitors, windowsTaskbarMonitor.dIFb.Right - 20, windowsTaskbarMonitor.dIFb.Y + (windowsTaskbarMonitor.dIFb.Height / 2) - 20 );
                        // Fallback 1: Get Secondary windows taskbar monitor by common coordinate
                        if ( selectedWindowListMonitor == null )
                        {
                            foreach ( hIgO.fIgK monitor in monitors )
                            {
                                if ( monitor.zIvl == windowsTaskbarMonitor.zIvl )
                                {
                                    selectedWindowListMonitor = monitor;
                                    break;
                                }
                            }
                        }
                    }
                    // Return
                    return selectedWindowListMonitor;
                }
            }
            catch ( System.Exception ex ) { dITI.wITl.VITc ( "", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX ( -1862942099 ^ -1986620534 ^ BnLs.inLf.pn4Q.cnWU ), InH5.AnHh.KnQX ( unchecked ( -(-59060572) ) ^ 1224615401 ^ BnLs.inLf.pn4Q.Bn4X ) ); }
            // Callers must handle null. It comes back here after a logged exception, and also from
            // either branch when no probe or zIvl match is found.
            return null;
        }

        /// <summary>
        /// Performs a magical incantation to locate the process that handles the Windows Taskbar thumbnails.
        /// </summary>
        /// <returns>The Windows Taskbar thumbnail Handle.</returns>
        [zcq.Gca]
        public static nint GetWindowsTaskbarThumbnailHandle ()
        {
            // False is passed so a missing taskbar returns zero instead of throwing. Each later
            // step also returns zero on a miss.
            nint windowsTaskbarHandle = cIkm ( false );
            if ( windowsTaskbarHandle == System.IntPtr.Zero )
                return System.IntPtr.Zero;
            // A zero child-after handle takes the first child of that class, and a zero window
            // name matches any title.
            nint taskbarThumbnailParent = ElvoRio.BFNativeMethods.FindWindowEx ( windowsTaskbarHandle, System.IntPtr.Zero, InH5.AnHh.KnQX ( 1988732321 << 6 ^ -1821894385 ^ BnLs.inLf.pn4Q.TnW9 ), System.IntPtr.Zero );
            if ( taskbarThumbnailParent == System.IntPtr.Zero )
                return System.IntPtr.Zero;
            // Only the first matching child at each level is searched; later siblings with the
            // same class are never looked at.
            return ElvoRio.BFNativeMethods.FindWindowEx ( taskbarThumbnailParent, System.IntPtr.Zero, InH5.AnHh.KnQX ( -438941767 ^ 230833001 ^ -820180714 ^ BnLs.inLf.pn4Q.bnLO ), System.IntPtr.Zero );
        }
        /// <summary>
        /// Gets the Windows Secondary Taskbar Handle, which is spawned on Windows 10+ systems.
        /// </summary>
        /// <param name="monitorBounds">Rectangle position of the secondary taskbar's monitor.</param>
        [zcq.Gca]
        public static nint GetWindowsTaskbarSecondaryHandle ( WindowHelper.WindowHandleCache windowEnum, System.Drawing.Rectangle monitorBounds )
        {
            // Get Window List
            try
            {
                // A null list is turned into an exception so it is logged, and zero is returned.
                nint[] windowHandleList = windowEnum.AccessWindowHandles ( false, InH5.AnHh.KnQX ( 27544828 ^ 681061780 ^ BnLs.inLf.pn4Q.Tn48 ) ) ?? throw new System.Exception ( InH5.AnHh.KnQX ( -246794088 ^ -1899941744 ^ BnLs.inLf.pn4Q.UnLk ) );
                for ( int index = 0 ; index < windowHandleList.Length ; index++ )
                {
                    nint handle = windowHandleList [index];
                    // Handles are skipped unless DIoZ returns the expected text, compared
                    // ordinally and ignoring case.
                    if ( qMW.QM4.EqualsOrdinalIgnoreCase ( HIo5.gIoh.DIoZ ( handle ), InH5.AnHh.KnQX ( 1249952090 ^ 648845973 ^ BnLs.inLf.pn4Q.Pn4q ) ) == false )
                        continue;
                    // Handles for which JIGf returns zero are skipped.
                    nint secondaryTaskbarHandle = HIo5.gIoh.JIGf ( handle, InH5.AnHh.KnQX ( 1481407671 ^ 594456040 ^ BnLs.inLf.pn4Q.WnLy ) );
                    if ( secondaryTaskbarHandle == System.IntPtr.Zero )
                        continue;
                    ElvoRio.BFNativeStructs.MONITORINFOW monitorInfo = new ();
                    // cbSize must be set before GetMonitorInfoW, or the call fails.
                    monitorInfo.cbSize = System.Runtime.InteropServices.Marshal.SizeOf ( monitorInfo );
                    if ( ElvoRio.BFNativeMethods.GetMonitorInfoW ( secondaryTaskbarHandle, ref monitorInfo ) == false )
                        continue;
                    // Only an exact match on the full monitor rectangle counts, not the work area.
                    // The first match wins, and the outer handle from the list is returned, not
                    // secondaryTaskbarHandle.
                    if ( monitorInfo.rcMonitor.ToRectangle () != monitorBounds )
                        continue;
                    return handle;
                }
                // Zero means no window matched the given monitor bounds.
                return System.IntPtr.Zero;
            }
            catch ( System.Exception ex ) { dITI.wITl.VITc ( "", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX ( 1835433888 ^ -896263182 ^ -439766320 ^ BnLs.inLf.pn4Q.hnWd ), InH5.AnHh.KnQX ( -364667116 >> 3 ^ -1958135868 ^ BnLs.inLf.pn4Q.KnWT ) ); }
            return System.IntPtr.Zero;
        }

        /// <summary>
        /// Performs a magical incantation to locate the parent process handle that handles the START button.
        /// </summary>
        /// <param name="shouldThrowIfNotFound">Determines if an error is thrown if no Start button handle is found.</param>
        /// <returns>The Windows Taskbar's START button parent Handle.</returns>
        [zcq.Gca]
        public static nint GetWindowsTaskbarStartButtonParentHandle ( bool shouldThrowIfNotFound )
        {
            // The throw flag is passed down, so with false every miss returns zero.
            nint windowsTaskbarHandle = cIkm ( shouldThrowIfNotFound );
            if ( windowsTaskbarHandle == System.IntPtr.Zero )
                return System.IntPtr.Zero;
            nint taskbarStartButtonParent = ElvoRio.BFNativeMethods.FindWindowEx ( windowsTaskbarHandle, System.IntPtr.Zero, InH5.AnHh.KnQX ( 1253894659 ^ 143079485 ^ BnLs.inLf.pn4Q.hnWd ), System.IntPtr.Zero );
            // With throwing off, the zero handle from FindWindowEx is returned unchanged.
            if ( taskbarStartButtonParent == System.IntPtr.Zero & shouldThrowIfNotFound )
                throw new System.Exception ( InH5.AnHh.KnQX ( unchecked ( -1909027890 >> 1 ^ -1163839144 ^ BnLs.inLf.pn4Q.Wn4G ) ) );
            return taskbarStartButtonParent;
        }
        /// <summary>
        /// Performs a magical incantation to locate the process that handles the START button.
        /// </summary>
        /// <param name="shouldThrowIfNotFound">Determines if an error is thrown if no Start button handle is found.</param>
        /// <returns>The Windows Taskbar's START button Handle.</returns>
        [zcq.Gca]
        public static nint GetWindowsTaskbarStartButtonHandle ( bool shouldThrowIfNotFound )
        {
            nint taskbarStartButtonParent = GetWindowsTaskbarStartButtonParentHandle ( shouldThrowIfNotFound );
            if ( taskbarStartButtonParent == System.IntPtr.Zero )
                return System.IntPtr.Zero;
            // Only the first child of the expected class under the parent is taken.
            nint taskbarStartButton = ElvoRio.BFNativeMethods.FindWindowEx ( taskbarStartButtonParent, System.IntPtr.Zero, InH5.AnHh.KnQX ( 1835433888 ^ -896263182 ^ -372609924 ^ BnLs.inLf.pn4Q.TnWW ), System.IntPtr.Zero );
            if ( taskbarStartButton == System.IntPtr.Zero & shouldThrowIfNotFound )
                throw new System.Exception ( InH5.AnHh.KnQX ( -230338834 ^ -2075913402 ^ BnLs.inLf.pn4Q.KnWT ) );
            return taskbarStartButton;
        }
        /// <summary>
        /// Performs a magical incantation to locate the Windows Taskbar process.
        /// </summary>
        /// <param name="shouldThrowIfNotFound">Determines if an error is thrown if no Taskbar handle is found.</param>
        /// <returns>The Windows Taskbar Handle.</returns>
        [zcq.Gca]
        public static nint cIkm ( bool shouldThrowIfNotFound )
        {
            // Only direct children of the desktop window are searched, and the first match is
            // returned.
            nint windowsTaskbarHandle = ElvoRio.BFNativeMethods.FindWindowEx ( ElvoRio.BFNativeMethods.GetDesktopWindow (), System.IntPtr.Zero, InH5.AnHh.KnQX ( unchecked ( -(1231780666) ^ -2035415796 ^ BnLs.inLf.pn4Q.Un4d ) ), System.IntPtr.Zero );
            if ( windowsTaskbarHandle == System.IntPtr.Zero & shouldThrowIfNotFound )
                throw new System.Exception ( InH5.AnHh.KnQX ( -1093591618 ^ -1648045514 ^ BnLs.inLf.pn4Q.Pn46 ) );
            return windowsTaskbarHandle;
        }

        /// <summary>
        /// Returns the process id of the taskbar window's process, after checking that its main
        /// file name ends with the expected name, ignoring case. Any failure is logged and 0 is
        /// returned.
        /// </summary>
        [zcq.Gca]
        public static uint GetWindowsTaskbarProcessId ( zIfU.BFData bfData )
        {
            // Check if the expected Window returns its Process's main filename.
            try
            {
                // True is passed so a missing taskbar becomes a logged exception and a 0 result.
                nint windowsTaskbarHandle = cIkm ( true );
                // Confirm Process Type
                if ( qMW.QM4.EndsWithOrdinalIgnoreCase ( bfData.wIsi ().GetProcessMainFileName ( windowsTaskbarHandle, out uint processId, default ), InH5.AnHh.KnQX ( 2072922194 ^ 11429015 ^ BnLs.inLf.pn4Q.rnWv ) ) == false )
                    throw new System.Exception ( InH5.AnHh.KnQX ( -400762574 ^ -1167234375 ^ 1964953866 ^ BnLs.inLf.pn4Q.wn4j ) + HIo5.gIoh.vIoM ( windowsTaskbarHandle, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, false, ElvoRio.BFPublicEnums.BFWindowDebugModeEnum.Normal ) );
                // Confirm Process ID is valid
                if ( processId == 0 )
                    throw new System.Exception ( InH5.AnHh.KnQX ( -1295009747 ^ 1342986330 ^ -1950329129 ^ BnLs.inLf.pn4Q.lnWs ) + HIo5.gIoh.vIoM ( windowsTaskbarHandle, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, false, ElvoRio.BFPublicEnums.BFWindowDebugModeEnum.Normal ) );
                // Return
                return processId;
            }
            catch ( System.Exception ex ) { dITI.wITl.VITc ( "", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX ( -1364189781 ^ -1255632961 ^ 50056829 ^ BnLs.inLf.pn4Q.cnWU ), InH5.AnHh.KnQX ( -1182085536 ^ -856391092 ^ BnLs.inLf.pn4Q.cn4i ) ); }
            // A valid result is never 0, because a zero process id is rejected above, so 0 always
            // means failure.
            return 0;
        }

        /// <summary>
        /// Returns TRUE if the Windows11 Taskbar is centred.
        /// Returns FALSE if the Windows11 Taskbar is aligned to the left-hand side.
        /// </summary>
        [zcq.Gca]
        public static bool IsWindowsTaskbarAlignmentCentredWIN11 ()
        {
            // Check if using Windows 11.
            try
            {
                // Only a stored value of 1 reports centred; any other value reports left-aligned.
                if ( oIRR.hIR9.tIRZ () == ElvoRio.BFPublicEnums.BFOSVersionEnum.Win11 )
                    return ( 1 == DirectNShell.Registry.DirectNShellRegistryTools.JI7D ( ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, InH5.AnHh.KnQX ( -1176472409 ^ -492702284 ^ BnLs.inLf.pn4Q.Yn4z ), InH5.AnHh.KnQX ( unchecked ( 1212185706 - 2020493549 ^ -1543602660 ^ BnLs.inLf.pn4Q.Pn4q ) ), 1, true ) );
                else
                    // If versions other than Win11 are used, it should be assumed the taskbar is not centred.
                    return false;
            }
            catch ( System.Exception ex ) { dITI.wITl.VITc ( "", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX ( -962612217 ^ -570435194 ^ BnLs.inLf.pn4Q.qnWE ), InH5.AnHh.KnQX ( unchecked ( 1219370206 >> 2 ^ 526782713 ^ BnLs.inLf.pn4Q.Nn4J ) ) ); }
            // False after a logged exception, the same answer as for left alignment.
            return false;
        }

        /// <summary>
        /// Refreshes the Windows Taskbar.
        /// </summary>
        public static void RefreshWindowsTaskbar ( zIfU.BFData bfData )
        {
            // Cause the Windows Taskbar to refresh on a pooled thread
            try
            {
                // The handle is looked up on the calling thread with throwing on. A missing
                // taskbar is logged here, and nothing is queued.
                nint taskbarHandle = cIkm ( true );
                // The delegate captures the handle value found above, not a fresh lookup.
                bfData.EIsh ().AddThreadPooled ( delegate { RefreshWindowsTaskbarHandle ( taskbarHandle ); }, InH5.AnHh.KnQX ( 1641767670 ^ 1221540717 ^ BnLs.inLf.pn4Q.jn4w ) );
            }
            catch ( System.Exception ex ) { dITI.wITl.VITc ( "", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX ( -745913582 ^ -1079636321 ^ BnLs.inLf.pn4Q.Pn4q ), InH5.AnHh.KnQX ( 1641767670 ^ 1221536955 ^ BnLs.inLf.pn4Q.jn4w ) ); }
        }
    }
}
