using System.Collections.Generic;

namespace TIkc
{
    public abstract partial class AIkn
    {
        /// <summary>
        /// Parses the SVG, recolours it for the colour mode and the colour list, and hands the
        /// picture to the operation with the scale that fits it into the size. Empty data (no art)
        /// hands over a null picture, which the operations draw as a blank image of the size.
        /// Parse errors and errors of the operation are thrown.
        /// </summary>
        private static void RenderProcessedSvgDataToDelegateTHROWS(BFSvgOperationDelegate operation, string svgDataProcessed, ElvoRio.BFSize size, bool adjustSizeToFitSvgBounds, BFPublicEnums.BFSvgColourModeEnum svgColourMode, List<(System.Drawing.Color ColourBefore, System.Drawing.Color ColourAfter)> coloursToReplace, bool allowColourOverrideFromImageSvg)
        {
            if (string.IsNullOrWhiteSpace(svgDataProcessed))
            {
                operation(null, 1f, svgDataProcessed);
                return;
            }
            var document = Svg.SvgDocument.FromSvg<Svg.SvgDocument>(svgDataProcessed);
            var settings = new SvgColourReplacementSettings
            {
                svgColourMode = svgColourMode,
                allowColourOverrideFromImageSvg = allowColourOverrideFromImageSvg,
                coloursToReplace = coloursToReplace,
            };
            var count = new SvgColourReplacementCount();
            if (coloursToReplace != null ||
                (svgColourMode != BFPublicEnums.BFSvgColourModeEnum.NULL && svgColourMode != BFPublicEnums.BFSvgColourModeEnum.NaturalColours))
            {
                // A colour list or a single-colour mode rewrites every solid colour of the icon.
                ReplaceSvgColours(document.Children, false, ref settings, ref count);
            }
            else if (svgColourMode == BFPublicEnums.BFSvgColourModeEnum.NaturalColours && allowColourOverrideFromImageSvg &&
                     kW4.DWL.ThemeMode(BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection) == BFPublicEnums.BFColourControlsThemeEnum.Dark)
            {
                // Natural colours stay, except that the shapes of an icon of the program's own
                // windows turn white on a dark theme.
                ReplaceSvgColours(document.Descendants(), true, ref settings, ref count);
            }
            using (var skSvg = new Svg.Skia.SKSvg())
            {
                var picture = skSvg.FromSvgDocument(document);
                if (picture is null)
                {
                    throw new Exception("Svg picture could not be created.");
                }
                var bounds = picture.CullRect;
                if (!(bounds.Width > 0f) || !(bounds.Height > 0f))
                {
                    throw new Exception("Width or height of svg is <= 0.");
                }
                // The scale fits the whole picture into the size, keeping its aspect ratio; with
                // adjustSizeToFitSvgBounds the picture fills the size on its shorter side instead.
                float scaleX = size.Width / bounds.Width;
                float scaleY = size.Height / bounds.Height;
                float multToUse = adjustSizeToFitSvgBounds ? Math.Max(scaleX, scaleY) : Math.Min(scaleX, scaleY);
                operation(picture, multToUse, svgDataProcessed);
            }
        }
    }
}
