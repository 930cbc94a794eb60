using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElvoRio
{
    public partial class BFPictureBox
    {
        private decimal imageScale = 1m;

        /// <summary>
        /// How large the image is drawn against the place the size mode gives it: 1 draws it as
        /// the picture box does; 1.5 draws it half as large again about the same centre, clipped
        /// by the box. A change repaints.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public decimal BFImageScale
        {
            get => imageScale;
            set
            {
                if (imageScale == value)
                    return;
                imageScale = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            Image image = Image;
            if (image == null || imageScale == 1m)
            {
                base.OnPaint(pe);
                return;
            }
            try
            {
                // An animated image moves on to its current frame, as the picture box's own
                // painting does.
                if (ImageAnimator.CanAnimate(image))
                    ImageAnimator.UpdateFrames(image);
                Rectangle place = ImagePlace(image.Size);
                float width = (float)(place.Width * imageScale);
                float height = (float)(place.Height * imageScale);
                float x = place.X + (place.Width - width) / 2f;
                float y = place.Y + (place.Height - height) / 2f;
                pe.Graphics.DrawImage(image, x, y, width, height);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>Where the size mode puts an image of this size in the client area.</summary>
        private Rectangle ImagePlace(Size imageSize)
        {
            Rectangle client = ClientRectangle;
            switch (SizeMode)
            {
                case PictureBoxSizeMode.StretchImage:
                    return client;
                case PictureBoxSizeMode.CenterImage:
                    return new Rectangle(client.X + (client.Width - imageSize.Width) / 2, client.Y + (client.Height - imageSize.Height) / 2, imageSize.Width, imageSize.Height);
                case PictureBoxSizeMode.Zoom:
                    if (imageSize.Width <= 0 || imageSize.Height <= 0)
                        return client;
                    // The image keeps its aspect and fits the shorter side; a 200x100 image in a
                    // 100x100 box gets 100x50 at y 25.
                    float ratio = Math.Min((float)client.Width / imageSize.Width, (float)client.Height / imageSize.Height);
                    int width = (int)(imageSize.Width * ratio);
                    int height = (int)(imageSize.Height * ratio);
                    return new Rectangle(client.X + (client.Width - width) / 2, client.Y + (client.Height - height) / 2, width, height);
                default:
                    return new Rectangle(client.Location, imageSize);
            }
        }
    }
}
