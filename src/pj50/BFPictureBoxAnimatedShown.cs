/*
 * Shows an animated image inside a user control: a panel fills the control, and a zoomed picture
 * box fills the panel and starts with a loading image from the resources. The constructor clears
 * margin and padding before the child controls are built, then raises the picture box's image
 * scale and sets a white background and a black foreground. Most inherited appearance and layout
 * properties are hidden from the designer and made read-only through this type. Image is routed to
 * the inner picture box, and BFMargin, BFPadding and ImageLayout give writable access to the base
 * values.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace pj50
{
    /// <summary>
    /// Shows an animated GIF, like in a picture box.
    ///     
    /// SET A RESOURCES IMAGE object TO A IMAGE THAT ONLY CONTAINS A PATH TO AN ACTUAL FILE, like so:
    /// pictureBoxAnimatedShown.Image = BFResources.BFResources.BFPictureBoxAnimated_Loading_200x200;
    /// </summary>
    public class BFPictureBoxAnimatedShown : BFPictureBoxAnimatedShared
    {
        /// <summary>
        /// Disposed in Dispose only when it is not null; InitializeComponent does not assign it.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Panel1 is docked to fill this control and holds Picturebox1, which is docked to fill the
        /// panel, so the 126x126 design size of the picture box is overridden by docking.
        /// </summary>
        private BFPanel Panel1;
        private BFPictureBox Picturebox1;

        public BFPictureBoxAnimatedShown()
            : base()
        {
            ResetMarginAndPadding();
            InitializeComponent();
            // This must come after InitializeComponent, because Picturebox1 is still null until
            // that method creates it.
            this.Picturebox1.BFImageScale = 1.5m;
            this.BackColorOVERRIDE = Color.White;
            this.ForeColorOVERRIDE = Color.Black;
        }

        protected override void WndProc(ref Message m)
        {
            // When the call returns true, the message counts as handled and never reaches the base
            // window procedure.
            if (FT9.xTA.sTN(m, true, false, true))
                return;

            base.WndProc(ref m);
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on explicit disposal (disposing true), and base.Dispose
            // runs in either case.
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended on the panel and on this control, and the picture box is held in
        /// initialisation mode while properties are set. All of them are resumed at the end, with
        /// ResumeLayout(false) so no layout pass is forced.
        /// </summary>
        private void InitializeComponent()
        {
            this.Panel1 = new BFPanel();
            this.Picturebox1 = new BFPictureBox();
            this.Panel1.SuspendLayout();
            ((ISupportInitialize)this.Picturebox1).BeginInit();
            this.SuspendLayout();
            // 
            // Panel1
            // 
            this.Panel1.BFDontUseNiceFont = false;
            this.Panel1.BFMonitorScale = null;
            this.Panel1.BFTimerChangeEvents = null;
            this.Panel1.BFUseMonospacedFont = false;
            this.Panel1.Controls.Add(this.Picturebox1);
            this.Panel1.Dock = DockStyle.Fill;
            this.Panel1.Location = new Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new Size(128, 128);
            this.Panel1.TabIndex = 0;
            // 
            // Picturebox1
            // 
            this.Picturebox1.BackColorOVERRIDE = Color.White;
            this.Picturebox1.BFDontUseNiceFont = false;
            this.Picturebox1.BFMonitorScale = null;
            this.Picturebox1.BFTimerChangeEvents = null;
            this.Picturebox1.BFUseMonospacedFont = false;
            this.Picturebox1.Dock = DockStyle.Fill;
            this.Picturebox1.Image = (Image)BFResources.BFResources.BFPictureBoxAnimated_Loading_200x200;
            this.Picturebox1.Location = new Point(0, 0);
            this.Picturebox1.Name = "Picturebox1";
            this.Picturebox1.Size = new Size(126, 126);
            this.Picturebox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.Picturebox1.TabIndex = 0;
            this.Picturebox1.TabStop = false;
            // 
            // BFPictureBoxAnimatedShown
            // 
            this.BackColorOVERRIDE = Color.White;
            this.Controls.Add(this.Panel1);
            this.ForeColorOVERRIDE = Color.Black;
            this.Name = "BFPictureBoxAnimatedShown";
            this.Size = new Size(128, 128);
            this.Panel1.ResumeLayout(false);
            ((ISupportInitialize)this.Picturebox1).EndInit();
            this.ResumeLayout(false);
        }

        private void ResetMarginAndPadding()
        {
            // These are set through base because this type hides Margin and Padding behind
            // get-only properties.
            base.Margin = Padding.Empty;
            base.Padding = Padding.Empty;
        }

        /// <summary>
        /// Each hiding property here shadows the base member only when the control is used through
        /// this type, and a base-class reference still reaches the inherited member. The attributes
        /// keep it out of the property grid, IntelliSense, designer serialization and data binding.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        public new Font Font => base.Font;

        /// <summary>
        /// This property is write-only: the value passes to the base, so the font can be set
        /// through this type but not read.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        public new Font BFFontOVERRIDE { set => base.BFFontOVERRIDE = value; }

        [Browsable(false)]
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [DefaultValue(false)]
        public new bool BFDontUseNiceFont => base.BFDontUseNiceFont;

        [Browsable(false)]
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        public new Padding Margin => base.Margin;

        /// <summary>
        /// BFMargin and BFPadding offer read-write access to the values that Margin and Padding
        /// only let callers read.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        public Padding BFMargin
        {
            get => base.Margin;
            set => base.Margin = value;
        }

        [Browsable(false)]
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        public new Padding Padding => base.Padding;

        [Browsable(false)]
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        public Padding BFPadding
        {
            get => base.Padding;
            set => base.Padding = value;
        }

        /// <summary>
        /// Both colours are read-only here; the constructor sets them through BackColorOVERRIDE and
        /// ForeColorOVERRIDE instead.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        public new Color BackColor => base.BackColor;

        [Browsable(false)]
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        public new Color ForeColor => base.ForeColor;

        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public new Image BackgroundImage => base.BackgroundImage;

        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public new ImageLayout BackgroundImageLayout => base.BackgroundImageLayout;

        /// <summary>
        /// Image maps onto the inner picture box, which starts with the image set in
        /// InitializeComponent.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new Image Image
        {
            // Reads and writes go to the inner picture box, and the base's own Image is left
            // untouched.
            get => this.Picturebox1.Image;
            set => this.Picturebox1.Image = value;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [ReadOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new ImageLayout ImageLayout
        {
            // This is another name for the base BackgroundImageLayout. It does not touch the inner
            // picture box, whose SizeMode stays Zoom.
            get => base.BackgroundImageLayout;
            set => base.BackgroundImageLayout = value;
        }
    }
}
