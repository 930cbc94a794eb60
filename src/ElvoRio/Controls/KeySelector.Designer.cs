namespace ElvoRio.Controls
{
	public partial class KeySelector
	{
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden),
		System.ComponentModel.Browsable(false),
		System.ComponentModel.ReadOnly(true),
		System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never),
		System.ComponentModel.Bindable(false)]
		public new System.Drawing.Font Font { get { return base.Font; } }
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden),
		System.ComponentModel.Browsable(false),
		System.ComponentModel.ReadOnly(true),
		System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never),
		System.ComponentModel.Bindable(false)]
		public new System.Drawing.Font FontOVERRIDE { set { base.FontOVERRIDE = value; } }
		[System.ComponentModel.DefaultValue(false),
		System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden),
		System.ComponentModel.Browsable(false),
		System.ComponentModel.ReadOnly(true),
		System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never),
		System.ComponentModel.Bindable(false)]
		public new bool BordersOnAllSidesOVERRIDE { get { return base.BordersOnAllSidesOVERRIDE; } }
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden),
		System.ComponentModel.Browsable(false),
		System.ComponentModel.ReadOnly(true),
		System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never),
		System.ComponentModel.Bindable(false)]
		public new System.Windows.Forms.Padding Padding { get { return base.Padding; } }
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden),
		System.ComponentModel.Browsable(false),
		System.ComponentModel.ReadOnly(true),
		System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never),
		System.ComponentModel.Bindable(false)]
		public new System.Windows.Forms.Padding PaddingOVERRIDE { get { return base.Padding; } set { base.PaddingOVERRIDE = value; } }
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden),
		System.ComponentModel.Browsable(false),
		System.ComponentModel.ReadOnly(true),
		System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never),
		System.ComponentModel.Bindable(false)]
		public new System.Windows.Forms.Padding Margin { get { return base.Margin; } }
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden),
		System.ComponentModel.Browsable(false),
		System.ComponentModel.ReadOnly(true),
		System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never),
		System.ComponentModel.Bindable(false)]
		public new System.Windows.Forms.Padding MarginOVERRIDE { get { return base.Margin; } set { base.MarginOVERRIDE = value; } }
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden),
		System.ComponentModel.Browsable(false),
		System.ComponentModel.ReadOnly(true),
		System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never),
		System.ComponentModel.Bindable(false)]
		public new System.Drawing.Color BackColor { get { return base.BackColor; } }
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden),
		System.ComponentModel.Browsable(false),
		System.ComponentModel.ReadOnly(true),
		System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never),
		System.ComponentModel.Bindable(false)]
		public System.Drawing.Color BackColorREDRAW { get { return base.BackColor; } set { base.BackColorOVERRIDE = value; BackColorCURRENT = value; base.Invalidate(); } }
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden),
		System.ComponentModel.Browsable(false),
		System.ComponentModel.ReadOnly(true),
		System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never),
		System.ComponentModel.Bindable(false)]
		public new System.Drawing.Color BackColorOVERRIDE { get { return base.BackColor; } set { base.BackColorOVERRIDE = value; BackColorCURRENT = value; } }
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden),
		System.ComponentModel.Browsable(false),
		System.ComponentModel.ReadOnly(true),
		System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never),
		System.ComponentModel.Bindable(false)]
		public new System.Drawing.Color ForeColor { get { return base.ForeColor; } }
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden),
		System.ComponentModel.Browsable(false),
		System.ComponentModel.ReadOnly(true),
		System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never),
		System.ComponentModel.Bindable(false)]
		public System.Drawing.Color ForeColorREDRAW { get { return base.ForeColor; } set { base.ForeColorOVERRIDE = value; ForeColorCURRENT = value; base.Invalidate(); } }
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden),
		System.ComponentModel.Browsable(false),
		System.ComponentModel.ReadOnly(true),
		System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never),
		System.ComponentModel.Bindable(false)]
		public new System.Drawing.Color ForeColorOVERRIDE { get { return base.ForeColor; } set { base.ForeColorOVERRIDE = value; ForeColorCURRENT = value; } }
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden),
		System.ComponentModel.Browsable(false),
		System.ComponentModel.ReadOnly(true),
		System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never),
		System.ComponentModel.Bindable(false)]
		public new System.Drawing.Image BackgroundImage { get { return base.BackgroundImage; } }
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden),
		System.ComponentModel.Browsable(false),
		System.ComponentModel.ReadOnly(true),
		System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never),
		System.ComponentModel.Bindable(false)]
		public new System.Windows.Forms.ImageLayout BackgroundImageLayout { get { return base.BackgroundImageLayout; } }
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden),
		System.ComponentModel.Browsable(false),
		System.ComponentModel.ReadOnly(true),
		System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never),
		System.ComponentModel.Bindable(false)]
		public new System.Drawing.Image BackgroundImageOVERRIDE { get { return base.BackgroundImage; } set { base.BackgroundImageOVERRIDE = value; } }
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden),
		System.ComponentModel.Browsable(false),
		System.ComponentModel.ReadOnly(true),
		System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never),
		System.ComponentModel.Bindable(false)]
		public new System.Windows.Forms.ImageLayout BackgroundImageLayoutOVERRIDE { get { return base.BackgroundImageLayout; } set { base.BackgroundImageLayoutOVERRIDE = value; } }
		private System.ComponentModel.IContainer components;
		private global::ElvoRio.BFPictureBox pictureBox_NumLock;
		private global::ElvoRio.BFPictureBox pictureBox_CapsLock;
		private global::ElvoRio.BFPictureBox pictureBox_ScrollLock;
		private global::ElvoRio.BFPictureBox pictureBox_Insert;
		private void InitializeComponent()
		{
			pictureBox_NumLock = new global::ElvoRio.BFPictureBox();
			pictureBox_CapsLock = new global::ElvoRio.BFPictureBox();
			pictureBox_ScrollLock = new global::ElvoRio.BFPictureBox();
			pictureBox_Insert = new global::ElvoRio.BFPictureBox();
			((System.ComponentModel.ISupportInitialize)(pictureBox_NumLock)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(pictureBox_CapsLock)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(pictureBox_ScrollLock)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(pictureBox_Insert)).BeginInit();
			base.SuspendLayout();
			pictureBox_NumLock.Cursor = System.Windows.Forms.Cursors.Hand;
			pictureBox_NumLock.Location = new global::System.Drawing.Point(288, 0);
			pictureBox_NumLock.Name = "pictureBox_NumLock";
			pictureBox_NumLock.Size = new global::System.Drawing.Size(88, 48);
			pictureBox_NumLock.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			pictureBox_NumLock.TabIndex = 115;
			pictureBox_NumLock.TabStop = false;
			pictureBox_NumLock.Click += new System.EventHandler(pictureBox_NumLock_Click);
			pictureBox_NumLock.MouseEnter += new System.EventHandler(pictureBox_MouseEnter);
			pictureBox_NumLock.MouseLeave += new System.EventHandler(pictureBox_MouseLeave);
			pictureBox_NumLock.MouseHover += new System.EventHandler(pictureBox_MouseHover);
			pictureBox_CapsLock.Cursor = System.Windows.Forms.Cursors.Hand;
			pictureBox_CapsLock.Location = new global::System.Drawing.Point(192, 0);
			pictureBox_CapsLock.Name = "pictureBox_CapsLock";
			pictureBox_CapsLock.Size = new global::System.Drawing.Size(88, 48);
			pictureBox_CapsLock.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			pictureBox_CapsLock.TabIndex = 114;
			pictureBox_CapsLock.TabStop = false;
			pictureBox_CapsLock.Click += new System.EventHandler(pictureBox_CapsLock_Click);
			pictureBox_CapsLock.MouseEnter += new System.EventHandler(pictureBox_MouseEnter);
			pictureBox_CapsLock.MouseLeave += new System.EventHandler(pictureBox_MouseLeave);
			pictureBox_CapsLock.MouseHover += new System.EventHandler(pictureBox_MouseHover);
			pictureBox_ScrollLock.Cursor = System.Windows.Forms.Cursors.Hand;
			pictureBox_ScrollLock.Location = new global::System.Drawing.Point(96, 0);
			pictureBox_ScrollLock.Name = "pictureBox_ScrollLock";
			pictureBox_ScrollLock.Size = new global::System.Drawing.Size(88, 48);
			pictureBox_ScrollLock.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			pictureBox_ScrollLock.TabIndex = 113;
			pictureBox_ScrollLock.TabStop = false;
			pictureBox_ScrollLock.Click += new System.EventHandler(pictureBox_ScrollLock_Click);
			pictureBox_ScrollLock.MouseEnter += new System.EventHandler(pictureBox_MouseEnter);
			pictureBox_ScrollLock.MouseLeave += new System.EventHandler(pictureBox_MouseLeave);
			pictureBox_ScrollLock.MouseHover += new System.EventHandler(pictureBox_MouseHover);
			pictureBox_Insert.Cursor = System.Windows.Forms.Cursors.Hand;
			pictureBox_Insert.Location = new global::System.Drawing.Point(0, 0);
			pictureBox_Insert.Name = "pictureBox_Insert";
			pictureBox_Insert.Size = new global::System.Drawing.Size(88, 48);
			pictureBox_Insert.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			pictureBox_Insert.TabIndex = 112;
			pictureBox_Insert.TabStop = false;
			pictureBox_Insert.Click += new System.EventHandler(pictureBox_Insert_Click);
			pictureBox_Insert.MouseEnter += new System.EventHandler(pictureBox_MouseEnter);
			pictureBox_Insert.MouseLeave += new System.EventHandler(pictureBox_MouseLeave);
			pictureBox_Insert.MouseHover += new System.EventHandler(pictureBox_MouseHover);
			base.Controls.Add(pictureBox_NumLock);
			base.Controls.Add(pictureBox_CapsLock);
			base.Controls.Add(pictureBox_ScrollLock);
			base.Controls.Add(pictureBox_Insert);
			base.Name = "KeySelector";
			base.Size = new System.Drawing.Size(376, 48);
			((System.ComponentModel.ISupportInitialize)(pictureBox_NumLock)).EndInit();
			((System.ComponentModel.ISupportInitialize)(pictureBox_CapsLock)).EndInit();
			((System.ComponentModel.ISupportInitialize)(pictureBox_ScrollLock)).EndInit();
			((System.ComponentModel.ISupportInitialize)(pictureBox_Insert)).EndInit();
			base.ResumeLayout(false);
		}
		protected override void Dispose(bool disposing)
		{
			STD.DTu.Dispose(ref keyFont);
			if ((disposing) && (components != null)) { components.Dispose(); }
			base.Dispose(disposing);
		}
	}
}
