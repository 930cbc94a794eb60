/*
 * Holds an optional FIma image for a Windows Forms button or tool strip item and renders it as a
 * gIjh at a size derived from the owner. The owner and the mjn3 monitor are attached through PjET,
 * GjE2 or BjEU. Image changes made later through GjEv or SjEr update the owner's Image and trigger
 * a single repaint. While MUK.DUB.FUG.Value is true, those setters leave the image unchanged, and
 * the render methods return the DEBUG resource at 16 by 16 whenever an image is present.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BFClientTools.BFPublicEnums;
using ButtonImageConverters;
using G9H;
using Jjni;
using mIj5;
using tImq;
using xImb;
using zIfU;
using GarneNix.Booleans;

namespace ButtonImages
{
    [TypeConverter(typeof(ButtonImageConverter))]
    public class ButtonImage
    {
        private mjn3? monitor;
        private ButtonBase? button;
        private ToolStripItem? toolStripItem;
        /// <summary>
        /// GjEv and SjEr clear this while they assign ImageSvg, so InvalidateOwner skips the
        /// setter's repaint. They then restore it so that exactly one repaint happens at the end.
        /// </summary>
        private bool invalidateEnabled;
        private FIma? imageSvg;

        public ButtonImage()
        {
            invalidateEnabled = true;
        }

        public bool SjE4()
        {
            return ImageSvg != null;
        }

        /// <summary>
        /// Setting this also puts the DEBUG resource on any attached owner's Image and repaints the
        /// owner unless a batch update has paused invalidation. Unlike GjEv and SjEr, it does not
        /// check MUK.DUB.FUG.Value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public FIma? ImageSvg
        {
            get => imageSvg;
            set
            {
                imageSvg = value;
                if (button != null)
                    button.Image = BFResources.BFResources.DEBUG;
                if (toolStripItem != null)
                    toolStripItem.Image = BFResources.BFResources.DEBUG;
                InvalidateOwner();
            }
        }

        private string GetOwnerName()
        {
            if (button != null)
                return L9r.t9D(button.Name);
            if (toolStripItem != null)
                return L9r.t9D(toolStripItem.Name);
            return "";
        }

        public static ButtonImage FromImageSvg(FIma? imageSvg)
        {
            var buttonImage = new ButtonImage();
            buttonImage.GjEv(imageSvg);
            return buttonImage;
        }

        /// <summary>
        /// Built through SjEr, so while MUK.DUB.FUG.Value is true the returned instance holds no
        /// image.
        /// </summary>
        public static ButtonImage FromImages(gIjh a, gIjh b, gIjh c)
        {
            var buttonImage = new ButtonImage();
            buttonImage.SjEr(a, b, c);
            return buttonImage;
        }

        public void jjEX()
        {
        }

        public void PjET(mjn3 monitor)
        {
            this.monitor = monitor;
        }

        /// <summary>
        /// The monitor supplies BFMonitorScale to PjEQ's margin. The button is what ImageSvg
        /// updates and InvalidateOwner repaints.
        /// </summary>
        public void GjE2(mjn3 monitor, ButtonBase button)
        {
            this.monitor = monitor;
            this.button = button;
        }

        public void BjEU(mjn3 monitor, ToolStripItem toolStripItem)
        {
            this.monitor = monitor;
            this.toolStripItem = toolStripItem;
        }

        public void ujES(BFData source)
        {
            GjEv(source.AIBU());
        }

        public void xjEg()
        {
            SjEr(new gIjh(BFResources.BFResources.Blank16, false), new gIjh(BFResources.BFResources.Blank24, false), new gIjh(BFResources.BFResources.Blank32, false));
        }

        /// <summary>
        /// A null source clears the image, going through GjEv's checks.
        /// </summary>
        public void qjEF(ButtonImage? source)
        {
            GjEv(source?.ImageSvg);
        }

        /// <summary>
        /// The finally block re-enables invalidation and repaints even if the assignment throws, so
        /// invalidateEnabled cannot stay false.
        /// </summary>
        public void GjEv(FIma? imageSvg)
        {
            if (MUK.DUB.FUG.Value)
                return;

            try
            {
                invalidateEnabled = false;
                ImageSvg = imageSvg;
            }
            finally
            {
                invalidateEnabled = true;
                InvalidateOwner();
            }
        }

        public void SjEr(gIjh a, gIjh b, gIjh c)
        {
            if (MUK.DUB.FUG.Value)
                return;

            try
            {
                invalidateEnabled = false;
                // Only the first image decides. If its wIjp() is false, all three images go into a
                // new bImP; otherwise the image is cleared.
                if (!a.wIjp())
                    ImageSvg = new bImP(InH5.AnHh.KnQX(-683474306 ^ -1720052176 ^ BnLs.inLf.pn4Q.TnWW), InH5.AnHh.KnQX(-1844291292 ^ -1621177562 ^ BnLs.inLf.pn4Q.Nn4J), a, b, c);
                else
                    ImageSvg = null;
            }
            finally
            {
                invalidateEnabled = true;
                InvalidateOwner();
            }
        }

        private void InvalidateOwner()
        {
            if (!invalidateEnabled)
                return;

            button?.Invalidate();
            toolStripItem?.Invalidate();
        }

        public gIjh PjEQ(Control control, out Size size, BFSvgColourModeEnum colourMode = BFSvgColourModeEnum.NULL)
        {
            if (MUK.DUB.FUG.Value)
            {
                if (!SjE4())
                {
                    size = Size.Empty;
                    return new gIjh();
                }

                size = new Size(16, 16);
                return new gIjh(BFResources.BFResources.DEBUG, false);
            }

            if (!SjE4())
            {
                size = Size.Empty;
                return new gIjh();
            }

            if (MUK.DUB.FUG.Value)
            {
                size = new Size(16, 16);
                return new gIjh(BFResources.BFResources.DEBUG, false);
            }

            // The margin comes from IUE with the monitor's scale, which is null when no monitor is
            // attached, and is removed from both top and bottom. For example, a 32-pixel-high
            // client area with a margin of 4 asks EjEL for height 24.
            var margin = BFData.YIBH().IUE(monitor?.BFMonitorScale, 4, true);
            return EjEL(control.ClientRectangle.Height - margin * 2, out size, colourMode);
        }

        public gIjh EjEL(int height, out Size size, BFSvgColourModeEnum colourMode = BFSvgColourModeEnum.NULL)
        {
            if (MUK.DUB.FUG.Value)
            {
                if (!SjE4())
                {
                    size = Size.Empty;
                    return new gIjh();
                }

                size = new Size(16, 16);
                return new gIjh(BFResources.BFResources.DEBUG, false);
            }

            // A missing image or a non-positive height, such as a client area shorter than twice
            // the margin, returns an empty gIjh and Size.Empty.
            if (!SjE4() || height <= 0)
            {
                size = Size.Empty;
                return new gIjh();
            }

            // Under the Debug theme, the DEBUG resource is returned at the requested square size
            // rather than at 16 by 16.
            if (kW4.DWL.ThemeMode(BFColourControlsThemeEnum.AutomaticDetection) == BFColourControlsThemeEnum.Debug)
            {
                size = new Size(height, height);
                return new gIjh(BFResources.BFResources.DEBUG, false);
            }

            if (MUK.DUB.FUG.Value)
            {
                size = new Size(16, 16);
                return new gIjh(BFResources.BFResources.DEBUG, false);
            }

            if (ImageSvg == null)
            {
                size = Size.Empty;
                return new gIjh();
            }

            // Renders into a square of the given height, and the size actually produced comes back
            // through size.
            return ImageSvg.aImG(new Size(height, height), colourMode, out size, false, BFImageColourModeEnum.Normal, null, FIma.FEer.BottomRight, BFSvgColourModeEnum.NULL);
        }

        public override string ToString()
        {
            // Combines the owner's name, or an empty string when there is no owner, with whether
            // an image is present.
            return InH5.AnHh.KnQX(-400762574 ^ -1167234375 ^ 1576413346 ^ BnLs.inLf.pn4Q.Fn4V) + GetOwnerName() + InH5.AnHh.KnQX(-1857822558 ^ -915950981 ^ BnLs.inLf.pn4Q.Xn4b) + BoolExtensions.eKQ(SjE4());
        }
    }
}
