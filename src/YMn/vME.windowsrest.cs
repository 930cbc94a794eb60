namespace YMn
{
    public static partial class vME
    {
        /// <summary>The size as text for logs (ToStringBF): "widthxheight".</summary>
        public static string ToText(Size size) => ToStringBF(size);
    }
}
