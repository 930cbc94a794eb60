using System;

namespace hIql
{
    /// <summary>
    /// The browser engines (each its own WebView2 profile, so sign-ins stay apart) that
    /// fz3.Program and CalroRel's OAuthLoginHelper name, while src/hIql/gIaz.cs stays out of the
    /// build. gIaz.cs calls the enum BFWebViewEngineTypeEnum (an alias there) and holds the same
    /// GetEngineId: whoever brings gIaz.cs in deletes GetEngineId here in that commit.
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

        [zcq.Gca]
        public static Guid GetEngineId(bncM engineType) {
            switch (engineType) {
                case bncM.Default: return new Guid("01232A63-4EEA-41BD-9859-17C8F2F7FEF9");
                case bncM.All_Settings_Troubleshooting: return new Guid("E4F3F721-675C-41B8-A630-BA863597F739");
                case bncM.All_Settings_OurApps: return new Guid("11B0BF8E-0605-4DC8-8F58-A5582E01D1A3");
                case bncM.Lm_OcrPdfToPng: return new Guid("C219210A-D723-40F9-B05E-93E8BAC6BC61");
                case bncM.Lm_ReportGeneration: return new Guid("C29DE53B-ED83-4D59-BC14-9F12AE4A2CD1");
                case bncM.CalroRel_WallpaperFusion: return new Guid("3CBCC603-20D7-4AE3-AF5D-9F96DE5C39CE");
                case bncM.CalroRel_WallpaperLoadImage: return new Guid("4DF554C0-B7A6-41BC-8EA9-E6ABECF9B6CD");
                case bncM.CalroRel_WebBrowserProxyNativeWindow: return new Guid("9F9C9D08-7556-4FCC-A545-1AD0FA08C500");
                case bncM.CalroRel_WallpaperSource: return new Guid("5B44DC3F-532E-478D-A226-59D63C253158");
                case bncM.CalroRel_WallpaperImageSourcePlugin: return new Guid("7A3F8208-5ADF-41D5-B3F9-E4E54A388A17");
                case bncM.CalroRel_Dropbox: return new Guid("EA377363-6223-4C16-B79C-F28E6C09BF24");
                case bncM.CalroRel_Flickr: return new Guid("1BB4B8F4-7867-4F99-B8EE-278E272FC080");
                case bncM.CalroRel_SmugMug: return new Guid("2A9BDFD8-923A-4DBE-AD46-A29B423D7902");
                case bncM.CalroRel_Unsplash: return new Guid("8B159B08-2246-46F4-B395-3C8A5FF946EF");
                case bncM.CalroRel_Reddit: return new Guid("38F16256-8517-4DB4-88C8-916CFD28DD35");
            }

            // Reached for any enum value without a case above; each new engine kind needs its own fixed
            // Guid added here, and an existing Guid must not be changed or reused.
            throw new Exception("Missing BFWebViewEngineTypeEnum enum value in gIghe.GetEngineId " + engineType);
        }
    }
}
