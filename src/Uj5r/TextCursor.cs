/*
 * Tracks a read position, a mark and an end offset over a fixed string.
 */
namespace Uj5r {
	internal class TextCursor{
		internal readonly string Text;
		internal int Position;
		internal int Mark;
		internal int End;
		internal bool HasMore() => Position < End;
		internal TextCursor(string text){
			Text = "";
			Text = text;
		}
	}
}
