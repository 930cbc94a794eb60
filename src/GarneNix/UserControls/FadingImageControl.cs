/*
 * Shows one bitmap stretched over the whole control and cross-fades to a new one when SetImage is
 * given a positive duration. SetImage stores the new bitmap as the fade target, resets the
 * elapsed-time helper and calls TimerUpdateCallback, which turns elapsed time into fadeAlpha and
 * invalidates. OnPaint draws the live image, blends the target over it at fadeAlpha, and restarts
 * the stopped timer while fadeAlpha is below one, so timer ticks and repaints drive each other
 * until the fade ends. At that point the target replaces the live image, and the remaining members
 * pass through to the control's own colors, font, margin and padding or hold settings.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using TIeT;
using ElvoRio;
using Jjni;
using Ujnm;
using VjnZ;
using STD;
using hIgO;
using Rendering;
using XIlm;
using InH5;
using Ljn1;
using System.ComponentModel;
using TIpU;
using pI31;
using GNW8;
using FnLg;
using JIji;
using BnLs;
using DirectN;
using QIES;
using FT9;
using UTv.xTF;
using Jr1;
using dITI;
using I00E;
using BFTimer = TIpU.wIp2;
using FadeHelper = pI31.fI3k;
using ControlScaleModeChangedEventArgs = TIeT.AIeX;
using GRAPHICSOPTIONS = Rendering.xIIa;
using ImagesPainting = XIlm.RIly.LEms;
using GLPIL = QIES.RIEU;
using TweenAndEase = Jr1.Hrk;

namespace GarneNix.UserControls
{
    /// <summary>
    /// Custom themed image control that fades from the current image to a new one.
    /// </summary>
    public class FadingImageControl : Control, Jjni.mjn3, Ujnm.tjny, VjnZ.YjnM, Ljn1.Yjnk
    {
        /// <summary>
        /// The image currently shown in full. The control owns it and disposes it when it is
        /// replaced or when the control is disposed.
        /// </summary>
        private Bitmap liveImage;
        /// <summary>
        /// The fade target drawn over liveImage. SetImage only sets it while liveImage is non-null
        /// and durationMS is positive, so whenever it is non-null a live image exists and
        /// fadeDurationMS is above zero.
        /// </summary>
        private Bitmap fadingImage;
        private int fadeDurationMS;
        private BFTimer fadeTimer;
        private readonly FadeHelper fadeHelper;
        /// <summary>
        /// Blend weight of fadingImage over liveImage, from 0 to 1. It starts at decimal zero; a
        /// value of one or more ends the fade and stops OnPaint from restarting the timer.
        /// </summary>
        private decimal fadeAlpha;
        private MonitorScale bfMonitorScale = null;
        private ControlScaleModeChangedEventArgs timerChangeEvents = null;
        private bool useMonospacedFont = false;
        private bool dontUseNiceFont = false;
        private BFPublicEnums.ControlScaleModeEnum controlScaleMode;
        private IntPtr fontHandle = IntPtr.Zero;
		/// <summary>
		/// Transparent means "not overridden" for BackColorIsOverridden and ForeColorIsOverridden,
		/// so setting either color to Transparent through a setter reads back as not overridden.
		/// </summary>
		protected Color customBackColor = Color.Transparent;
        protected Color customForeColor = Color.Transparent;
        internal static FadingImageControl lastConstructed = null;//Our last constructed control
        #region CTOR

        public FadingImageControl()
        {
            // Runs before any field setup; the ordering is kept because the calls below depend on
            // it having run first.
            znLS.zY7Q();
            //*******************************************************
            fadeHelper = new FadeHelper(false, string.Empty);
            //*******************************************************
            base.AutoSize = false;
            // Margin and padding are zeroed so the image, which is stretched to ClientSize, fills
            // the whole control.
            base.Margin = Padding.Empty;
            base.Padding = Padding.Empty;
            //SET THE CONTROLSTYLE 
            this.SetStyle(
                ControlStyles.UserPaint |
                ControlStyles.Opaque |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.ResizeRedraw,
                    true//SET
                );
            // UserPaint, AllPaintingInWmPaint and double buffering let OnPaint draw every pixel
            // without flicker, and ResizeRedraw repaints on resize because the image is stretched
            // to the new client size.
            this.DoubleBuffered = true;
            // The timer calls TimerUpdateCallback on each tick and is created stopped; OnPaint
            // starts it only while a fade is below full alpha.
            fadeTimer = new BFTimer(zIfU.BFData.xIsT(), I00E.ErrorHandeler.BFError.TcGd(96342), false, FS5.cSh.OSi(25m), BFPublicEnums.BFTimerModeEnum.PauseDuringCallbacks, TimerUpdateCallback);
        }

        /// <summary>
        /// Reads the static lastConstructed field, which is shared by every instance rather than
        /// held per control.
        /// </summary>
        internal static bool IsLastConstructedNull()
        {
            return lastConstructed == null;
        }

        internal static FadingImageControl GetLastConstructed()
        {
            return lastConstructed;
        }
        #endregion
        #region THEME

        /// <summary>
        /// Final Resource cleanup
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The timer is released before the two bitmaps its callback reads, and base.Dispose
            // runs after all three.
            try
            {
                DTu.Dispose(ref fadeTimer);
                DTu.Dispose(ref this.liveImage);
                DTu.Dispose(ref this.fadingImage);
                base.Dispose(disposing);//WE MUST CALL OUR SUPER CLASS LAST, SO THAT ALL CHILD WINFORM CONTROLS ARE DISPOSED LAST.
            }
            catch (Exception ex)
            {
                // Exceptions raised during cleanup are logged through ErrorHandeler instead of
                // escaping Dispose.
                ErrorHandeler.BFError.VTdM(string.Empty, ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, xt4j.Bt4y._Fail_, SoundSetter.ytwb.qt4C._ControlDispose71, 39);
            }
        }
        #endregion
        #region PAINTING

        /// <summary>
        /// Only defers to the base class; the visible background is produced by the Clear call in
        /// OnPaint.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
        }

        protected override void OnPaint(PaintEventArgs eNOGRAPHICS)
        {
            try
            {
                base.OnPaint(eNOGRAPHICS);
                // The wrapper is created from the paint event and disposed at the end of the
                // block, so it must not be kept beyond this call.
                using(GRAPHICSOPTIONS g = GRAPHICSOPTIONS.PIIt(eNOGRAPHICS, null))//DISPOSE
                {
                    g.SetupGraphics(ImagesPainting.LinesOverwrite, null);
                    // The whole client area is cleared to the back color first, so the area is
                    // filled even when no live image is set.
                    g.Clear(this.BFCurCustomBackColorGetOVERRIDE);
                    if(this.liveImage != null)
                    {
                        g.SetupGraphics(ImagesPainting.ImagesOverwrite, null);
                        // The live image is stretched to the full client rectangle, so its aspect
                        // ratio is not kept.
                        g.DrawImageHighQualityFallbackToGdiOnly(this.liveImage, new Rectangle(0, 0, this.ClientSize.Width, this.ClientSize.Height), null, null, ColorMatrixFlag.Default, ColorAdjustType.Default, false, true, decimal.Zero);
                        // A target is only drawn over an existing live image; this matches
                        // SetImage, which never starts a fade without one.
                        if (this.fadingImage != null)
                        {
                            g.SetupGraphics(ImagesPainting.ImagesBlend, null);
                            // Blend mode draws the target at fadeAlpha over the live image, so at
                            // 0 only the live image shows and near 1 mostly the target shows.
                            g.DrawImageFade(this.fadingImage,new Rectangle(0, 0, this.ClientSize.Width, this.ClientSize.Height),this.fadeAlpha, true, decimal.Zero);
                        }
                    }
                }
                // TimerUpdateCallback stops the timer on every tick, so this restart after each
                // repaint is what keeps the fade advancing. When fadeAlpha has reached one,
                // nothing restarts it.
                if (this.fadeAlpha < decimal.One)
                {
                    if(this.fadeTimer != null)
                    {
                        if (!this.fadeTimer.IsRunning)
                        {
                            this.fadeTimer.Start(true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandeler.BFError.VTdM(string.Empty, ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, xt4j.Bt4y._Fail_, SoundSetter.ytwb.qt4C._PAINTERROR, 78);
            }
        }
        /// <summary>
        /// Advances the fade on each timer tick.
        /// </summary>
        private void TimerUpdateCallback()
        {
            try
            {
                // The timer is stopped first on every tick; it only runs again when the Invalidate
                // below leads to a repaint that restarts it in OnPaint.
                if (this.fadeTimer != null)
                {
                    this.fadeTimer.Stop();
                }
                // With no target there is nothing to advance, so the elapsed-time helper is reset.
                // No repaint is requested and fadeAlpha keeps its last value.
                if(this.fadingImage == null)
                {
                    this.fadeHelper.StopWithReset();//NOTHING TO FADE IN
                    return;
                }
                bool bDummy;
                // Maps elapsed time against the duration into a value between 0 and 1; the easing
                // is up to TweenAndEase. For example, with a 400 ms fade, a tick at 100 ms gives a
                // value below one and repaints, and once the returned value reaches one the swap
                // below runs. The out flag is not used.
                this.fadeAlpha = TweenAndEase.GetTweenValueDecimal(decimal.Zero, decimal.One, (decimal)this.fadeHelper.GetElapsedMilliseconds(), (decimal)this.fadeDurationMS, out bDummy);
                if (this.fadeAlpha < decimal.One)
                {
                    this.Invalidate();
                    return;
                }
                //DONE: the faded in image becomes the live image
                DTu.Dispose(ref liveImage);
                // Clearing fadingImage right after this leaves exactly one field holding the
                // bitmap, so disposing the fields later releases it only once.
                this.liveImage = this.fadingImage;//DO NOT CLONE, make a new reference
                this.fadingImage = null;
                this.fadeHelper.StopWithReset();//DONE
                // A final repaint shows the new live image with no blend layer, and because
                // fadeAlpha is now at least one, OnPaint leaves the timer stopped.
                this.Invalidate();
            }
            catch (Exception ex)
            {
                ErrorHandeler.BFError.VTdM(string.Empty, ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, xt4j.Bt4y._Fail_, SoundSetter.ytwb.qt4C._FLASH_ERROR, 110);
            }
        }
        /// <summary>
        /// Shows a new image, fading it in over the given duration.
        /// </summary>
        /// <param name="imageUNSCALED">If this image is NULL, any running fade is stopped.</param>
        /// <param name="durationMS">If zero or less, the image is shown at once.</param>
        public void SetImage(Bitmap imageUNSCALED,int durationMS)
        {
            try
            {
                // Any running timer and elapsed count are reset before the new state is decided,
                // so each call starts from a stopped fade.
                if (this.fadeTimer != null)
                {
                    this.fadeTimer.Stop();
                }
                this.fadeHelper.StopWithReset();
                if (imageUNSCALED == null)
                {
                    // A null image only drops the pending target; liveImage is kept, so the image
                    // already shown stays on screen.
                    DTu.Dispose(ref fadingImage);
                    TimerUpdateCallback();
                    return;
                }
                // With nothing shown yet there is nothing to fade from, and a non-positive
                // duration means no fade. Either way, for example SetImage(bmp, 0) or a first
                // SetImage(bmp, 500), the image replaces everything at once.
                if (this.liveImage == null || durationMS <= 0)
                {
                    DTu.Dispose(ref fadingImage);
                    DTu.Dispose(ref liveImage);//Release the live image
                    // The caller's bitmap is passed through GLPIL and the result is what the
                    // control stores and later disposes.
                    liveImage = GLPIL.GetBitmapFromBitmapARGB32Nullable(false,imageUNSCALED);//REPLACE
                    TimerUpdateCallback();
                    this.Invalidate();
                    return;
                }
                // Calling SetImage in the middle of a fade jumps to the old target at full
                // strength: it becomes the live image and any partial blend is dropped.
                if (this.fadingImage != null)
                {
                    //A fade is still running, its target becomes the live image
                    DTu.Dispose(ref liveImage);
                    // The conversion reads fadingImage, so it has to happen before that bitmap is
                    // disposed on the next line.
                    liveImage = GLPIL.GetBitmapFromBitmapARGB32Nullable(false, fadingImage);
                    DTu.Dispose(ref fadingImage);
                }
                //START TRANSITION
                this.fadingImage = GLPIL.GetBitmapFromBitmapARGB32Nullable(false, imageUNSCALED);
                // This is always positive here, because zero or negative durations returned
                // through the immediate branch above.
                this.fadeDurationMS = durationMS;
                this.fadeHelper.StartWithReset();
                // Calling the tick handler right away computes fadeAlpha at almost zero elapsed
                // time and invalidates; the repaint that follows then starts the timer.
                TimerUpdateCallback();
                //END TRANSITION
            }
            catch (Exception ex)
            {
                ErrorHandeler.BFError.VTdM(string.Empty, ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, xt4j.Bt4y._Fail_, SoundSetter.ytwb.qt4C._SetImageError, 151);
            }
        }
        #endregion
        #region OVERRIDES

        /// <summary>
        /// Does nothing but report NotFromBaseCall; subclasses can override it to react on the UI
        /// thread.
        /// </summary>
        public virtual BFPublicEnums.OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(MonitorScale monitorScale)
        {
            return BFPublicEnums.OverrideReturnValue.NotFromBaseCall;
        }

        protected override void WndProc(ref Message m)
        {
            // When this check returns true the message is consumed and the base WndProc never sees
            // it.
            if(
                xTA.sTN(m, true, false, true))
                {
                return;
            }
            base.WndProc(ref m);
        }
        #endregion
        #region CopyBFSized
        /// <summary>
        /// This property and the others in this region only store or expose values; the attributes
        /// hide them from the designer, from serialization and from data binding.
        /// </summary>
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Bindable(false)]
        public MonitorScale BFMonitorScale
        {
            get
            {
                return this.bfMonitorScale;
            }
            set
            {
                this.bfMonitorScale = value;
            }
        }
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Bindable(false)]
        public ControlScaleModeChangedEventArgs BFTimerChangeEvents
        {
            get
            {
                return this.timerChangeEvents;
            }
            set
            {
                this.timerChangeEvents = value;
            }
        }

        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Bindable(false)]
        public bool BFUseMonospacedFont
        {
            get
            {
                return this.useMonospacedFont;
            }
            set
            {
                this.useMonospacedFont = value;
            }
        }
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Bindable(false)]
        public bool BFDontUseNiceFont
        {
            get
            {
                return this.dontUseNiceFont;
            }
            set
            {
                this.dontUseNiceFont = value;
            }
        }
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Bindable(false)]
        public BFPublicEnums.ControlScaleModeEnum BFControlScaleMode
        {
            get
            {
                return this.controlScaleMode;
            }
            set
            {
                this.controlScaleMode = value;
            }
        }
        /// <summary>
        /// Only stores the handle; this class neither creates nor releases it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Bindable(false)]
        public IntPtr FontHandle
        {
            get
            {
                return this.fontHandle;
            }
            set
            {
                this.fontHandle = value;
            }
        }
        #endregion
        #region CopyBFCloneForFonting
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Bindable(false)]
        public Font BFFontGetOVERRIDE
        {
            get
            {
                return this.Font;
            }
        }
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Bindable(false)]
        public Font BFFontSetOVERRIDE
        {
            set
            {
                this.Font = value;
            }
        }
        [DefaultValue(false)]
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Bindable(false)]
        public bool BFAutoSizeOVERRIDE
        {
            get
            {
                return this.AutoSize;
            }
        }
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Bindable(false)]
        public Padding BFChildMargin
        {
            get
            {
                return this.Margin;
            }
        }
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Bindable(false)]
        public Padding BFParentMarginOVERRIDE
        {
            get
            {
                return this.Margin;
            }
            set
            {
                this.Margin = value;
            }
        }
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Bindable(false)]
        public Padding BFChildPadding
        {
            get
            {
                return this.Padding;
            }
        }
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Bindable(false)]
        public Padding BFParentPaddingOVERRIDE
        {
            get
            {
                return this.Padding;
            }
            set
            {
                this.Padding = value;
            }
        }
        #endregion
        #region CopyBFCloneForCustomTheming
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Bindable(false)]
        public Color BFCurCustomBackColorGetOVERRIDE
        {
            get
            {
                return this.BackColor;
            }
        }
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Bindable(false)]
        public Color BFCurCustomForeColorGetOVERRIDE
        {
            get
            {
                return this.ForeColor;
            }
        }
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Bindable(false)]
        public Color BFCustomBackColorSetOVERRIDE
        {
            // Unlike BackColorOVERRIDE below, this setter also invalidates, so the new color is
            // painted by the Clear call in OnPaint right away.
            get
            {
                return this.BackColor;
            }
            set
            {
                this.BackColor = value;
                this.customBackColor = value;
                this.Invalidate();
            }
        }
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Bindable(false)]
        public Color BackColorOVERRIDE
        {
            get
            {
                return this.BackColor;
            }
            // Records the override but does not request a repaint; the change shows at the next
            // paint.
            set
            {
                this.BackColor = value;
                this.customBackColor = value;
            }
        }
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Bindable(false)]
        public bool BackColorIsOverridden
        {
            get
            {
                return this.customBackColor != Color.Transparent;
            }
        }
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Bindable(false)]
        public Color BFCustomForeColorSetOVERRIDE
        {
            get
            {
                return this.ForeColor;
            }
            // Same as the back color setter: it stores the override and requests a repaint.
            set
            {
                this.ForeColor = value;
                this.customForeColor = value;
                this.Invalidate();
            }
        }
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Bindable(false)]
        public Color ForeColorOVERRIDE
        {
            get
            {
                return this.ForeColor;
            }
            set
            {
                this.ForeColor = value;
                this.customForeColor = value;
            }
        }
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Bindable(false)]
        public bool ForeColorIsOverridden
        {
            get
            {
                return this.customForeColor != Color.Transparent;
            }
        }
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Bindable(false)]
        public Image BFCustomBackgroundImageOVERRIDE
        {
            get
            {
                return this.BackgroundImage;
            }
        }
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Bindable(false)]
        public ImageLayout BFCustomBackgroundImageLayoutOVERRIDE
        {
            get
            {
                return this.BackgroundImageLayout;
            }
        }
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Bindable(false)]
        public Image BFCustomBackgroundImageSetOVERRIDE
        {
            get
            {
                return this.BackgroundImage;
            }
            set
            {
                this.BackgroundImage = value;
            }
        }
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Bindable(false)]
        public ImageLayout BFCustomBackgroundImageLayoutSetOVERRIDE
        {
            get
            {
                return this.BackgroundImageLayout;
            }
            set
            {
                this.BackgroundImageLayout = value;
            }
        }
        #endregion
        #region ICopyBFCloneForZooming

        /// <summary>
        /// Explicit interface member that returns Control.PreferredSize for callers using the
        /// interface.
        /// </summary>
        Size Jjni.mjn3.PreferredSize
        {
            get
            {
                return this.PreferredSize;
            }
        }
        #endregion
    }
}
#region Notes
#region XChangeLog
#region v4.7.5.0
//START XCHANGELOGENTRY
//Custom themed fading image. Fades from one image to another. Not much documentation yet, early stages. Needed a control that fades from one image to another at specified duration.
//END XCHANGELOGENTRY
#endregion
#endregion
#endregion
