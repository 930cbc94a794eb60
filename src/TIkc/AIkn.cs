/*
 * Holds the shared state behind SVG icon rendering: two static caches, one of System.Drawing
 * bitmaps and one of VALLATRO.KYu images, keyed by strings, created once in the static constructor
 * and shared by every instance of every subclass. Subclasses supply the SVG data, default colour
 * mode, prebuilt small bitmaps and a flag through abstract members. ClearGlobalSvgCache empties
 * both caches and disposes what it removes. ReplaceSvgColours walks a parsed SVG element tree and
 * rewrites colour paints in place through GetCurrentReplacementColour.
 */
using System.Diagnostics.CodeAnalysis;
using System;
using ElvoRio;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Svg;

namespace TIkc
{
    public abstract partial class AIkn : tImq.FIma
    {
        /// <summary>
        /// Thread-safe dictionaries: concurrent render calls read and add entries without locking,
        /// and the same object is handed to every caller asking with the same key.
        /// </summary>
        private static readonly ConcurrentDictionary<string, System.Drawing.Bitmap> svgBitmapCache;
        private static readonly ConcurrentDictionary<string, VALLATRO.KYu> svgSkiaBitmapCache;
        internal static AIkn currentInstance;
        /// <summary>
        /// PnDP supplies the SVG data to render, onDb the mode used when a render call passes NULL,
        /// DnDz, XnCl and DnCI the bitmaps returned for widths 16, 24 and 32, and CnCj the override
        /// flag passed to rendering.
        /// </summary>
        public abstract string PnDP();
        public abstract BFPublicEnums.BFSvgColourModeEnum onDb();
        public abstract System.Drawing.Bitmap DnDz { get; }
        public abstract System.Drawing.Bitmap XnCl { get; }
        public abstract System.Drawing.Bitmap DnCI { get; }
        public abstract bool CnCj();

        /// <summary>
        /// Current entry count of each cache; a snapshot that concurrent adds or removals can
        /// change at once.
        /// </summary>
        public static int qIkX()
        {
            return svgBitmapCache.Count;
        }

        public static int mIk2()
        {
            return svgSkiaBitmapCache.Count;
        }

        /// <summary>
        /// Removes entries one key at a time so that each bitmap taken out can be disposed, then
        /// calls Clear on each dictionary. Errors are logged, not thrown.
        /// </summary>
        public static void ClearGlobalSvgCache()
        {
            var str = "";
            try
            {
                while (svgBitmapCache.Count > 0)
                {
                    str = svgBitmapCache.Keys.FirstOrDefault(
                        "");
                    if (str is null)
                    {
                        break;
                    }

                    svgBitmapCache.TryRemove(str, out var removedBitmap);
                    STD.DTu.Dispose(ref removedBitmap);
                }

                svgBitmapCache.Clear();
                while (svgSkiaBitmapCache.Count > 0)
                {
                    var str2 = svgSkiaBitmapCache.Keys.FirstOrDefault(
                        "");
                    if (str2 is null)
                    {
                        break;
                    }

                    svgSkiaBitmapCache.TryRemove(str2, out var removedSkiaBitmap);
                    // The null-conditional call skips an entry that another thread removed first.
                    removedSkiaBitmap?.Dispose();
                }

                svgSkiaBitmapCache.Clear();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Rewrites colours in the given elements in place, counting each replacement in
        /// process.countColoursReplaced, while the cache parameter carries the mode, list and flag
        /// passed to GetCurrentReplacementColour. In full mode (onlyDesignedForColourOverride
        /// false) it recolours gradient stop colours, Fill, Color and Stroke on every element and
        /// recurses into children. Otherwise it touches only SvgPath and SvgRectangle elements at
        /// this level and does not descend.
        /// </summary>
        private static void ReplaceSvgColours(IEnumerable<Svg.SvgElement> tgz, bool onlyDesignedForColourOverride,
            ref SvgColourReplacementSettings cache, ref SvgColourReplacementCount process)
        {
            // process is a struct passed by ref, so increments made in nested calls land in the
            // caller's variable rather than in a copy.
            foreach (var svgElement in tgz)
            {
                if (svgElement is null)
                {
                    continue;
                }
                if (onlyDesignedForColourOverride == false)
                {
                    if (svgElement is Svg.SvgLinearGradientServer linearGradient)
                    {
                        // None, NotSet and Inherit are left alone so absent or inherited paint
                        // stays as it is, and paint servers other than SvgColourServer fail the
                        // type test and are skipped.
                        if (((SvgGradientServer)linearGradient).StopColor != Svg.SvgPaintServer.None &&
                            ((SvgGradientServer)linearGradient).StopColor != Svg.SvgPaintServer.NotSet &&
                            ((SvgGradientServer)linearGradient).StopColor != Svg.SvgPaintServer.Inherit)
                        {
                            if (((SvgGradientServer)linearGradient).StopColor is Svg.SvgColourServer stopColourServer)
                            {
                                process.countColoursReplaced++;
                                ((SvgGradientServer)linearGradient).StopColor = new Svg.SvgColourServer(GetCurrentReplacementColour(
                                    cache.svgColourMode, stopColourServer, cache.coloursToReplace,
                                    cache.allowColourOverrideFromImageSvg));
                            }
                        }
                    }
                    else if (svgElement is Svg.SvgGradientStop gradientStop)
                    {
                        if (gradientStop.StopColor != Svg.SvgPaintServer.None && gradientStop.StopColor != Svg.SvgPaintServer.NotSet &&
                            gradientStop.StopColor != Svg.SvgPaintServer.Inherit)
                        {
                            if (gradientStop.StopColor is Svg.SvgColourServer gradientStopColourServer)
                            {
                                process.countColoursReplaced++;
                                gradientStop.StopColor = new Svg.SvgColourServer(GetCurrentReplacementColour(cache.svgColourMode,
                                    gradientStopColourServer, cache.coloursToReplace, cache.allowColourOverrideFromImageSvg));
                            }
                        }
                    }

                    // Gradient elements also reach these checks, so a gradient can have both its
                    // stop colour and its own Fill, Color and Stroke rewritten.
                    if (svgElement.Fill != Svg.SvgPaintServer.None && svgElement.Fill != Svg.SvgPaintServer.NotSet &&
                        svgElement.Fill != Svg.SvgPaintServer.Inherit)
                    {
                        if (svgElement.Fill is Svg.SvgColourServer srm)
                        {
                            process.countColoursReplaced++;
                            svgElement.Fill = new Svg.SvgColourServer(GetCurrentReplacementColour(cache.svgColourMode, srm,
                                cache.coloursToReplace, cache.allowColourOverrideFromImageSvg));
                        }
                    }

                    if (svgElement.Color != Svg.SvgPaintServer.None && svgElement.Color != Svg.SvgPaintServer.NotSet &&
                        svgElement.Color != Svg.SvgPaintServer.Inherit)
                    {
                        if (svgElement.Color is Svg.SvgColourServer srcc)
                        {
                            process.countColoursReplaced++;
                            svgElement.Color = new Svg.SvgColourServer(GetCurrentReplacementColour(cache.svgColourMode, srcc,
                                cache.coloursToReplace, cache.allowColourOverrideFromImageSvg));
                        }
                    }

                    if (svgElement.Stroke != Svg.SvgPaintServer.None && svgElement.Stroke != Svg.SvgPaintServer.NotSet &&
                        svgElement.Stroke != Svg.SvgPaintServer.Inherit)
                    {
                        if (svgElement.Stroke is Svg.SvgColourServer srs)
                        {
                            process.countColoursReplaced++;
                            svgElement.Stroke = new Svg.SvgColourServer(GetCurrentReplacementColour(cache.svgColourMode, srs,
                                cache.coloursToReplace, cache.allowColourOverrideFromImageSvg));
                        }
                    }
                    // Children holds only the direct children, and each child recurses in turn, so
                    // every nested element is visited once.
                    ReplaceSvgColours(svgElement.Children, onlyDesignedForColourOverride, ref cache, ref process);
                }
                else if (svgElement is Svg.SvgPath || svgElement is Svg.SvgRectangle)
                {
                    // The list is passed as null here, so GetCurrentReplacementColour always
                    // applies the mode's colour; Stroke is not touched in this mode.
                    if (svgElement.Color is Svg.SvgColourServer centre)
                    {
                        process.countColoursReplaced++;
                        svgElement.Color = new Svg.SvgColourServer(GetCurrentReplacementColour(cache.svgColourMode, centre,
                            null, cache.allowColourOverrideFromImageSvg));
                    }

                    if (svgElement.Fill is Svg.SvgColourServer srfm)
                    {
                        process.countColoursReplaced++;
                        svgElement.Fill = new Svg.SvgColourServer(GetCurrentReplacementColour(cache.svgColourMode, srfm, null,
                            cache.allowColourOverrideFromImageSvg));
                    }
                }
            }
        }

        protected AIkn()
        {
        }

        /// <summary>
        /// Runs once before AIkn is first used, so both caches exist before any render or clear
        /// call.
        /// </summary>
        static AIkn()
        {
            svgBitmapCache = new ConcurrentDictionary<string, System.Drawing.Bitmap>();
            svgSkiaBitmapCache = new ConcurrentDictionary<string, VALLATRO.KYu>();
        }
        
        internal static bool IsCurrentInstanceNull() {
            return currentInstance == null;
        }
        
        internal static AIkn GetCurrentInstance() {
            return currentInstance;
        }

        /// <summary>
        /// Groups the inputs that stay the same at every level of ReplaceSvgColours, so recursion
        /// passes one value.
        /// </summary>
        private struct SvgColourReplacementSettings
        {
            public BFPublicEnums.BFSvgColourModeEnum svgColourMode;
            public bool allowColourOverrideFromImageSvg;
            public List<(System.Drawing.Color ColourBefore, System.Drawing.Color ColourAfter)> coloursToReplace;
        }

        /// <summary>
        /// Counter carried by ref through every level of ReplaceSvgColours.
        /// </summary>
        private struct SvgColourReplacementCount
        {
            public int countColoursReplaced;
        }

        /// <summary>
        /// Has the same parameters as the callbacks the render workers build: the parsed picture,
        /// which they treat as possibly null, the scale for both axes and the SVG text used.
        /// </summary>
        private delegate void BFSvgOperationDelegate(SkiaSharp.SKPicture skPicture, float multToUse, string svgDataUsed);
    }
}
