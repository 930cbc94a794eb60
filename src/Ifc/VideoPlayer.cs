/*
 * Plays a media file through a DirectShow filter graph that is built anew for each file and
 * guarded by a small playback state. OpenFile tears down any earlier graph and creates a new one.
 * It then adds the source filter and renders its pins into the video renderer and a second
 * renderer filter added by class identifier. Finally it raises FileOpened and can start playback.
 * Play, Pause and Stop move State between Stopped, Running and Paused, and raise their events only
 * when they act. Graph events are posted to the message window, which calls HandleGraphEvent.
 * TearDownGraph releases the graph and sets State to Closed; Dispose and failed opens rely on it.
 */
using System;
using System.Drawing;
using static ElvoRio.BFNativeEnums;
using static ElvoRio.BFNativeInterfaces;
using static ElvoRio.BFNativeMethods;
using static ElvoRio.BFPublicEnums;
using Size = System.Drawing.Size;

namespace Ifc {
    public partial class VideoPlayer : IDisposable {
        /// <summary>
        /// IsSupportedFile compares the end of a path against each entry's CIeo.
        /// </summary>
        public static readonly HIep.tIew[] SupportedFileFormats = Vfn.OfA;
        /// <summary>
        /// Event codes matched in HandleGraphEvent. Any other code has its parameters freed and is
        /// otherwise ignored.
        /// </summary>
        private const int EC_COMPLETE = 1;
        private const int EC_USERABORT = 2;
        private const int EC_ERRORABORT = 3;
        /// <summary>
        /// Created once in the constructor and closed only in Dispose. Each new graph is pointed at
        /// it in InitializeGraph.
        /// </summary>
        private readonly PlayerMessageWindow messageWindow;
        private string fileName;
        private bool isAutoPlaying;
        private bool isMuted;
        /// <summary>
        /// These three interfaces are all taken from the same graph object in InitializeGraph, and
        /// TearDownGraph nulls them together.
        /// </summary>
        private IGraphBuilder graphBuilder;
        private IMediaControl mediaControl;
        private IMediaEventEx mediaEvent;
        /// <summary>
        /// Created for each file in RenderStreams and disposed in TearDownGraph. While it is null,
        /// the renderer pass-through methods report success, except GetVideoSize.
        /// </summary>
        private VideoRenderer videoRenderer;
        /// <summary>
        /// Service identifier that EvrRenderer.Initialize passes to IMFGetService.GetService to
        /// obtain IMFVideoDisplayControl.
        /// </summary>
        private static readonly Guid MrVideoRenderService = new Guid(
            0x1092A86C,
            0xAB1A,
            0x459A,
            0xA3,
            0x36,
            0x83,
            0x1F,
            0xBC,
            0x4D,
            0x11,
            0xFF
        );
        private static readonly Guid MrVideoMixerService = new Guid(
            0x073CD2FC,
            0x6CF4,
            0x40B7,
            0x88,
            0x59,
            0xE8,
            0x95,
            0x52,
            0xC8,
            0x41,
            0xF8
        );
        /// <summary>
        /// Matches by suffix, ignoring case, against each supported format in turn, and returns
        /// false when none matches.
        /// </summary>
        public static bool IsSupportedFile(string path) { 
            foreach (HIep.tIew format in SupportedFileFormats) {
                if (qMW.QM4.EndsWithOrdinalIgnoreCase(path, format.CIeo)) {
                    return true;
                }
            }
            return false;
        }
        public delegate void PlayerEventHandler(object sender, EventArgs e);
        public event PlayerEventHandler PlaybackStarted;
        public event PlayerEventHandler PlaybackPaused;
        public event PlayerEventHandler PlaybackStopped;
        public event PlayerEventHandler FileOpened;
        /// <summary>
        /// Set in RenderStreams and cleared in TearDownGraph, which a failed OpenFile calls.
        /// </summary>
        public bool HasVideoRenderer {
            get {
                return videoRenderer != null;
            }
        }
        /// <summary>
        /// InitializeGraph sets this to Stopped and TearDownGraph sets it to Closed. Play, Pause
        /// and Stop change it only from the states they accept.
        /// </summary>
        private PlayerState State { get; set; }
        /// <summary>
        /// Only the message window is created here; no graph exists until OpenFile.
        /// </summary>
        public VideoPlayer(zIfU.BFData owner) {
            fileName = "";
            messageWindow = new PlayerMessageWindow(owner, this);
            graphBuilder = null;
            mediaControl = null;
            mediaEvent = null;
            videoRenderer = null;
        }
        /// <summary>
        /// The graph is torn down before the window closes. TearDownGraph first clears the graph's
        /// notify window, so no graph message targets a window that is closing.
        /// </summary>
        public void Dispose() {
            TearDownGraph();
            PlayerMessageWindow window = messageWindow;
            if (window == null) {
                return;
            }
            window.CloseWindow(0u, "Video player disposed");
        }
        /// <summary>
        /// Defaults: audio not muted, playback starts automatically, GIFs may not loop, and the
        /// picture aspect is preserved.
        /// </summary>
        public bool OpenFile(string filename, IntPtr hwnd) {
            return OpenFile(filename, hwnd, false, true, false, MFVideoAspectRatioMode.PreservePicture);
        }
        /// <summary>
        /// isMuted must be set before InitializeGraph and RenderStreams, because RenderStreams
        /// reads it to decide the volume. Opening a second file discards the first graph inside
        /// InitializeGraph. Any exception tears the graph down, so a failed open ends with State
        /// Closed. The local source reference is released in finally on both paths.
        /// </summary>
        public bool OpenFile(string pszFileName, IntPtr hwnd, bool isMutingAudio, bool isAutoPlayingFile, bool isAllowingGifsToLoop, MFVideoAspectRatioMode aspectRatioMode = MFVideoAspectRatioMode.PreservePicture) {
            IBaseFilter source = null;
            try {
                isAutoPlaying = isAutoPlayingFile;
                isMuted = isMutingAudio;

                fileName = pszFileName;

                if (!InitializeGraph()) {
                   throw new Exception("Failed to InitializeGraph");
                }

                dITI.wITl.VITc("Opening File: " + fileName, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);

                if (graphBuilder == null) {
                   throw new Exception("MediaPlayer Graph engine is NULL");
                }

                Melvorix.ExceptionHelper.RsC(graphBuilder.AddSourceFilter(pszFileName, null, out source), "Failed to AddSourceFilter", "");

                if (source == null) {
                    throw new Exception("pSource was NULL");
                }

                if (!RenderStreams(source, hwnd, aspectRatioMode)) {
                   throw new Exception("Failed to RenderStreams");
                }

                // Only a .gif extension, ignoring case, gets the stop-time adjustment, and only
                // when looping is not allowed. Its bool result is not checked.
                string extension = bIcc.lIcn.GetFileExtension(pszFileName).CIeo;
                if (qMW.QM4.EqualsOrdinalIgnoreCase(extension, ".gif")) {
                    if (!isAllowingGifsToLoop) {
                        FixGifStopTime();
                    }
                }

                // FileOpened fires before autoplay, so its handlers see State still Stopped.
                FileOpened?.Invoke(this, new EventArgs());

                if (isAutoPlaying) {
                    // Play's bool result is ignored, so OpenFile returns true even if starting
                    // playback failed.
                    Play();
                }
                return true;
            }
            catch (Exception ex) {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                TearDownGraph();
                return false;
            }
            finally {
                BFGarneNix.DirectShow.DirectShowHelper.SafeRelease(source);
            }
        }
        /// <summary>
        /// Only Paused and Stopped start playback; Running and Closed return true with no event.
        /// State becomes Running even when mediaControl is null, and PlaybackStarted fires after
        /// the state changes.
        /// </summary>
        public bool Play() {
            try {
                if (State == PlayerState.Paused || State == PlayerState.Stopped) {
                    dITI.wITl.VITc("Playing File: " + fileName, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                    IMediaControl control = mediaControl;
                    if (control != null) {
                        control.Run();
                    }
                    State = PlayerState.Running;
                }
                else {
                    return true;
                }
                PlaybackStarted?.Invoke(this, new EventArgs());
                return true;
            }
            catch (Exception ex) {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return false;
            }
        }
        /// <summary>
        /// Only Running pauses. Any other state returns true without calling the graph or raising
        /// PlaybackPaused.
        /// </summary>
        public bool Pause() {
            try {
                if (State != PlayerState.Running) {
                    return true;
                }
                IMediaControl control = mediaControl;
                if (control != null) {
                    control.Pause();
                }
                State = PlayerState.Paused;
                PlaybackPaused?.Invoke(this, new EventArgs());
                return true;
            }
            catch (Exception ex) {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return false;
            }
        }
        /// <summary>
        /// Acts only from Running or Paused. After stopping it seeks to 0 ms, so the next Play
        /// starts from the beginning. Seek's result is ignored, and PlaybackStopped fires last.
        /// </summary>
        public bool Stop() {
            try {
                if (State != PlayerState.Running && State != PlayerState.Paused) {
                    return true;
                }
                dITI.wITl.VITc("Stopped File: " + fileName, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                IMediaControl control = mediaControl;
                if (control != null) {
                    control.Stop();
                }
                State = PlayerState.Stopped;
                Seek(0L);
                PlaybackStopped?.Invoke(this, new EventArgs());
                return true;
            }
            catch (Exception ex) {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return false;
            }
        }
        /// <summary>
        /// With no renderer open, these pass-through methods succeed without doing anything;
        /// GetVideoSize is the one that reports false.
        /// </summary>
        public bool SetVideoBounds(Rectangle bounds) {
            return videoRenderer?.SetVideoBounds(bounds) ?? true;
        }
        public bool SetVideoWindowHandle(IntPtr handle) {
            return videoRenderer?.SetVideoWindowHandle(handle) ?? true;
        }
        public bool GetVideoSize(out Size size) {
            // size is assigned first because the null-conditional call does not write the out
            // argument when videoRenderer is null.
            size = Size.Empty;
            return videoRenderer?.GetVideoSize(out size) ?? false;
        }
        public bool Repaint() {
            return videoRenderer?.Repaint() ?? true;
        }
        public long Duration() {
            long num;
            long num2;
            try {
                // Using as on a null graphBuilder gives null, so with no file open this returns 0
                // without throwing.
                IMediaSeeking seeking = graphBuilder as IMediaSeeking;
                if (seeking == null) {
                    return 0L;
                }
                Melvorix.ExceptionHelper.esD(seeking.GetDuration(out num), "Retrieving Duration Failed", "");
                // DirectShow durations are in 100-nanosecond units, so dividing by 10000 gives
                // milliseconds and truncates: 123,456,789 units becomes 12,345 ms.
                num2 = num / 10000L;
            }
            catch (Exception ex) {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                num2 = 0L;
            }
            return num2;
        }
        /// <summary>
        /// position is in milliseconds and is scaled to 100-nanosecond units, so 1,500 ms becomes
        /// 15,000,000. Only the current position is set absolutely. NoPositioning leaves the stop
        /// position unchanged, so a stop time set by FixGifStopTime survives a seek.
        /// </summary>
        public bool Seek(long position) {
            bool result;
            try {
                // With no graph, seeking counts as success. A graph that lacks IMediaSeeking fails
                // instead.
                if (graphBuilder == null) {
                    return true;
                }
                IMediaSeeking iMediaSeeking = graphBuilder as IMediaSeeking;
                if (iMediaSeeking == null) {
                    throw new Exception("Graph does not support seeking");
                }
                long num = position * 10000L;
                long positionStop = 0L;
                Melvorix.ExceptionHelper.esD(iMediaSeeking.SetPositions(ref num, AM_SEEKING_SeekingFlags.AbsolutePositioning, ref positionStop, AM_SEEKING_SeekingFlags.NoPositioning), "Seek Failed", "");
                result = true;
            }
            catch (Exception ex) {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                result = false;
            }
            return result;
        }
        public long CurrentPosition() {
            long num;
            long millisecond;
            try {
                IMediaSeeking iMediaSeeking = graphBuilder as IMediaSeeking;
                if (iMediaSeeking == null) {
                    return 0L;
                }
                // GetPositions also returns the stop position, which is discarded. The current
                // position is converted to milliseconds the same way as in Duration.
                Melvorix.ExceptionHelper.esD(iMediaSeeking.GetPositions(out num, out _), "GetCurrentPosition Failed", "");
                millisecond = num / 10000L;
            }
            catch (Exception ex) {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                millisecond = 0L;
            }
            return millisecond;
        }
        /// <summary>
        /// Called from the message window. A timeout of 0 makes GetEvent return at once, so the
        /// loop drains every queued event and stops at the first non-zero result. Each event's
        /// parameters are freed, and a failed free ends the loop early. The flags accumulate across
        /// the batch, so a completion and an abort arriving together both raise PlaybackStopped and
        /// then call Stop.
        /// </summary>
        private void HandleGraphEvent() {
            if (mediaEvent == null) {
                return;
            }
            bool isAborted = false;
            bool isComplete = false;
            while ((uint)mediaEvent.GetEvent(out int eventCode, out IntPtr param1, out IntPtr param2, 0) == 0u) {
                switch (eventCode) {
                case EC_COMPLETE:
                    isComplete = true;
                    break;
                case EC_USERABORT:
                    isAborted = true;
                    break;
                case EC_ERRORABORT:
                    isAborted = true;
                    dITI.wITl.VITc("Playback aborted with an error", null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true);
                    break;
                }
                if ((uint)mediaEvent.FreeEventParams(eventCode, param1, param2) != 0u) {
                    break;
                }
            }
            // The finished message is passed once per batch, however many events set the flags.
            if (isComplete || isAborted) {
                dITI.wITl.VITc(fileName + " has finished", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
            // Completion raises PlaybackStopped directly without calling Stop, so State is not
            // changed here.
            if (isComplete) {
                PlaybackStopped?.Invoke(this, new EventArgs());
            }
            if (isAborted) {
                // Stop raises PlaybackStopped itself and rewinds to the start, but only when State
                // is Running or Paused.
                Stop();
            }
        }
        /// <summary>
        /// Leaves the current position alone and sets an absolute stop position equal to the
        /// reported duration. OpenFile calls this only for .gif files when looping is not allowed.
        /// </summary>
        private bool FixGifStopTime() {
            try {
                if (!(graphBuilder is IMediaSeeking iMediaSeeking)) {
                    throw new Exception("Graph does not support seeking");
                }
                long num = 0;
                Melvorix.ExceptionHelper.esD(iMediaSeeking.GetDuration(out long num2), "GetDuration Failed", "");
                Melvorix.ExceptionHelper.esD(iMediaSeeking.SetPositions(ref num, AM_SEEKING_SeekingFlags.NoPositioning, ref num2, AM_SEEKING_SeekingFlags.AbsolutePositioning), "SetPositions Failed", "");
                return true;
            }
            catch (Exception ex) {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return false;
            }
        }
        /// <summary>
        /// Tears down any earlier graph first, so each open starts from a fresh graph. All three
        /// interfaces come from the one created object. A missing interface or a missing message
        /// window returns false, and OpenFile then tears down again.
        /// </summary>
        private bool InitializeGraph() {
            try {
                TearDownGraph();
                Melvorix.ExceptionHelper.RsC(CoCreateInstance(new Guid("E436EBB3-524F-11CE-9F53-0020AF0BA770"), null, CoCreateInstanceContextFlags.INPROC_SERVER, new Guid("56a868a9-0ad4-11ce-b03a-0020af0ba770"), out object obj), "Create FilterGraph Failed", "");
                if (obj == null) {
                    throw new Exception("Unable to create graph");
                }

                graphBuilder = obj as IGraphBuilder;
                if (graphBuilder == null) {
                    throw new Exception("Unable to create graph");
                }

                mediaControl = graphBuilder as IMediaControl;
                if (mediaControl == null) {
                    throw new Exception("Unable to create graph");
                }

                mediaEvent = graphBuilder as IMediaEventEx;
                if (mediaEvent == null) {
                    throw new Exception("Unable to create graph");
                }

                if (messageWindow == null) {
                    throw new Exception("WindowlessControl was not created;");
                }

                // SetNotifyWindow has the graph post message 32769 to the message window's handle
                // when events are queued. TearDownGraph undoes this with a zero handle.
                Melvorix.ExceptionHelper.RsC(mediaEvent.SetNotifyWindow(messageWindow.fIuq(), 32769, IntPtr.Zero), "Set Event Window", "");

                State = PlayerState.Stopped;
                return true;
            }
            catch (Exception ex) {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return false;
            }
        }
        /// <summary>
        /// The notify window is cleared first, so no further graph messages reach the window while
        /// objects are released. The graph is stopped only from Running or Paused. The renderer is
        /// disposed before the graph that contains it is released. State ends Closed even if a step
        /// throws.
        /// </summary>
        private void TearDownGraph() {
            try {
                IMediaEventEx events = mediaEvent;
                if (events != null) {
                    events.SetNotifyWindow(IntPtr.Zero, 0, IntPtr.Zero);
                }
                if (State == PlayerState.Running || State == PlayerState.Paused) {
                    IMediaControl control = mediaControl;
                    if (control != null) {
                        control.Stop();
                    }
                }
                VideoRenderer renderer = videoRenderer;
                if (renderer != null) {
                    renderer.Dispose();
                }
                BFGarneNix.DirectShow.DirectShowHelper.SafeRelease(mediaEvent);
                BFGarneNix.DirectShow.DirectShowHelper.SafeRelease(mediaControl);
                BFGarneNix.DirectShow.DirectShowHelper.SafeRelease(graphBuilder);
                graphBuilder = null;
                mediaControl = null;
                mediaEvent = null;
                videoRenderer = null;
                State = PlayerState.Closed;
            }
            catch (Exception ex) {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                State = PlayerState.Closed;
            }
        }
        /// <summary>
        /// Order matters here. The video renderer and the second renderer are put into the graph
        /// before any pin is rendered, and afterwards whichever renderer stayed unconnected is
        /// removed. Success needs at least one pin whose RenderEx returned exactly 0. For example,
        /// a file whose video pin renders while its audio pin fails still opens.
        /// </summary>
        private bool RenderStreams(IBaseFilter pSource, IntPtr hwnd, MFVideoAspectRatioMode aspectRatioMode) {
            IPin pin = null;
            IEnumPins enumPins = null;
            IBaseFilter audioRenderer = null;
            bool isAnyStreamRendered = false;
            bool result2;
            try {
                IFilterGraph2 iFilterGraph = graphBuilder as IFilterGraph2;
                if (iFilterGraph == null) {
                    throw new Exception("Unable to get FilterGraph 2 object");
                }
                // The renderer is stored in the field before Initialize runs, so even if
                // Initialize fails, TearDownGraph can still dispose it.
                videoRenderer = new VideoRenderer();
                if (!videoRenderer.Initialize(graphBuilder, hwnd, aspectRatioMode)) {
                    throw new Exception("Failed to initialize video window for windowless mode");
                }
                // Failing to add this filter does not stop the open. The failure is passed on, and
                // rendering continues with audioRenderer null.
                if (!AddFilterByCLSID(graphBuilder, new Guid("71f2a731-c2ec-4f85-9c65-779b12a02e5c"), out audioRenderer, "Sample Renderer")) {
                    dITI.wITl.VITc("", new Exception("Unable to add sample renderer"), BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                }
                if (audioRenderer != null) {
                    if (isMuted) {
                        if (audioRenderer is IBasicAudio iBasicAudio) {
                            // IBasicAudio volume is in hundredths of a decibel, so -10000 sets
                            // -100 dB, the lowest level it accepts.
                            iBasicAudio.put_Volume(-10000);
                        }
                    }
                }
                Melvorix.ExceptionHelper.esD(pSource.EnumPins(out enumPins), "Failed to enum pins", "");
                // Next fetches one pin at a time until it stops returning 0. Each pin goes to
                // lIJf.yIJN.fIJs once rendered, before the variable is overwritten.
                while ((uint)enumPins.Next(1u, out pin, IntPtr.Zero) == 0u) {
                    uint num = iFilterGraph.RenderEx(pin, 1u, IntPtr.Zero);
                    lIJf.yIJN.fIJs(pin);
                    isAnyStreamRendered |= (num == 0u);
                }
                // Failing to remove the video renderer aborts the open, while the same failure for
                // the second renderer below is only passed on.
                if (videoRenderer != null && !videoRenderer.RemoveUnconnectedVideoRenderer(graphBuilder)) {
                    throw new Exception("Unable to remove unconnected video renderer");
                }
                if (audioRenderer != null) {
                    if (!BFGarneNix.DirectShow.DirectShowHelper.RemoveUnconnectedRenderer(graphBuilder, audioRenderer, out _)) {
                        dITI.wITl.VITc("", new Exception("Unable to remove unconnected audio renderer"), BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                    }
                }
                if (!isAnyStreamRendered) {
                    throw new Exception("Unable to remove unconnected renderer");
                }
                result2 = true;
            }
            catch (Exception ex) {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                result2 = false;
            }
            finally {
                // Releases the enumerator and the local second-renderer reference on every path.
                // videoRenderer stays in its field.
                BFGarneNix.DirectShow.DirectShowHelper.SafeRelease(enumPins);
                BFGarneNix.DirectShow.DirectShowHelper.SafeRelease(audioRenderer);
            }
            return result2;
        }
        /// <summary>
        /// Creates the COM object for clsid, requires IBaseFilter, and adds it to pGraph under
        /// wszName. On any exception ppF is set to null and false is returned, so callers can test
        /// either the result or ppF.
        /// </summary>
        private bool AddFilterByCLSID(IGraphBuilder pGraph, Guid clsid, out IBaseFilter ppF, string wszName) {
            try {
                Melvorix.ExceptionHelper.RsC(CoCreateInstance(clsid, null, CoCreateInstanceContextFlags.INPROC_SERVER, new Guid("56a86895-0ad4-11ce-b03a-0020af0ba770"), out object obj), "Create DShow Filter Failed", "");
                if (obj == null) {
                    throw new Exception("Unable to create dshow filter object");
                }
                ppF = obj as IBaseFilter;
                if (ppF == null) {
                    throw new Exception("Unable to create dshow filter object");
                }
                if (pGraph == null) {
                    throw new Exception("Graph is NULL");
                }
                Melvorix.ExceptionHelper.RsC(pGraph.AddFilter(ppF, wszName), "Filter add failed", "");
                return true;
            }
            catch (Exception ex) {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                ppF = null;
                return false;
            }
        }
    }
}
