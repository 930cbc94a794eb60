/*
 * Draws and drives a custom scrollbar for either orientation. It holds a decimal value between a
 * minimum and a maximum, and invalidates the owner control whenever that value changes. Every
 * mouse press goes through OnMouseDown. A press there either marks an arrow button pressed, starts
 * a thumb drag by recording where the thumb was grabbed, pages the value by one thumb length on a
 * track press, or, while dragging, steps the value one unit at a time until the thumb sits under
 * the mouse again. OnMouseMove with the left button held, and two timers started on each press,
 * replay OnMouseDown at the current cursor position until the press ends. GetThumbBounds turns the
 * size, maximum and value into thumb geometry shared by hit testing and painting.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;

namespace ej8I
{
    /// <summary>
    /// A scrollbar that can be used either horizontally or vertically.
    /// </summary>
    public class Aj8l : Control, oIni.VIn3, Jjni.mjn3, Ujnm.tjny, VjnZ.YjnM, Ljn1.Yjnk
    {
        /// <summary>
        /// Raised when the user scrolls with the mouse or the wheel.
        /// </summary>
        private Aj8l.WnU1? scrolled;

        /// <summary>
        /// Raised when a new value had to be limited to the maximum.
        /// </summary>
        private UTv.xTF.KEiY? valueChanged;

        /// <summary>
        /// The control that is scrolled by this scrollbar.
        /// </summary>
        private readonly Control owner;

        /// <summary>
        /// True for a vertical scrollbar, false for a horizontal one.
        /// </summary>
        internal bool KjxL;

        /// <summary>
        /// The four pressed flags are set one at a time by OnMouseDown and all cleared by
        /// OnMouseUp. OnPaint uses them for the arrow colours, and the repeat timer keeps replaying
        /// presses only while at least one of them is set.
        /// </summary>
        private bool upPressed;

        private bool downPressed;

        private bool leftPressed;

        private bool rightPressed;

        /// <summary>
        /// The hover flags are set one at a time by OnMouseMove. They are all cleared when the
        /// pointer leaves the bar or moves onto the track or thumb, and they feed the arrow colours
        /// in OnPaint.
        /// </summary>
        private bool upHovered;

        private bool downHovered;

        private bool leftHovered;

        private bool rightHovered;

        /// <summary>
        /// Set when a press lands on the track outside the thumb, and cleared by OnMouseUp. The
        /// page timer keeps replaying presses only while this is true.
        /// </summary>
        private bool trackPressed;

        /// <summary>
        /// Created in the constructor with TimerTickCallback and started on every press. Its own
        /// callback stops it once no arrow is held or the cursor is outside the bar.
        /// </summary>
        private TIpU.wIp2? repeatTimer;

        /// <summary>
        /// Created in the constructor with TimerPageDownCallback and started on every press. Its
        /// callback stops it once trackPressed is false.
        /// </summary>
        private TIpU.wIp2? pageTimer;

        /// <summary>
        /// Starts at -1, and any negative value means no drag is running. OnMouseDown uses that
        /// test both to allow arrow presses and to choose between starting a drag and continuing
        /// one.
        /// </summary>
        private int dragOffset;

        /// <summary>
        /// Backing store for Value. Only the Value setter clamps it; changing the range later
        /// leaves it as it is.
        /// </summary>
        private decimal currentValue;

        private decimal minimum;

        /// <summary>
        /// Starts at 100 in the constructor. GetThumbBounds divides by it, so with a maximum of
        /// zero that decimal division throws, and the exception goes to the catch block of
        /// OnMouseDown or OnPaint.
        /// </summary>
        private decimal maximum;

        /// <summary>
        /// Read by the four size methods on each call, so a new scale takes effect at the next hit
        /// test or paint.
        /// </summary>
        private hIgO.fIgK monitorScale;

        private TIeT.AIeX timerChangeEvents;

        private bool useMonospacedFont;

        private bool dontUseNiceFont;

        private ElvoRio.BFPublicEnums.ControlScaleModeEnum controlScaleMode;

        private nint fontHandle;

        // Back colour set through the overriding properties
        protected Color TjxM;

        // Fore colour set through the overriding properties
        protected Color RjxZ;

        internal static Aj8l? Wcvu;

        /// <summary>
        /// Takes no arguments, so a handler has to read Value itself to see the new position.
        /// </summary>
        public delegate void WnU1();

        /// <summary>
        /// Adds a handler that is called when the user scrolls.
        /// </summary>
        public void Djx2(WnU1 handler)
        {
            // Lock-free add: take a snapshot, build a combined delegate from it, and publish the
            // result only if the field still holds the snapshot. Otherwise retry with the value
            // another thread stored.
            WnU1? current = this.scrolled;
            WnU1? previous;

            do
            {
                previous = current;
                WnU1? combined = (WnU1?)Delegate.Combine(previous, handler);
                // CompareExchange returns what the field held before the call, so getting the
                // snapshot back means the swap took place.
                current = Interlocked.CompareExchange(ref this.scrolled, combined, previous);
            }
            while (!ReferenceEquals(current, previous));
        }

        /// <summary>
        /// Removes a handler that is called when the user scrolls.
        /// </summary>
        public void JjxU(WnU1 handler)
        {
            // Same compare-and-swap loop as Djx2. Delegate.Remove returns null once the last
            // handler is gone, and removing a handler that was never added leaves the list
            // unchanged.
            WnU1? current = this.scrolled;
            WnU1? previous;

            do
            {
                previous = current;
                WnU1? remaining = (WnU1?)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref this.scrolled, remaining, previous);
            }
            while (!ReferenceEquals(current, previous));
        }

        /// <summary>
        /// Adds a handler that is called when the value is limited to the maximum.
        /// </summary>
        public void Ujxg(UTv.xTF.KEiY handler)
        {
            // Same compare-and-swap loop as Djx2, applied to the valueChanged delegate.
            UTv.xTF.KEiY? current = this.valueChanged;
            UTv.xTF.KEiY? previous;

            do
            {
                previous = current;
                UTv.xTF.KEiY? combined = (UTv.xTF.KEiY?)Delegate.Combine(previous, handler);
                current = Interlocked.CompareExchange(ref this.valueChanged, combined, previous);
            }
            while (!ReferenceEquals(current, previous));
        }

        /// <summary>
        /// Removes a handler that is called when the value is limited to the maximum.
        /// </summary>
        public void pjxF(UTv.xTF.KEiY handler)
        {
            // Same compare-and-swap loop as JjxU, applied to the valueChanged delegate.
            UTv.xTF.KEiY? current = this.valueChanged;
            UTv.xTF.KEiY? previous;

            do
            {
                previous = current;
                UTv.xTF.KEiY? remaining = (UTv.xTF.KEiY?)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref this.valueChanged, remaining, previous);
            }
            while (!ReferenceEquals(current, previous));
        }

        /// <summary>
        /// Offset of the mouse within the thumb while dragging, or negative when not dragging.
        /// </summary>
        private int GetDragOffset()
        {

            return this.dragOffset;
        }

        /// <summary>
        /// Given position minus thumb start when a drag begins and after each drag step, and -1 on
        /// release.
        /// </summary>
        private void SetDragOffset(int value)
        {

            this.dragOffset = value;
        }

        /// <summary>
        /// How far the wheel scrolls for each click:
        /// 16 pixels
        /// (This is different to the thickness of the bar)
        /// </summary>
        public int mj86()
        {

            // The result comes from IUE given BFMonitorScale and the base of 16. OnMouseWheel
            // moves Value by it once per wheel notch.
            return zIfU.BFData.YIBH().IUE(this.BFMonitorScale, 16, true);
        }

        /// <summary>
        /// The &quot;thickness&quot; of the scrollbar as a whole, also the size of the arrow buttons.
        /// </summary>
        public int Oj8X()
        {

            // Used both as the arrow button length and as the track margin. GetThumbBounds
            // subtracts it twice from the bar length and adds it once to the thumb start and end.
            return zIfU.BFData.YIBH().IUE(this.BFMonitorScale, 20, true);
        }

        /// <summary>
        /// The smallest length of the thumb.
        /// </summary>
        public int Sj82()
        {

            // GetThumbBounds raises a shorter computed thumb to this length, then cuts it back to
            // the track length when the track itself is shorter.
            return zIfU.BFData.YIBH().IUE(this.BFMonitorScale, 24, true);
        }

        /// <summary>
        /// The width of the borders.
        /// </summary>
        public int Tj8S()
        {

            // Passed as the border width to every DrawBorderInside call in OnPaint.
            return zIfU.BFData.YIBH().IUE(this.BFMonitorScale, 1, true);
        }

        /// <summary>
        /// Used internally
        /// </summary>
        internal Aj8l(Control owner, bool vertical)
        {
            // Starts true and is overwritten with the vertical argument once the owner check has
            // passed.
            this.KjxL = true;
            this.dragOffset = -1;
            // The default range is 0 to 100, because the minimum keeps its default of zero.
            this.maximum = new(100);
            this.fontHandle = IntPtr.Zero;
            this.TjxM = Color.Transparent;
            // Transparent marks both colours as not overridden. BackColorIsOverridden and
            // ForeColorIsOverridden compare against it.
            this.RjxZ = Color.Transparent;

            // Runs before the owner check, so the base layout is reset even when a null owner then
            // makes the constructor throw.
            this.ResetLayoutProperties();

            // A null owner throws a plain Exception, so the constructor does not complete and no
            // timers are created.
            this.owner = owner ?? throw new Exception("ArgumentNullException in public UnifyBackgroundPropertiesControlsThatHaveBackgroundProperties( Control: Default_BackgroundColour, OltyoColours, or ScrollToBottom for Default_BackgroundColour, or modulesSupportingDarkEmOrLightEm for OltyoColours, or AllowBackGroundRenderingFormBypassPerTheme for ScrollToBottom.  for Default_BackgroundColour, or you can set the value to anything you like if you don't need to optimise it any further... - there are a lot of operations required to know whether something really is the registry era default color or not. If you come back here and need a value you'll have to search the updates most likely. e.g. Ctrl + Shift + F \"...ERSIONCHECKCOMPLETED\", and the file is actually only edited every major UI shift (onetime checks), and all updates flow through that version checking register... e.g. if it's not there, then the constructor updates it... and some updates are heavy moving it - it's just best overall to override individiual s and don't rely on the checker. It just changes\" that uses BackgroundProperties {parent}) has run longer than allowed by the Windows Client state RIPE Protocol. Consider using Notify/Invoke and spinning to other procedure, or async");

            this.KjxL = vertical;

            // Make it look like a scrollbar
            base.SetStyle(
                ControlStyles.UserPaint |
                ControlStyles.Opaque |
                ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer,
                true);

            // Kept out of the tab order. If focus arrives anyway, OnGotFocus passes it to the
            // parent.
            base.TabStop = false;

            // Repeat timer for held arrows. It takes the same first argument as the page timer,
            // the string "ms", 25 passed through OSi, false, and the PauseDuringCallbacks mode.
            this.repeatTimer = new TIpU.wIp2(
                zIfU.BFData.xIsT(),
                "ms",
                false,
                FS5.cSh.OSi(25m),
                ElvoRio.BFPublicEnums.BFTimerModeEnum.PauseDuringCallbacks,
                TimerTickCallback
                );

            // Page timer for a held track. It is built like the repeat timer but with the string
            // "s", 250 passed through OSi, and TimerPageDownCallback.
            this.pageTimer = new TIpU.wIp2(
                zIfU.BFData.xIsT(),
                "s",
                false,
                FS5.cSh.OSi(250m),
                ElvoRio.BFPublicEnums.BFTimerModeEnum.PauseDuringCallbacks,
                TimerPageDownCallback
                );
        }

        protected override void OnClientSizeChanged(EventArgs e)
        {

            base.OnClientSizeChanged(e);
        }

        /// <summary>
        /// Disposes of the two timers we have
        /// </summary>
        protected override void Dispose(bool disposing)
        {

            // Each timer is passed by reference to STD.DTu.Dispose, whether disposing is true or
            // false, before the base control releases its own resources.
            STD.DTu.Dispose(ref this.repeatTimer);
            STD.DTu.Dispose(ref this.pageTimer);

            base.Dispose(disposing);
        }

        /// <summary>
        /// Passes the focus on to the parent, so the keyboard shortcuts work
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {

            base.OnGotFocus(e);

            // With no parent there is nowhere to pass focus, so the bar keeps it.
            if ((this.Parent is { }) == false)
            {

                return;

            }

            this.Parent.Focus();
        }

        /// <summary>
        /// The current position, kept between <see cref="Pj8Q"/> and <see cref="dj8W"/>.
        /// Returns 0 while the scrollbar is hidden.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public decimal Value
        {
            get
            {
                // A hidden bar reports 0, but currentValue keeps its last value, so showing the
                // bar again brings back the old position.
                if (base.Visible == false)
                {

                    return 0;

                }

                return this.currentValue;
            }
            set
            {
                // The test uses the requested value before clamping. Setting 130 again and again
                // while already at a maximum of 100 gets past this check, raises valueChanged and
                // invalidates the owner each time.
                if (this.currentValue == value)
                {

                    return;

                }

                // valueChanged fires before the field is updated. For example, with a maximum of
                // 100, setting 130 raises the event while currentValue still holds the old value,
                // and then stores 100.
                if (value > this.dj8W)
                {

                    value = this.dj8W;

                    this.valueChanged?.Invoke();
                }

                // The lower clamp raises no event: setting -5 with a minimum of 0 just stores 0.
                if (value < this.Pj8Q)
                {

                    value = this.Pj8Q;

                }

                this.currentValue = value;

                // Only the owner is invalidated here. The handlers in this class call Refresh
                // themselves to redraw the bar.
                this.owner?.Invalidate();
            }
        }

        /// <summary>
        /// The smallest value
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public decimal Pj8Q
        {
            get { return this.minimum; }
            // Stored without any check against the maximum or the current value.
            set { this.minimum = value; }
        }

        /// <summary>
        /// The largest value
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public decimal dj8W
        {
            get { return this.maximum; }
            // Stored without any check. A new maximum does not re-clamp Value, but it changes the
            // thumb length and the thumb offset the next time GetThumbBounds runs.
            set { this.maximum = value; }
        }

        /// <summary>
        /// Returns 0 while the scrollbar is hidden
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new int Width
        {
            get
            {

                // This property hides the base one with new, so the hidden-returns-zero rule
                // applies only through an Aj8l reference. Code holding the bar as a plain Control
                // reads base.Width.
                if (base.Visible == false)
                {

                    return 0;

                }

                return base.Width;
            }
            set
            {
                // Equal widths return early, which skips the synchronous Refresh.
                if (base.Width == value)
                {

                    return;

                }

                base.Width = value;

                // Refresh repaints right away, without waiting for a later paint message.
                this.Refresh();
            }

        }

        /// <summary>
        /// Returns 0 while the scrollbar is hidden
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new int Height
        {
            get
            {
                // Same hidden-returns-zero rule as Width. GetThumbBounds and the button rectangles
                // read this value, so their geometry collapses while the bar is hidden.
                if (base.Visible == false)
                {

                    return 0;

                }

                return base.Height;
            }
            set
            {
                if (base.Height == value)
                {

                    return;

                }

                // Like the Width setter, it repaints at once only when the height actually
                // changes.
                base.Height = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Returns an empty size while the scrollbar is hidden
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Size Size
        {
            get
            {
                // Size.Empty while hidden, matching Width and Height.
                if (base.Visible == false)
                {
                    return Size.Empty;
                }
                return base.Size;
            }
            set
            {
                if (base.Size == value)
                {

                    return;

                }

                // Reached only when the size differs, followed by a synchronous repaint.
                base.Size = value;

                this.Refresh();
            }
        }

        /// <summary>
        /// Drags the thumb while the left button is held and marks the button under the mouse as hovered
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {

            try
            {
                base.OnMouseMove(e);

                // For dragging
                if (e.Button == MouseButtons.Left)
                {

                    // While the left button is held, each move is fed back into OnMouseDown. This
                    // is how a drag follows the mouse and how a held track is checked again at the
                    // new position.
                    this.OnMouseDown(e);

                }

                // Only the two arrows of the current orientation are tested. A hit sets its flag,
                // refreshes only when that flag changes, and returns before any flags are cleared.
                if (this.KjxL == true)
                {

                    if (this.GetUpButtonBounds().Contains(e.Location) == true)
                    {

                        if (this.upHovered == false)
                        {

                            this.upHovered = true;

                            this.Refresh();
                        }

                        return;
                    }

                    if (this.GetDownButtonBounds().Contains(e.Location) == true)
                    {

                        if (this.downHovered == false)
                        {

                            this.downHovered = true;

                            this.Refresh();
                        }

                        return;
                    }
                }
                else
                {

                    if (this.GetLeftButtonBounds().Contains(e.Location) == true)
                    {

                        if (this.leftHovered == false)
                        {

                            this.leftHovered = true;

                            this.Refresh();
                        }

                        return;
                    }

                    if (this.GetRightButtonBounds().Contains(e.Location) == true)
                    {

                        if (this.rightHovered == false)
                        {

                            this.rightHovered = true;

                            this.Refresh();
                        }

                        return;
                    }
                }

                // Reached when the pointer is over the track or the thumb. All four flags are
                // cleared and the bar refreshes on every such move, even when nothing was hovered.
                this.upHovered = false;
                this.downHovered = false;
                this.leftHovered = false;
                this.rightHovered = false;

                this.Refresh();
            }
            catch (Exception ex)
            {

                // Exceptions are passed to VITc with the mode and level shown, instead of
                // propagating out of the handler. The other handlers below follow the same
                // pattern.
                dITI.wITl.VITc(string.Empty, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, "Microsoft SQL 7.0?", "v5.0", 231);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {

            try
            {

                base.OnMouseLeave(e);
                // Clearing all four at once covers whichever arrow was hovered when the pointer
                // left.
                upHovered = downHovered = leftHovered = rightHovered = false;

                this.Refresh();
            }
            catch (Exception ex)
            {

                dITI.wITl.VITc(string.Empty, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, "ISLAnd8", "v4.5.9", 250);
            }
        }

        /// <summary>
        /// Presses an arrow button, starts dragging the thumb, pages along the track, or moves the
        /// thumb one unit at a time until it sits under the mouse again.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // a and b hold the thumb start and end. g is the mouse offset inside the thumb at
            // entry, and o is that offset recomputed after each drag step.
            int a = default, b = default, g = default, o = default;

            try
            {
                base.OnMouseDown(e);

                // Start(true) is called on both timers for every press, including presses replayed
                // from OnMouseMove and from the timer callbacks. Each callback stops its own timer
                // once nothing it repeats is held.
                this.repeatTimer?.Start(true);

                this.pageTimer?.Start(true);

                if (this.KjxL == true)
                {

                    // An arrow hit counts only when no drag is running, so dragging the thumb over
                    // an arrow keeps dragging. An arrow hit returns before scrolled is raised and
                    // does not change Value.
                    if (this.GetUpButtonBounds().Contains(e.Location) == true && this.GetDragOffset() < 0)
                    {

                        this.upPressed = true;

                        this.Refresh();

                        return;
                    }

                    if (this.GetDownButtonBounds().Contains(e.Location) == true && this.GetDragOffset() < 0)
                    {

                        this.downPressed = true;

                        this.Refresh();

                        return;
                    }
                }
                else
                {

                    if (this.GetLeftButtonBounds().Contains(e.Location) == true && this.GetDragOffset() < 0)
                    {

                        this.leftPressed = true;

                        this.Refresh();

                        return;
                    }

                    if (this.GetRightButtonBounds().Contains(e.Location) == true && this.GetDragOffset() < 0)
                    {

                        this.rightPressed = true;

                        this.Refresh();

                        return;
                    }
                }

                // The thumb start and end are used here, and the thumb length is the step of a track
                // press. The track length output is ignored.
                this.GetThumbBounds(out a, out b, out int c, out int d);

                // Only the coordinate along the bar matters: Y for a vertical bar and X for a
                // horizontal one.
                int position = this.KjxL == true ? e.Y : e.X;

                if (this.GetDragOffset() < 0)
                {

                    // Start dragging only when the thumb itself was hit
                    if (position >= a && position <= b)
                    {

                        // Records where inside the thumb the mouse grabbed it. For a thumb from 40
                        // to 64 and a press at 50, the offset is 10.
                        this.SetDragOffset(position - a);
                    }
                    else
                    {

                        // A press on the track moves the value one thumb length towards the press
                        // and holds the track, so the page timer repeats it until the release.
                        this.trackPressed = true;

                        // The step is the thumb length d, not a fraction of the value range. With
                        // a 24-long thumb, a press after the thumb adds 24 and a press before it
                        // subtracts 24, and the Value setter clamps the result.
                        Value += position > b ? d : -d;
                    }
                }
                else
                {

                    // g is where the mouse now sits inside the thumb. It equals the stored offset
                    // when the thumb is already under the mouse.
                    g = position - a;

                    if (g != this.GetDragOffset())
                    {

                        o = g;

                        // Moves Value by one unit per pass in the direction fixed by the first g,
                        // rereading the thumb each time. For example, with offset 10 and g 13, it
                        // adds 1 per pass until position minus thumb start is exactly 10 or a
                        // limit is reached.
                        while (o != this.GetDragOffset())
                        {

                            if (g - this.GetDragOffset() > 0)
                            {

                                Value += decimal.One;
                            }
                            else
                            {

                                Value -= decimal.One;
                            }

                            // Leaves the loop at either end of the range. This includes a first
                            // step that already lands on the minimum or the maximum.
                            if (this.Value <= this.Pj8Q || this.Value >= this.dj8W)
                            {

                                break;
                            }

                            this.GetThumbBounds(out a, out b, out c, out d);

                            o = position - a;
                        }

                        this.GetThumbBounds(out a, out b, out c, out d);

                        // The offset is re-based on where the thumb actually ended. The next move
                        // then measures from there, even when a limit cut the walk short.
                        this.SetDragOffset(position - a);
                    }
                }

                // Raised on every press that is not on an arrow, including a press that only starts
                // a drag and changes nothing, and each time the drag repeats the press logic.
                this.scrolled?.Invoke();

                this.Refresh();
            }
            catch (Exception ex)
            {

                dITI.wITl.VITc(string.Empty, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, "WielderEssayYawn", "142", 358);
            }
        }

        /// <summary>
        /// Releases the pressed arrow, the held track and the thumb drag.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {

            try
            {
                base.OnMouseUp(e);

                // Releasing any button ends every pressed state and the drag. The timers see the
                // cleared flags on their next tick and stop themselves.
                this.upPressed = this.downPressed = this.leftPressed = this.rightPressed = this.trackPressed = false;

                this.SetDragOffset(-1);

                this.Refresh();
            }
            catch (Exception ex)
            {

                dITI.wITl.VITc(string.Empty, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Scrolls by <see cref="mj86"/> for each click of the wheel.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {

            try
            {
                base.OnMouseWheel(e);

                // Integer division by 120, the standard wheel unit, so a delta below 120 scrolls
                // nothing. One notch towards the user gives -1, which adds mj86() to Value.
                int a = e.Delta / 120;

                Value -= a * this.mj86();

                // Raised even when the clamp leaves Value unchanged at a limit.
                scrolled?.Invoke();

                this.Refresh();
            }
            catch (Exception ex)
            {

                dITI.wITl.VITc(string.Empty, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, "iniAg Android", "4.5.2.9", 456);
            }
        }

        /// <summary>
        /// Works out where the thumb lies along the track.
        /// </summary>
        /// <param name="start">Where the thumb starts</param>
        /// <param name="end">Where the thumb ends</param>
        /// <param name="trackLength">The length between the two arrow buttons</param>
        /// <param name="thumbLength">The length of the thumb</param>
        private void GetThumbBounds(out int start, out int end, out int trackLength, out int thumbLength)
        {
            // Worked example with Oj8X() of 20, a height of 240, a maximum of 100 and a value of
            // 50: the track is 200, the thumb 100, the offset round(100 × 0.5) = 50, and the thumb
            // runs from 70 to 170.
            int offset;

            if (this.KjxL == true)
            {

                trackLength = this.Height - Oj8X() * 2;
            }
            else
            {

                trackLength = this.Width - Oj8X() * 2;
            }

            // The thumb shrinks as the maximum grows, and the cast drops any fraction of the
            // maximum. With a track of 200, a maximum of 190 gives 10, which the next check raises
            // to Sj82().
            thumbLength = trackLength - (int)this.dj8W;

            if (thumbLength < Sj82())
            {

                thumbLength = Sj82();
            }

            // Cuts a minimum-length thumb back when the track is shorter than Sj82().
            if (thumbLength > trackLength)
            {

                thumbLength = trackLength;
            }

            // The ratio is Value over the maximum alone, so the minimum plays no part in it.
            // Math.Round on a decimal rounds halves to even here.
            offset = (int)System.Math.Round((decimal)(trackLength - thumbLength) * (this.Value / this.dj8W), 0);

            // Negative results, for example from a negative Value, are raised to 0.
            if (offset < 0)
            {

                offset = 0;
            }

            start = Oj8X() + offset;

            end = Oj8X() + offset + thumbLength;
        }

        /// <summary>
        /// Repeats the click while an arrow button is held and the mouse is over the scrollbar
        /// </summary>
        private void TimerTickCallback()
        {

            ElvoRio.BFPoint e = default;

            try
            {

                // With no arrow held, the timer stops itself. OnMouseUp clearing the flags is what
                // ends the repeat.
                if (this.downPressed == false && this.upPressed == false && this.leftPressed == false && this.rightPressed == false)
                {

                    this.repeatTimer?.Stop();

                    return;
                }

                e = WFT.nFX.vFH(true);

                // The bar's Bounds are in the parent's client space, so they are mapped to the
                // screen through the parent before being compared with the cursor from vFH.
                // Without a parent, an empty rectangle is used.
                Rectangle bounds = this.Parent is { } ? this.Parent.RectangleToScreen(base.Bounds) : Rectangle.Empty;

                if (wiC.RiD.Contains(bounds, e) == false)
                {

                    this.repeatTimer?.Stop();

                    return;
                }

                // The cursor is read again and converted to client coordinates, so the replayed
                // press uses the same space as a real mouse event.
                e = ViU.ii2.xiS(base.PointToClient(WFT.nFX.vFH(true).ToSystemDrawingPoint()));

                // A synthetic left-button press with zero clicks and zero delta. For an arrow, it
                // only sets the pressed flag again and refreshes.
                this.OnMouseDown(new(MouseButtons.Left, 0, e.X, e.Y, 0));
            }
            catch (Exception ex)
            {

                dITI.wITl.VITc(string.Empty, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, "Gitee &amp; Blu(e-Sky)Osu", "21", 504);
            }
        }

        /// <summary>
        /// Repeats the click while the track is held
        /// </summary>
        private void TimerPageDownCallback()
        {

            ElvoRio.BFPoint e;

            try
            {

                // A held track is the only condition this timer repeats. Once OnMouseUp clears
                // trackPressed, the timer stops on its next tick.
                if (this.trackPressed == false)
                {

                    this.pageTimer?.Stop();

                    return;
                }

                e = WFT.nFX.vFH(true);

                Rectangle bounds = this.Parent is { } ? this.Parent.RectangleToScreen(base.Bounds) : Rectangle.Empty;

                if (wiC.RiD.Contains(bounds, e) == false && this.trackPressed == false)
                {

                    this.pageTimer?.Stop();

                    return;
                }

                e = ViU.ii2.xiS(base.PointToClient(WFT.nFX.vFH(true).ToSystemDrawingPoint()));

                // Each replay pages one thumb length towards the cursor. When the thumb arrives
                // under the cursor, the press hits the thumb and starts a drag, so later ticks
                // keep the thumb under the cursor until release.
                this.OnMouseDown(new(MouseButtons.Left, 0, e.X, e.Y, 0));
            }
            catch (Exception ex)
            {

                dITI.wITl.VITc(string.Empty, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, "Usage&gt;&gt;&gt;;", "83.11", 531);
            }
        }

        /// <summary>
        /// Repaints after a theme, language or DPI change
        /// </summary>
        public ElvoRio.BFPublicEnums.OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(hIgO.fIgK monitorScale)
        {

            try
            {

                // Both the success path and the failure path return NotFromBaseCall.
                this.Refresh();
                return ElvoRio.BFPublicEnums.OverrideReturnValue.NotFromBaseCall;
            }
            catch (Exception ex)
            {

                dITI.wITl.VITc(string.Empty, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, "uyi40Tytemoji;Meta;comments+", "butme89", 544);
                return ElvoRio.BFPublicEnums.OverrideReturnValue.NotFromBaseCall;
            }
        }

        protected override void WndProc(ref Message m)
        {

            // sTN sees every message first. When it returns true the message counts as handled,
            // and the base control never receives it.
            if (FT9.xTA.sTN(m, true, false, true) == true)
            {
                return;
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// The vertical arrow rectangles span the full width and are Oj8X() tall, one at the top
        /// and one at the bottom of the bar.
        /// </summary>
        private Rectangle GetUpButtonBounds()
        {
            return new Rectangle(0, 0, this.Width, Oj8X());
        }

        private Rectangle GetDownButtonBounds()
        {
            return new Rectangle(0, this.Height - Oj8X(), this.Width, Oj8X());
        }

        /// <summary>
        /// The horizontal counterparts span the full height and are Oj8X() wide, one at the left
        /// and one at the right.
        /// </summary>
        private Rectangle GetLeftButtonBounds()
        {
            return new Rectangle(0, 0, Oj8X(), this.Height);
        }

        private Rectangle GetRightButtonBounds()
        {
            return new Rectangle(this.Width - Oj8X(), 0, Oj8X(), this.Height);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {

            base.OnPaintBackground(e);
        }

        /// <summary>
        /// Paints the thumb and the two arrow buttons for the current orientation.
        /// </summary>
        protected override void OnPaint(PaintEventArgs eNOGRAPHICS)
        {

            Rectangle f;
            Rectangle i;

            try
            {

                // The drawing wrapper from nIIV is disposed by the using block when painting ends.
                // Every colour helper below is called with AutomaticDetection.
                using (Rendering.xIIa esss = Rendering.xIIa.nIIV(eNOGRAPHICS.Graphics, kW4.DWL.mWA(true, false, false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection)))
                {

                    // Uses the same geometry as hit testing, so the drawn thumb matches where
                    // presses land.
                    GetThumbBounds(out int a, out int b, out int g, out int o);

                    if (this.KjxL == true)
                    {

                        // The vertical thumb spans the bar's width from start to end. A zero or
                        // negative length skips drawing it.
                        f = new(0, a, this.Width, b - a);

                        if (f.Height > 0)
                        {

                            // The drag state goes into the BW0 slot that the arrows fill with
                            // their hover flag.
                            esss.DrawFilledRectangle(kW4.DWL.BW0(true, false, (this.GetDragOffset() >= 0), ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection), f, 0, true);

                            esss.DrawBorderInside(f, Tj8S(), kW4.DWL.tW9(true, false, false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection), null, 0, DashStyle.Solid, true, XIlm.RIly.IEmK.All);
                        }

                        // Arrows are painted after the thumb. Each one is drawn as a fill, then a
                        // triangle, then a border on its side facing the track.
                        esss.DrawFilledRectangle(kW4.DWL.BW0(true, this.upPressed, this.upHovered, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection), GetUpButtonBounds(), 0, true);

                        esss.DrawFilledTriangle(kW4.DWL.FWD(true, false, false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection), GetUpButtonBounds(), ArrowDirection.Up, true, true);

                        esss.DrawBorderInside(GetUpButtonBounds(), Tj8S(), kW4.DWL.tW9(true, this.upPressed, this.upHovered, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection), null, 0, DashStyle.Solid, true, XIlm.RIly.IEmK.Bottom);

                        esss.DrawFilledRectangle(kW4.DWL.BW0(true, this.downPressed, this.downHovered, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection), GetDownButtonBounds(), 0, true);

                        esss.DrawFilledTriangle(kW4.DWL.FWD(true, false, false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection), GetDownButtonBounds(), ArrowDirection.Down, true, true);

                        esss.DrawBorderInside(GetDownButtonBounds(), Tj8S(), kW4.DWL.tW9(true, this.downPressed, this.downHovered, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection), null, 0, DashStyle.Solid, true, XIlm.RIly.IEmK.Top);
                    }
                    else
                    {

                        // The horizontal thumb spans the bar's height from start to end.
                        i = new(a, 0, b - a, this.Height);

                        if (i.Height > 0)
                        {

                            esss.DrawFilledRectangle(kW4.DWL.BW0(true, false, true, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection), i, 0, true);

                            esss.DrawBorderInside(i, Tj8S(), kW4.DWL.tW9(true, false, false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection), null, 0, DashStyle.Solid, true, XIlm.RIly.IEmK.All);
                        }

                        // Same fill, triangle and border order as the vertical arrows, with the
                        // border on the Right side for the left arrow and on the Left side for the
                        // right arrow.
                        esss.DrawFilledRectangle(kW4.DWL.BW0(true, this.leftPressed, this.leftHovered, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection), GetLeftButtonBounds(), 0, true);

                        esss.DrawFilledTriangle(kW4.DWL.FWD(true, false, false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection), GetLeftButtonBounds(), ArrowDirection.Left, true, true);

                        esss.DrawBorderInside(GetLeftButtonBounds(), Tj8S(), kW4.DWL.tW9(true, this.leftPressed, this.leftHovered, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection), null, 0, DashStyle.Solid, true, XIlm.RIly.IEmK.Right);

                        esss.DrawFilledRectangle(kW4.DWL.BW0(true, this.rightPressed, this.rightHovered, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection), GetRightButtonBounds(), 0, true);

                        esss.DrawFilledTriangle(kW4.DWL.FWD(true, false, false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection), GetRightButtonBounds(), ArrowDirection.Right, true, true);

                        esss.DrawBorderInside(GetRightButtonBounds(), Tj8S(), kW4.DWL.tW9(true, this.rightPressed, this.rightHovered, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection), null, 0, DashStyle.Solid, true, XIlm.RIly.IEmK.Left);
                    }
                }
            }
            catch (Exception ex)
            {

                dITI.wITl.VITc(string.Empty, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, "Microsoft Itanium", "0.0000000913%", 68);
            }
        }

        /// <summary>
        /// The monitor scale used to size the buttons, the thumb and the borders.
        /// </summary>
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        [Browsable(false)]
        public hIgO.fIgK BFMonitorScale
        {
            get { return this.monitorScale; }
            // Assigned from outside the class. The four size methods read it on every call.
            set { this.monitorScale = value; }
        }

        [ReadOnly(true)]
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TIeT.AIeX BFTimerChangeEvents
        {
            get { return timerChangeEvents; }
            set { timerChangeEvents = value; }

        }

        [Bindable(false)]
        [Browsable(false)]
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool BFUseMonospacedFont
        {
            get { return this.useMonospacedFont; }
            set
            {
                this.useMonospacedFont = value;
            }
        }

        [ReadOnly(true)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool BFDontUseNiceFont
        {
            get
            {
                return dontUseNiceFont;
            }
            set
            {
                dontUseNiceFont = value;
            }
        }

        [ReadOnly(true)]
        [Bindable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ElvoRio.BFPublicEnums.ControlScaleModeEnum BFControlScaleMode
        {
            get { return this.controlScaleMode; }
            set { this.controlScaleMode = value; }
        }

        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public nint FontHandle
        {
            get { return fontHandle; }
            set { fontHandle = value; }
        }

        /// <summary>
        /// Turns off auto sizing and clears the margin and padding.
        /// </summary>
        private void ResetLayoutProperties()
        {
            // Called first in the constructor, so the bar starts without auto sizing and sits
            // flush, with no margin or padding.
            base.AutoSize = false;
            base.Margin = Padding.Empty;
            base.Padding = Padding.Empty;
        }

        [ReadOnly(true)]
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Font cj8h
        {
            // Passes base Font through. This and the properties that follow expose base Font,
            // AutoSize, Margin, Padding, colours and background image, some read-only and some
            // read-write.
            get { return base.Font; }
        }

        [ReadOnly(true)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Font oj83
        {
            set { base.Font = value; }
        }

        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DefaultValue(false)]
        [ReadOnly(true)]
        public bool kj8M
        {
            get { return base.AutoSize; }
        }

        [ReadOnly(true)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Padding dj8y
        {
            get { return base.Margin; }
        }

        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        public Padding Rj81
        {
            get { return base.Margin; }
            set { base.Margin = value; }
        }

        [ReadOnly(true)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Padding ej8p
        {
            get { return base.Padding; }
        }

        [Browsable(false)]
        [Bindable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ReadOnly(true)]
        public Padding Pj8q
        {
            get { return base.Padding; }
            set { base.Padding = value; }
        }

        [Browsable(false)]
        [Bindable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ReadOnly(true)]
        public System.Drawing.Color vj8t
        {
            get { return base.BackColor; }
        }

        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Bindable(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Drawing.Color Vj8x
        {
            get { return base.ForeColor; }
        }

        /// <summary>
        /// Sets the back colour, remembers it as overridden and repaints.
        /// </summary>
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public Color Mj8P
        {
            get { return base.BackColor; }
            set
            {
                base.BackColor = value;

                // TjxM records the colour so BackColorIsOverridden becomes true. Setting
                // Color.Transparent here makes it false again.
                TjxM = value;

                this.Invalidate();
            }
        }

        /// <summary>
        /// Sets the back colour and remembers it as overridden.
        /// </summary>
        [ReadOnly(true)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color BackColorOVERRIDE
        {
            get { return base.BackColor; }
            set
            {
                // Unlike Mj8P, this does not invalidate, so the new colour shows at the next
                // repaint.
                base.BackColor = value;

                TjxM = value;
            }
        }

        [Bindable(false)]
        [Browsable(false)]
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool BackColorIsOverridden
        {
            // True for any stored colour except Color.Transparent, the value the constructor
            // starts with.
            get { return TjxM != Color.Transparent; }
        }

        /// <summary>
        /// Sets the fore colour, remembers it as overridden and repaints.
        /// </summary>
        [Browsable(false)]
        [Bindable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color Ijxl
        {
            get { return base.ForeColor; }
            set
            {
                base.ForeColor = value;

                // RjxZ records the colour for ForeColorIsOverridden. Setting Color.Transparent
                // marks the fore colour as not overridden again.
                RjxZ = value;

                this.Invalidate();
            }
        }

        /// <summary>
        /// Sets the fore colour and remembers it as overridden.
        /// </summary>
        [Browsable(false)]
        [Bindable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color ForeColorOVERRIDE
        {
            get { return base.ForeColor; }
            set
            {
                // Same as Ijxl but without invalidating the bar.
                base.ForeColor = value;
                RjxZ = value;
            }
        }

        [ReadOnly(true)]
        [Bindable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ForeColorIsOverridden
        {
            get { return RjxZ != Color.Transparent; }
        }

        [Browsable(false)]
        [Bindable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image gjxj
        {
            get { return base.BackgroundImage; }
        }

        [Bindable(false)]
        [Browsable(false)]
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ImageLayout mjxn
        {
            get { return base.BackgroundImageLayout; }
        }

        [Bindable(false)]
        [Browsable(false)]
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image Tjx6
        {
            get { return base.BackgroundImage; }
            set { base.BackgroundImage = value; }
        }

        [Browsable(false)]
        [Bindable(false)]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ImageLayout NjxT
        {
            get { return base.BackgroundImageLayout; }
            set { base.BackgroundImageLayout = value; }
        }

        /// <summary>
        /// Explicit interface member that returns the base control's PreferredSize.
        /// </summary>
        Size Jjni.mjn3.PreferredSize
        {
            get { return base.PreferredSize; }
        }

        /// <summary>
        /// True when the static Wcvu slot is empty. ycvC returns that slot itself, which may be
        /// null.
        /// </summary>
        internal static bool FcvD() { return Wcvu == null; }

        internal static Aj8l? ycvC() { return Wcvu; }
    }
}
