/*
 * Computes a triangle's three corners inside a rectangle, optionally inset, with its point in the
 * given direction, and returns DrawFilledPolygon's result.
 */
namespace VALLATRO;

using ElvoRio;

public partial class KYu
{
	public partial class rE3p
	{
		/// <summary>
		/// A filled triangle in the rectangle, its point towards arrowDirection (the submenu
		/// arrow). With leavePaddingForButtonDrawing the triangle keeps DrawTriangle's padding.
		/// </summary>
		public bool DrawFilledTriangle(SkiaSharp.SKColor colour, BFRectangle rect, tE31 arrowDirection, bool leavePaddingForButtonDrawing = false, bool allowBlending = true)
		{
			// A zero or negative size draws nothing and returns false.
			if (rect.Width <= 0 || rect.Height <= 0)
			{
				return false;
			}
			BFRectangle r = rect;
			if (leavePaddingForButtonDrawing)
			{
				bool sideways = arrowDirection == tE31.Left || arrowDirection == tE31.Right;
				// The inset is 30% per side along the arrow's axis and 24% across it. For example,
				// a 100x50 rectangle pointing Left is inset 30 horizontally and 12 vertically,
				// leaving 40x26.
				int paddingHoriz = (int)(rect.Width * (sideways ? 0.3m : 0.24m));
				int paddingVert = (int)(rect.Height * (sideways ? 0.24m : 0.3m));
				r = new BFRectangle(rect.X + paddingHoriz, rect.Y + paddingVert, rect.Width - paddingHoriz * 2, rect.Height - paddingVert * 2);
			}
			// Any direction other than Left, Up or Right uses the last case, which points down.
			BFPoint[] points = arrowDirection switch
			{
				tE31.Left => [new(r.Right, r.Top), new(r.Right, r.Bottom), new(r.Left, r.Top + r.Height / 2)],
				tE31.Up => [new(r.Left, r.Bottom), new(r.Right, r.Bottom), new(r.Left + r.Width / 2, r.Top)],
				tE31.Right => [new(r.Left, r.Top), new(r.Left, r.Bottom), new(r.Right, r.Top + r.Height / 2)],
				_ => [new(r.Left, r.Top), new(r.Right, r.Top), new(r.Left + r.Width / 2, r.Bottom)],
			};
			return DrawFilledPolygon(colour, points, allowBlending);
		}
	}
}
