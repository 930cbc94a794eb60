/*
 * A control that shows four clickable tiles for the Insert, NumLock, ScrollLock and CapsLock keys,
 * each tied to a public boolean flag. Clicks flip a flag. Clicks, mouse enter, hover and leave,
 * Reset and Setup all call UpdateKeyImages, which repaints every tile through SetImage. SetImage
 * draws a fresh bitmap using theme colours that depend on the selection state. One font is shared
 * by all tiles and built on first use; a theme, language or DPI change disposes it so the next
 * repaint rebuilds it at the new scale.
 */
using GraphicsCx = Rendering.xIIa;
using BorderSides = XIlm.RIly.IEmK;
using Alignment = TIIC.xIID.NEmO;
using TextOptions = XIlm.RIly.NEmB;

namespace ElvoRio.Controls
{
	public partial class KeySelector : ElvoRio.BFUserControl
	{
		/// <summary>
		/// These flags are public fields, so setting them directly does not repaint the tiles; call
		/// UpdateKeyImages afterwards.
		/// </summary>
		public bool InsertSelected;
		public bool NumLockSelected;
		public bool ScrollLockSelected;
		public bool CapsLockSelected;
		private System.Drawing.Font keyFont;
		/// <summary>
		/// Padding and margin are cleared before the designer code places the tiles at fixed
		/// offsets inside the 376 by 48 area.
		/// </summary>
		public KeySelector()
		{
			GarneNix.Runtime.Startup.Initialize();
			InitialiseControl();
			InitializeComponent();
		}
		public void Reset()
		{
			InsertSelected = false;
			NumLockSelected = false;
			ScrollLockSelected = false;
			CapsLockSelected = false;
			UpdateKeyImages();
		}
		/// <summary>
		/// Setup only sets flags to true, so flags that are already set stay set; call Reset first
		/// to replace an earlier selection. For example, "CapsLock|numlock" matches
		/// case-insensitively and selects CapsLock and NumLock, and unknown names are ignored.
		/// </summary>
		public void Setup(string modifiers)
		{
			foreach (string modifier in qMW.QM4.SplitOrdinalIgnoreCase(modifiers, "|", true, false, 0, null))
			{
				if (ElvoRio.StringTools.EqualsOrdinalIgnoreCase(modifier, "scrolllock")) { ScrollLockSelected = true; }
				if (ElvoRio.StringTools.EqualsOrdinalIgnoreCase(modifier, "capslock")) { CapsLockSelected = true; }
				if (ElvoRio.StringTools.EqualsOrdinalIgnoreCase(modifier, "insert")) { InsertSelected = true; }
				if (ElvoRio.StringTools.EqualsOrdinalIgnoreCase(modifier, "numlock")) { NumLockSelected = true; }
			}
			UpdateKeyImages();
		}
		private void pictureBox_Insert_Click(object sender, System.EventArgs e)
		{
			InsertSelected = !InsertSelected;
			UpdateKeyImages();
		}
		private void pictureBox_ScrollLock_Click(object sender, System.EventArgs e)
		{
			ScrollLockSelected = !ScrollLockSelected;
			UpdateKeyImages();
		}
		private void pictureBox_CapsLock_Click(object sender, System.EventArgs e)
		{
			CapsLockSelected = !CapsLockSelected;
			UpdateKeyImages();
		}
		private void pictureBox_NumLock_Click(object sender, System.EventArgs e)
		{
			NumLockSelected = !NumLockSelected;
			UpdateKeyImages();
		}
		/// <summary>
		/// None of the mouse handlers checks the pointer state; each one redraws all four tiles.
		/// </summary>
		private void pictureBox_MouseEnter(object sender, System.EventArgs e) => UpdateKeyImages();
		private void pictureBox_MouseHover(object sender, System.EventArgs e) => UpdateKeyImages();
		private void pictureBox_MouseLeave(object sender, System.EventArgs e) => UpdateKeyImages();
		/// <summary>
		/// A drawing failure is logged rather than thrown, so it does not escape from the event
		/// handler that called this method.
		/// </summary>
		public void UpdateKeyImages()
		{
			try
			{
				SetImage(pictureBox_Insert, "Insert|Delete", InsertSelected);
				SetImage(pictureBox_NumLock, "NumLock", NumLockSelected);
				SetImage(pictureBox_ScrollLock, "ScrollLock", ScrollLockSelected);
				SetImage(pictureBox_CapsLock, "CapsLock", CapsLockSelected);
			}
			catch (System.Exception ex) { dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, "Error in KeySelector.UpdateKeyImages()", null, 106); }
		}
		private void SetImage(global::ElvoRio.BFPictureBox pic, string text, bool isSelected)
		{
			// The old bitmap is disposed before it is replaced, so repeated repaints do not pile
			// up undisposed images.
			if (pic.Image != null) { pic.Image.Dispose(); }
			// The bitmap matches the tile's current pixel size, so the text stays unstretched
			// under StretchImage.
			System.Drawing.Bitmap imageBackground = new System.Drawing.Bitmap(pic.Width, pic.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			using (GraphicsCx g = GraphicsCx.FromBitmap(imageBackground, null))
			{
				// A selected tile is filled with the control background colour and an unselected
				// tile with the button background colour. The border and text colours also depend
				// on whether the tile is selected and whether it has a dark parent.
				if (isSelected) { g.Clear(ElvoRio.BFThemeColours.GetControlBackColour(true, false, false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection)); }
				else { g.Clear(ElvoRio.BFThemeColours.GetButtonBackColour(true, isSelected, ElvoRio.BFControlTools.HasDarkParent(pic), ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection)); }
				g.DrawBorderInside(new System.Drawing.Rectangle(0, 0, pic.Width, pic.Height), zIfU.BFData.YIBH().IUE(BFMonitorScale, 1, true), ElvoRio.BFThemeColours.GetBorderColour(true, isSelected, ElvoRio.BFControlTools.HasDarkParent(pic), ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection), null, 0, System.Drawing.Drawing2D.DashStyle.Solid, true, BorderSides.All);
				// The font is built at the current monitor scale and then reused for every tile
				// until it is disposed.
				if (keyFont == null) { keyFont = WmB.zms.BuildDefaultFont(BFMonitorScale, true, System.Drawing.FontStyle.Regular, ElvoRio.BFPublicEnums.BuildDefaultFontSizePercentEnum.Size_110_Percent, decimal.Zero); }
				g.DrawString(text, keyFont, ElvoRio.BFThemeColours.GetTextColour(true, isSelected, ElvoRio.BFControlTools.HasDarkParent(pic), ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection), null, new System.Drawing.Rectangle(0, 0, pic.Width, pic.Height), Alignment.Centre, Alignment.Centre, TextOptions.None, true);
			}
			pic.Image = imageBackground;
		}
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			if (!FT9.xTA.sTN(m, true, false, true)) { base.WndProc(ref m); }
		}
		public override ElvoRio.BFPublicEnums.OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(hIgO.fIgK monitorScale)
		{
			ElvoRio.BFPublicEnums.OverrideReturnValue rtn;
			try
			{
				// Disposing the font forces SetImage to rebuild it at the new scale, and the back
				// colour is taken again from the nearest parent that has one.
				STD.DTu.Dispose(ref keyFont);
				BackColorOVERRIDE = ElvoRio.BFControlTools.FindParentControlWithBackColour(this, out _, false);
				rtn = base.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale);
			}
			catch (System.Exception ex)
			{
				dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, "Error in KeySelector.ThemeOrLanguageHasChangedUITHREADONLY()", null, 161);
				// The base handler runs even after an error, so its return value is still passed
				// back.
				rtn = base.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale);
			}
			return rtn;
		}
		private void InitialiseControl()
		{
			base.PaddingOVERRIDE = System.Windows.Forms.Padding.Empty;
			base.MarginOVERRIDE = System.Windows.Forms.Padding.Empty;
		}
	}
}
