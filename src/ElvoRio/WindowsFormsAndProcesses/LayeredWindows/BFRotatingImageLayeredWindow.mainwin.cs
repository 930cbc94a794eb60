namespace ElvoRio.WindowsFormsAndProcesses.LayeredWindows
{
	public partial class BFRotatingImageLayeredWindow
	{
		/// <summary>
		/// A top-most popup over bounds that never activates, showing the busy image in the given
		/// colour mode; its timer turns the image 25 degrees every 50 ms until the window is
		/// disposed.
		/// </summary>
		public BFRotatingImageLayeredWindow(zIfU.BFData application, BFRectangle bounds, BFSvgColourModeEnum svgColourMode)
			: base(application, nameof(BFRotatingImageLayeredWindow), WindowStyleType.Popup, bounds, null, null, topMost: true, transparent: true, noActivate: true)
		{
			_svgColourMode = svgColourMode;
			_rotationAngle = 0m;
			_timer = new TIpU.wIp2(application, nameof(BFRotatingImageLayeredWindow), true, FS5.cSh.OSi(50m), BFTimerModeEnum.PauseDuringCallbacks, new UTv.xTF.KEiY(TimerUpdateCallback));
			_timer.Start(true);
			_instance = this;
		}
	}
}
