namespace yC6
{
	public partial class kCY
	{
		/// <summary>Where a menu opens around the rectangle it is shown for.</summary>
		public enum IEZr
		{
			NextToRectangle,
			AboveRectangle,
			BelowRectangle
		}

		/// <summary>How a menu slides into view when it is shown.</summary>
		public enum cEZH
		{
			None,
			SlideUp,
			SlideDown,
			SlideLeft,
			SlideRight
		}
	}
}
