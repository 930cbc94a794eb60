namespace yC6
{
	public partial class kCY
	{
		/// <summary>The side of its parent item a submenu was placed on (none for a top menu).</summary>
		internal enum TEZv
		{
			None,
			Left,
			Right
		}

		/// <summary>
		/// A context menu: a top-most layered popup, parked off-screen and hidden until shown with
		/// ShowContextMenuUITHREADONLY, with no items yet and tool tips on for items whose text
		/// is cut off or that have hover text.
		/// </summary>
		public kCY(zIfU.BFData application, string name)
			: base(application, name, WindowStyleType.Popup, HiddenOffScreenBounds, topMost: true)
		{
			lastHiddenTimer = new pI31.fI3k(false, name);
			drawnSide = TEZv.None;
			showToolTips = true;
		}
	}
}
