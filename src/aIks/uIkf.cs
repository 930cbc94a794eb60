namespace aIks
{
    /// <summary>
    /// Prepares SVG text from the program's image data for rendering.
    /// </summary>
    public static partial class uIkf
    {
        /// <summary>
        /// The SVG markup of the raw image data, with leading white space and a byte-order mark
        /// removed. Data that is not SVG markup (the program's own icons come as hidden strings)
        /// has no art that can be read here and gives "", which renders as a blank image of the
        /// size asked for. The key of the caller is passed through unused.
        /// </summary>
        public static string ProcessRawSvgData(string key, string svgDataRaw)
        {
            string text = (svgDataRaw ?? "").TrimStart('\uFEFF', ' ', '\t', '\r', '\n');
            return text.StartsWith("<", StringComparison.Ordinal) ? text : "";
        }
    }
}
