/*
 * Wraps a video rendering filter for the player's filter graph and routes window messages back to
 * the player. VideoRenderer forwards each call to a VideoRendererBase, and its constructor always
 * supplies an EvrRenderer. EvrRenderer.Initialize creates the filter and adds it to the graph. It
 * then obtains an IMFVideoDisplayControl through IMFGetService and applies the window handle,
 * rendering preferences and aspect ratio mode. Until that control is held, IsReady is false and
 * the window, bounds and repaint calls do nothing but return true. PlayerMessageWindow hands
 * display-change and player-event messages to the owning VideoPlayer before default processing.
 */
using System;
using System.Drawing;
using static ElvoRio.BFNativeEnums;
using static ElvoRio.BFNativeInterfaces;
using static ElvoRio.BFNativeMethods;
using static ElvoRio.BFNativeStructs;
using static ElvoRio.BFPublicEnums;
using Size = System.Drawing.Size;

namespace Ifc {
    public partial class VideoPlayer {
        /// <summary>
        /// Forwards every call to the renderer built in the constructor. Only IsInitialized and
        /// Dispose check that renderer for null; the other members call it directly.
        /// </summary>
        private class VideoRenderer : IDisposable {
            private readonly VideoRendererBase renderer;
            /// <summary>
            /// Reports the inner renderer's IsReady. For EvrRenderer this turns true once
            /// Initialize holds the display control, and false again after
            /// RemoveUnconnectedVideoRenderer takes the EVR out of the graph.
            /// </summary>
            public bool IsInitialized {
                get {
                    VideoRendererBase a = renderer;
                    if (a != null) {
                        return a.IsReady();
                    }
                    return false;
                }
            }
            public VideoRenderer() {
                dITI.wITl.VITc("VideoRenderer", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                // The field is readonly and set only here, so every later call reaches this same
                // EvrRenderer.
                renderer = new EvrRenderer();
            }
            public void Dispose() {
                VideoRendererBase a = renderer;
                if (a != null) {
                    a.Dispose();
                }
            }
            public bool Initialize(IFilterGraph graph, IntPtr hwnd, MFVideoAspectRatioMode aspectRatioMode) {
                return renderer.Initialize(graph, hwnd, aspectRatioMode);
            }
            public bool SetVideoWindowHandle(IntPtr handle) {
                return renderer.SetVideoWindowHandle(handle);
            }
            public bool SetVideoBounds(Rectangle bounds) {
                return renderer.SetVideoBounds(bounds);
            }
            public bool Repaint() {
                return renderer.Repaint();
            }
            public bool GetVideoSize(out Size size) {
                return renderer.GetVideoSize(out size);
            }
            public bool DisplayModeChanged() {
                return renderer.DisplayModeChanged();
            }
            public bool RemoveUnconnectedVideoRenderer(IGraphBuilder graph) {
                return renderer.RemoveUnconnectedVideoRenderer(graph);
            }
        }
        /// <summary>
        /// Contract shared by renderers: Initialize comes first, and each bool result reports
        /// success. EvrRenderer catches its own exceptions in these members and returns false
        /// instead.
        /// </summary>
        private abstract class VideoRendererBase : IDisposable {
            public abstract bool Initialize(IFilterGraph graph, IntPtr hwnd, MFVideoAspectRatioMode aspectRatioMode);
            public abstract bool SetVideoWindowHandle(IntPtr handle);
            public abstract bool SetVideoBounds(Rectangle bounds);
            public abstract bool Repaint();
            public abstract bool GetVideoSize(out Size size);
            public abstract void Dispose();
            public abstract bool IsReady();
            public abstract bool DisplayModeChanged();
            public abstract bool RemoveUnconnectedVideoRenderer(IGraphBuilder graph);
        }
        /// <summary>
        /// Holds two COM references to one renderer: the filter placed in the graph and the display
        /// control obtained from it. IsReady depends only on displayControl.
        /// </summary>
        private class EvrRenderer : VideoRendererBase {
            private IBaseFilter evrFilter;
            private IMFVideoDisplayControl displayControl;
            /// <summary>
            /// The steps must run in this order. The filter has to be in the graph before its
            /// service is requested, and displayControl must be assigned before
            /// SetVideoWindowHandle, which otherwise sees IsReady false and skips the handle. Any
            /// exception is caught and returns false. Fields already set stay set, and Dispose
            /// releases them later.
            /// </summary>
            public override bool Initialize(IFilterGraph graph, IntPtr hwnd, MFVideoAspectRatioMode aspectRatioMode) {
                try {
                    // The HRESULT goes to Melvorix.ExceptionHelper.RsC with a message. The null
                    // check and cast check below reject an object that comes back unusable.
                    Melvorix.ExceptionHelper.RsC(CoCreateInstance(new Guid("B8E8BD60-0BFE-11D0-AF91-00AA00B67A42"), null, CoCreateInstanceContextFlags.INPROC_SERVER, typeof(IBaseFilter).GUID, out object obj), "Create EVR Failed", "");
                    if (obj == null) {
                        throw new Exception("Unable to create the EVR");
                    }
                    evrFilter = obj as IBaseFilter;
                    if (evrFilter == null) {
                        throw new Exception("Unable to get IBaseFilter interface for EVR");
                    }
                    Melvorix.ExceptionHelper.RsC(graph.AddFilter(evrFilter, "Enhanced Video Renderer"), "Add EVR Filter Failed", "");
                    IMFGetService iMFGetService = evrFilter as IMFGetService;
                    if (iMFGetService == null) {
                        throw new Exception("Unable to get IMFGetService from EVR");
                    }
                    // MrVideoRenderService is the static GUID declared in VideoPlayer. It is
                    // reachable here because this class is nested inside VideoPlayer.
                    Melvorix.ExceptionHelper.RsC(iMFGetService.GetService(MrVideoRenderService, typeof(IMFVideoDisplayControl).GUID, out obj), "Get MR_VIDEO_DISPLAY_SERVICE Failed on EVR", "");
                    if (obj == null) {
                        throw new Exception("EVR display service returned NULL");
                    }
                    displayControl = obj as IMFVideoDisplayControl;
                    if (displayControl == null) {
                        // An object that lacks the interface is released here, because no field
                        // keeps it for Dispose.
                        BFGarneNix.DirectShow.DirectShowHelper.SafeRelease(obj);
                        throw new Exception("Unable to get IMFVideoDisplayControl from EVR");
                    }
                    // displayControl is already set, so IsReady is true and the handle is really
                    // applied. A false result ends Initialize before the preferences and aspect
                    // ratio are set.
                    if (!SetVideoWindowHandle(hwnd)) {
                        return false;
                    }
                    // Preferences change only when the read returns exactly 0. The two flags are
                    // OR'd into the current set, so other preferences are kept. The result of
                    // SetRenderingPrefs is not checked.
                    if ((uint)displayControl.GetRenderingPrefs(out MFVideoRenderPrefs prefs) == 0u) {
                        prefs |= (MFVideoRenderPrefs.DoNotClipToDevice | MFVideoRenderPrefs.DoNotRepaintOnStop);
                        displayControl.SetRenderingPrefs(prefs);
                    }
                    Melvorix.ExceptionHelper.RsC(displayControl.SetAspectRatioMode(aspectRatioMode), "Failed to set for and return aspect ratio mode", "");
                    return true;
                }
                catch (Exception ex) {
                    dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                    return false;
                }
            }
            /// <summary>
            /// Before Initialize obtains the display control, this returns true without doing
            /// anything, so a skipped call looks the same as an applied one.
            /// </summary>
            public override bool SetVideoWindowHandle(IntPtr handle) {
                try {
                    if (IsReady()) {
                        if (displayControl == null) {
                            throw new Exception("EVR display control is NULL");
                        }
                        Melvorix.ExceptionHelper.RsC(displayControl.SetVideoWindow(handle), "Failed to set EVR video window", "");
                    }
                    return true;
                }
                catch (Exception ex) {
                    dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                    return false;
                }
            }
            public override bool SetVideoBounds(Rectangle bounds) {
                try {
                    if (IsReady()) {
                        if (displayControl == null) {
                            throw new Exception("EVR display control is NULL");
                        }
                        // The RECT is built from the Rectangle. IntPtr.Zero passes no source
                        // rectangle, so only the destination position is given.
                        RECT bounds2 = new RECT(bounds);
                        Melvorix.ExceptionHelper.RsC(displayControl.SetVideoPosition(IntPtr.Zero, ref bounds2), "Failed to set EVR video window", "");
                        return true;
                    }
                    return true;
                }
                catch (Exception ex) {
                    dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                    return false;
                }
            }
            public override bool Repaint() {
                try {
                    if (IsReady()) {
                        if (displayControl == null) {
                            throw new Exception("EVR display control is NULL");
                        }
                        Melvorix.ExceptionHelper.RsC(displayControl.RepaintVideo(), "Failed to repaint", "");
                    }
                    return true;
                }
                catch (Exception ex) {
                    dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                    return false;
                }
            }
            /// <summary>
            /// Unlike the setters, an uninitialized renderer counts as failure here: the catch sets
            /// size to Size.Empty and returns false. Only the native size is returned; the
            /// aspect-ratio size filled in alongside it is discarded.
            /// </summary>
            public override bool GetVideoSize(out Size size) {
                try {
                    if (!IsReady()) {
                        throw new Exception("not initialized");
                    }
                    if (displayControl == null) {
                        throw new Exception("EVR display control is NULL");
                    }
                    SIZE sz = default(SIZE);
                    SIZE sizeAR = default(SIZE);
                    Melvorix.ExceptionHelper.RsC(displayControl.GetNativeVideoSize(ref sz, ref sizeAR), "Failed get to video size from EVR", "");
                    size = sz.ToSize();
                    return true;
                }
                catch (Exception ex) {
                    dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                    size = Size.Empty;
                    return false;
                }
            }
            /// <summary>
            /// Releases both COM references. RemoveUnconnectedVideoRenderer is the path that also
            /// nulls the fields.
            /// </summary>
            public override void Dispose() {
                BFGarneNix.DirectShow.DirectShowHelper.SafeRelease(evrFilter);
                BFGarneNix.DirectShow.DirectShowHelper.SafeRelease(displayControl);
            }
            public override bool IsReady() {
                return displayControl != null;
            }
            /// <summary>
            /// Accepts the display change without calling into the EVR and reports success.
            /// </summary>
            public override bool DisplayModeChanged() {
                return true;
            }
            /// <summary>
            /// Runs after the source pins are rendered. With no filter there is nothing to remove,
            /// and the result is true. When the helper sets isRemoved, both references are released
            /// and nulled, so IsReady turns false. After that, the bounds, window and repaint calls
            /// return true without acting, and GetVideoSize fails. A false helper result becomes an
            /// exception and returns false.
            /// </summary>
            public override bool RemoveUnconnectedVideoRenderer(IGraphBuilder graph) {
                try {
                    if (evrFilter == null) {
                        return true;
                    }
                    if (!BFGarneNix.DirectShow.DirectShowHelper.RemoveUnconnectedRenderer(graph, evrFilter, out bool isRemoved)) {
                       throw new Exception("Unable to remove unconnected renderer");
                    }
                    if (isRemoved) {
                        BFGarneNix.DirectShow.DirectShowHelper.SafeRelease(evrFilter);
                        BFGarneNix.DirectShow.DirectShowHelper.SafeRelease(displayControl);
                        evrFilter = null;
                        displayControl = null;
                    }
                    return true;
                }
                catch (Exception ex) {
                    dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                    return false;
                }
            }
        }
        private partial class PlayerMessageWindow : FI9Y.nI9c {
            private readonly VideoPlayer player;
            /// <summary>
            /// Exceptions from the player's handlers are caught here, so base.WndProcWorker still
            /// runs for every message, handled or not.
            /// </summary>
            protected override IntPtr WndProcWorker(IntPtr hwnd, sIbB.CIbs.WindowsMessage message, UIntPtr wParam, IntPtr lParam, bool allowCallsToDefWindowProc) {
               try {
                    if (message == sIbB.CIbs.WindowsMessage.WM_DISPLAYCHANGE_DONOTUSE) {
                        // The renderer is read once into a local. With no file open it is null,
                        // and the display change is ignored.
                        VideoRenderer renderer = player.videoRenderer;
                        if (renderer != null) {
                            renderer.DisplayModeChanged();
                        }
                    }
                    else if (message == sIbB.CIbs.WindowsMessage.WM_APP_PLAYER_EVENT) {
                        // HandleGraphEvent drains every queued graph event in one call, so one
                        // message may cover several events.
                        player.HandleGraphEvent();
                    }
                }
                catch (Exception ex) {
                    dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                }
               return base.WndProcWorker(hwnd, message, wParam, lParam, allowCallsToDefWindowProc);
            }
        }
    }
}
