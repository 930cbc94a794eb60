/*
 * In-place swap helpers: one swaps any two variables by reference, the other swaps a rectangle's
 * width and height while its location stays the same.
 */
namespace ElvoRio;

public static class ImageMathTools
{
    public static void SwapTwoValues<Org>(ref Org a, ref Org b)
    {
        Org intermediateStoragArea = a;
        a = b;
        b = intermediateStoragArea;
    }

    public static void SwapWidthAndHeight(ref System.Drawing.Rectangle a)
    {
        int intermediateWidth = a.Width;
        a.Width = a.Height;
        a.Height = intermediateWidth;
    }
}
