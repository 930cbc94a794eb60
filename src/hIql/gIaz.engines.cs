using System;

namespace hIql
{
    /// <summary>
    /// The browser engines (each its own WebView2 profile, so sign-ins stay apart) that
    /// fz3.Program and CalroRel's OAuthLoginHelper name. gIaz.cs calls the enum
    /// BFWebViewEngineTypeEnum (an alias there) and holds GetEngineId.
    /// </summary>
    public partial class gIaz
    {
        public enum bncM
        {
            Default,
            All_Settings_Troubleshooting,
            All_Settings_OurApps,
            Lm_OcrPdfToPng,
            Lm_ReportGeneration,
            CalroRel_WallpaperFusion,
            CalroRel_WallpaperLoadImage,
            CalroRel_WebBrowserProxyNativeWindow,
            CalroRel_WallpaperSource,
            CalroRel_WallpaperImageSourcePlugin,
            CalroRel_Dropbox,
            CalroRel_Flickr,
            CalroRel_SmugMug,
            CalroRel_Unsplash,
            CalroRel_Reddit,
        }

        /// <summary>The engine's fixed id (GetEngineId).</summary>
        public static Guid gIqY(bncM engineType) => GetEngineId(engineType);
    }
}
