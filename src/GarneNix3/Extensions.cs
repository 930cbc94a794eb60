/*
 * Provides extension methods that test flag bits on window-style, window-style-ex, mouse-button
 * and key enums, and that turn an application ID into display text. GetDescription maps each
 * listed application ID to a fixed text. GetShortName and GetDetailText both take that text and
 * cut it at a parenthesis, so editing a description also changes what those two return. The class
 * holds no state, and none of its methods depends on being called in any order.
 */
namespace GarneNix3
{
    using BFClientTools.BFPublicEnums;
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Static holder for the extension methods; callers reach them by member syntax on the enum
    /// values, for example someKeys.HasKey(Keys.Control).
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// True when every bit set in flag is also set in value, as Enum.HasFlag defines it; a flag
        /// of zero always gives true.
        /// </summary>
        public static bool HasWindowStyle(this BFWindowStyle value, BFWindowStyle flag)
        {
            // HasFlag boxes both operands, so each call allocates, which matters only in tight
            // loops such as per-message window checks.
            return value.HasFlag(flag);
        }

        /// <summary>
        /// Same bit test as HasWindowStyle, kept as a separate overload so extended styles and
        /// plain styles cannot be mixed up at the call site.
        /// </summary>
        public static bool HasWindowStyleEx(this BFWindowStyleEx value, BFWindowStyleEx flag)
        {
            return value.HasFlag(flag);
        }

        /// <summary>
        /// Bit test on the library's own mouse-button enum; a combined value reports true for each
        /// button it contains and for any combination of them.
        /// </summary>
        public static bool HasMouseButton(this BFMouseButtonsEnum value, BFMouseButtonsEnum flag)
        {
            return value.HasFlag(flag);
        }

        /// <summary>
        /// Windows Forms mouse buttons are single bits (Left 0x100000, Right 0x200000), so a value
        /// of Left|Right gives true for Left, for Right and for Left|Right, and false for Middle.
        /// </summary>
        public static bool HasMouseButton(this MouseButtons value, MouseButtons flag)
        {
            return value.HasFlag(flag);
        }

        /// <summary>
        /// Keys mixes a key code in the low bits with modifier bits such as Shift and Control, and
        /// HasFlag compares bits only. A modifier test like (Keys.A |
        /// Keys.Control).HasKey(Keys.Control) is true, but key codes share bits: Keys.C (67)
        /// contains every bit of Keys.A (65), so Keys.C.HasKey(Keys.A) also returns true.
        /// </summary>
        public static bool HasKey(this Keys value, Keys flag)
        {
            return value.HasFlag(flag);
        }


        /// <summary>
        /// Returns the text inside the first parenthesis of the description, or the whole
        /// description when no parenthesis is found after the first character. For "WallpaperFusion
        /// Guide - Unknown (600004)" it returns "600004"; for "Test" it returns "Test".
        /// </summary>
        public static string GetDetailText(this BFAPIAppIDEnum appId)
        {
            // Any value that GetDescription does not list throws from there, so this method throws
            // for the same inputs.
            string value = appId.GetDescription();
            // Searches for "(" from the start of the text; only the returned position is used, and
            // the checks below rely on it alone.
            int num = qMW.QM4.IndexOfOrdinalIgnoreCase(value, "(", 0);
            // Requires a position above zero, so a "(" found at index 0 is treated the same as not
            // found, and the whole text is kept.
            if (num > 0)
            {
                // Keeps everything after the "(" up to the end, including any text that follows
                // the matching ")". With "Name (Detail)" and the "(" at 5, Substring(6, 13 - 5 -
                // 1) gives "Detail)".
                value = value.Substring(num + 1, value.Length - num - 1);
            }

            // The first Trim removes trailing spaces so that the closing ")" sits at the end.
            // TrimEnd then removes every trailing ")", not just one, and the last Trim removes the
            // spaces this exposes. For "WallpaperFusion Online (Browser - HTML5, CSS3, JavaScript
            // ECMAScript 2019 [ES10])" the result is "Browser - HTML5, CSS3, JavaScript ECMAScript
            // 2019 [ES10]". When text follows the ")", as in a description ending with a bracketed
            // suffix, nothing is trimmed and the ")" stays inside the result.
            return value.Trim().TrimEnd(')').Trim();
        }

        /// <summary>
        /// Returns the description up to the first " (" (space then parenthesis), so it pairs with
        /// GetDetailText: "File Seek - Native Windows (C#/.NET 8, Forms, ClassicDesktop)" gives
        /// "File Seek - Native Windows".
        /// </summary>
        public static string GetShortName(this BFAPIAppIDEnum appId)
        {
            // Throws for unlisted IDs, exactly as GetDetailText does, because both start from
            // GetDescription.
            string value = appId.GetDescription();
            // Searching for " (" rather than "(" means a parenthesis with no space before it does
            // not cut the text, and the cut drops the space along with it.
            int num = qMW.QM4.IndexOfOrdinalIgnoreCase(value, " (", 0);
            if (num > 0)
            {
                // Keeps only the part before the match. A match at index 0 is excluded by the
                // check above, because cutting there would give an empty name.
                value = value.Substring(0, num);
            }
            // Trim matters when no " (" was found and the text is kept whole. "CheckCentral -
            // Customer API" has no parenthesis and is returned unchanged.
            return value.Trim();
        }

        /// <summary>
        /// Maps one application ID to a fixed human-readable text. The text is the source for
        /// GetShortName and GetDetailText, so its " (" and ")" placement decides what those return.
        /// An enum value with no case below, including any number cast to the enum without a
        /// matching member, throws.
        /// </summary>
        public static string GetDescription(this BFAPIAppIDEnum appId)
        {
            // Every case that returns assigns result, so the initial null never reaches the
            // caller; the only path without an assignment is the throwing default.
            string result = default(string);
            // Cases are grouped by product family. Order does not matter for matching, because C#
            // rejects duplicate case labels at compile time, so two enum members with the same
            // number could not both appear here.
            switch (appId)
            {
                // Many entries in this family end with a bracketed suffix after the parenthesised
                // part. GetShortName ignores it when a " (" comes first, but GetDetailText keeps
                // it after the ")".
                case BFAPIAppIDEnum.CheckCentral_Maui_GoogleAndroid_AzureHub:
                    result = "CheckCentral - MAUI (Microsoft Cross-Platform .NET) Android - Google AppCenter [YouSendIt API X-ApplicationID]";
                    break;
                case BFAPIAppIDEnum.CheckCentral_Xamarin_GoogleAndroid_AppCenter:
                    result = "CheckCentral - Xamarin Android - Google AppCenter [YouSendIt API X-ApplicationID]";
                    break;
                case BFAPIAppIDEnum.CheckCentral_Xamarin_WindowsUWP_AppCenter:
                    result = "CheckCentral - Xamarin Windows UWP - Google AppCenter [YouSendIt API X-ApplicationID]";
                    break;
                case BFAPIAppIDEnum.CheckCentral_Maui_AppleiOS_AzureHub:
                    result = "CheckCentral - MAUI (Microsoft Cross-Platform .NET) Apple iOS - Microsoft Azure AppCenter [YouSendIt API X-ApplicationID]";
                    break;
                case BFAPIAppIDEnum.CheckCentral_Xamarin_AppleiOS_AppCenter:
                    result = "CheckCentral - Xamarin Apple iOS - Microsoft Azure AppCenter [YouSendIt API X-ApplicationID]";
                    break;
                case BFAPIAppIDEnum.CheckCentral_Maui_WindowsUWP_AzureHub:
                    result = "CheckCentral - MAUI (Microsoft Cross-Platform .NET) Microsoft Windows UWP - Microsoft Azure AppCenter [YouSendIt API X-ApplicationID]";
                    break;
                case BFAPIAppIDEnum.CheckCentral_Xamarin_AmazonFireTV_ADM:
                    result = "CheckCentral - Xamarin Amazon FireTV - Amazon Device Messaging (ADM) [YouSendIt API X-ApplicationID]";
                    break;
                case BFAPIAppIDEnum.CheckCentral_Maui_Amazon_AzureHub:
                    result = "CheckCentral - MAUI (Microsoft Cross-Platform .NET) Microsoft Windows UWP - Microsoft Azure AppCenter [YouSendIt API X-ApplicationID]";
                    break;
                case BFAPIAppIDEnum.CheckCentral_Xamarin_GoogleAndroid_Firebase:
                    result = "CheckCentral - Xamarin Android - Google Firebase [YouSendIt API X-ApplicationID]";
                    break;
                case BFAPIAppIDEnum.CheckCentral_Native_GoogleAndroid:
                    result = "CheckCentral - Native Android (Java/Kotlin) - Google (Larkspur Labs GitLab) Generic [YouSendIt API X-ApplicationID]";
                    break;
                case BFAPIAppIDEnum.CheckCentral_Native_WindowsUWP:
                    result = "CheckCentral - Native Windows UWP (C#/.NET 8) - Microsoft Generic [YouSendIt API X-ApplicationID]";
                    break;
                case BFAPIAppIDEnum.CheckCentral_Native_AppleiOS:
                    result = "CheckCentral - Native Apple iOS (Objective-C/Swift) - Apple Generic [YouSendIt API X-ApplicationID]";
                    break;
                case BFAPIAppIDEnum.CheckCentral_Native_AppleiOS_AzureHub:
                    result = "CheckCentral - Native Apple iOS (Objective-C/Swift) - Microsoft Azure AppCenter [YouSendIt API X-ApplicationID]";
                    break;
                case BFAPIAppIDEnum.CheckCentral_ChromeExtension:
                    result = "CheckCentral - Google Chrome Extension (JavaScript) [YouSendIt API X-ApplicationID]";
                    break;
                case BFAPIAppIDEnum.CheckCentral_Online:
                    result = "YouSendIt Web-Client (JavaScript) [YouSendIt API X-ApplicationID]";
                    break;

                // Has no parenthesis, so both GetShortName and GetDetailText return this text
                // unchanged.
                case BFAPIAppIDEnum.CheckCentral_CustomerAPI:
                    result = "CheckCentral - Customer API";
                    break;

                case BFAPIAppIDEnum.LogFusion_Windows:
                    result = "LogFusion - Native Windows (C#/.NET Core 3.1, Forms, ClassicDesktop)";
                    break;

                // Matches the enum's zero value, so an uninitialised or default field maps to
                // "Unknown" and does not throw.
                case default(BFAPIAppIDEnum):
                    result = "Unknown";
                    break;

                // A plain word with no parenthesis, so all three text methods return "Test".
                case BFAPIAppIDEnum.Test:
                    result = "Test";
                    break;

                case BFAPIAppIDEnum.CalroRel_Windows:
                    result = "CalroRel - Native Windows (C#/.NET Core 3.1, Forms, ClassicDesktop)";
                    break;

                case BFAPIAppIDEnum.ClipboardFusion_Xamarin_WindowsUWP_AzureHub:
                    result = "ClipboardFusion - Xamarin Windows (C#/.NET Core 3.1, Forms, ClassicDesktop) - Microsoft Azure AppCenter";
                    break;
                case BFAPIAppIDEnum.ClipboardFusion_Xamarin_AppleiOS_AzureHub:
                    result = "ClipboardFusion - Xamarin Apple iOS - Microsoft Azure AppCenter";
                    break;
                case BFAPIAppIDEnum.ClipboardFusion_Xamarin_GoogleAndroid_AzureHub:
                    result = "ClipboardFusion - Xamarin Android (C#/.NET 8) - Google Firebase";
                    break;
                case BFAPIAppIDEnum.ClipboardFusion_Xamarin_AmazonFireTV_AzureHub:
                    result = "ClipboardFusion - Xamarin Amazon Fire TV - Microsoft Azure AppCenter";
                    break;

                case BFAPIAppIDEnum.ClipboardFusion_Native_Windows:
                    result = "ClipboardFusion - Native Windows (C#/.NET Core 3.1, Forms, ClassicDesktop)";
                    break;
                case BFAPIAppIDEnum.ClipboardFusion_Native_AppleiOS:
                    result = "ClipboardFusion - Native Apple iOS (Objective-C)";
                    break;
                case BFAPIAppIDEnum.ClipboardFusion_Native_GoogleAndroid:
                    result = "ClipboardFusion - Native Google Android (Java/Kotlin)";
                    break;
                case BFAPIAppIDEnum.ClipboardFusion_Native_WindowsUWP:
                    result = "ClipboardFusion - Native Microsoft Windows UWP (C#/.NET Core 3.1, UWP Apps)";
                    break;
                case BFAPIAppIDEnum.ClipboardFusion_Native_Linux:
                    result = "ClipboardFusion - Native GNU Linux (C#/.NET 8.0)";
                    break;
                case BFAPIAppIDEnum.ClipboardFusion_Native_AppleMacOS:
                    result = "ClipboardFusion - Native Apple MacOS/macOS (Objective-C)";
                    break;

                case BFAPIAppIDEnum.ClipboardFusion_Online:
                    result = "ClipboardFusion - Online (Web Browser, Angular 6, HTML 5, JavaScript ES5/ES6, TypeScript)";
                    break;
                case BFAPIAppIDEnum.ClipboardFusion_ChromeExtension:
                    result = "ClipboardFusion - Google Chrome Extension (JavaScript)";
                    break;

                case BFAPIAppIDEnum.CloudShow_Xamarin_WindowsUWP_AzureHub:
                    result = "CloudShow - Xamarin Windows Universal - Microsoft Azure AppCenter [YouSendIt API X-ApplicationID]";
                    break;
                case BFAPIAppIDEnum.CloudShow_Xamarin_AppleiOS_AzureHub:
                    result = "CloudShow - Xamarin Apple iOS - Microsoft Azure AppCenter [YouSendIt API X-ApplicationID]";
                    break;
                case BFAPIAppIDEnum.CloudShow_Xamarin_GoogleAndroid_AzureHub:
                    result = "CloudShow - Xamarin Android - Microsoft Azure AppCenter [YouSendIt API X-ApplicationID]";
                    break;
                case BFAPIAppIDEnum.CloudShow_Xamarin_GoogleAndroidTV_AzureHub:
                    result = "CloudShow - Xamarin Android TV - Microsoft Azure AppCenter [YouSendIt API X-ApplicationID]";
                    break;
                case BFAPIAppIDEnum.CloudShow_Xamarin_AmazonFireTV_AzureHub:
                    result = "CloudShow - Xamarin Amazon Fire TV - Microsoft Azure AppCenter [YouSendIt API X-ApplicationID]";
                    break;
                case BFAPIAppIDEnum.CloudShow_Xamarin_GoogleChromeOS_AzureHub:
                    result = "CloudShow - Xamarin Google Chrome OS - Microsoft Azure AppCenter [YouSendIt API X-ApplicationID]";
                    break;
                case BFAPIAppIDEnum.CloudShow_Xamarin_AppleMacOS_Unknown:
                    result = "CloudShow - Xamarin MacOS - Unknown [YouSendIt API X-ApplicationID]";
                    break;
                // The parenthesis here comes after " - ", so GetShortName returns "CloudShow -
                // Native Google Android -" with the trailing dash kept, since Trim removes only
                // whitespace.
                case BFAPIAppIDEnum.CloudShow_Native_GoogleAndroid:
                    result = "CloudShow - Native Google Android - (Marlowe) [YouSendIt API X-ApplicationID]";
                    break;
                case BFAPIAppIDEnum.CloudShow_Native_GoogleAndroidTV:
                    result = "CloudShow - Native Google Android TV - (Marlowe) [YouSendIt API X-ApplicationID]";
                    break;
                case BFAPIAppIDEnum.CloudShow_Native_AppleiOS:
                    result = "CloudShow - Native Apple iOS (Marlowe) [YouSendIt API X-ApplicationID]";
                    break;
                case BFAPIAppIDEnum.CloudShow_Native_GoogleChromeOS:
                    result = "CloudShow - Native Google Chrome OS - (Marlowe) [YouSendIt API X-ApplicationID]";
                    break;
                case BFAPIAppIDEnum.CloudShow_Native_AmazonFireTV_ADM:
                    result = "CloudShow - Native Amazon FireTV - Amazon Device Messaging (ADM) [YouSendIt API X-ApplicationID]";
                    break;
                case BFAPIAppIDEnum.CloudShow_NewClient_Windows:
                    result = "CloudShow - Native Windows (C#/.NET 3.1) [YouSendIt API X-ApplicationID]";
                    break;
                case BFAPIAppIDEnum.CloudShow_WindowsDotNet:
                    result = "CloudShow - Native Windows (OpenGL)";
                    break;
                case BFAPIAppIDEnum.CloudShow_NewClient_Linux:
                    result = "CloudShow - Native GNU Linux (C#/.NET 8.0, OpenGL) [YouSendIt API X-ApplicationID]";
                    break;
                case BFAPIAppIDEnum.CloudShow_Template:
                    result = "CloudShow - Template";
                    break;

                case BFAPIAppIDEnum.CloudShow_WebClient_SignalR:
                    result = "CloudShow - Web Client SignalR";
                    break;
                case BFAPIAppIDEnum.CloudShow_APIGetFileContent:
                    result = "CloudShow - API GetFileContent";
                    break;
                case BFAPIAppIDEnum.CloudShow_CustomerAPI:
                    result = "CloudShow - Customer API";
                    break;

                case BFAPIAppIDEnum.CloudShowManager_Xamarin_AmazonFire_AzureHub:
                    result = "CloudShow Manager - Xamarin Amazon Fire - Microsoft Azure AppCenter";
                    break;
                case BFAPIAppIDEnum.CloudShowManager_Xamarin_WindowsUWP_AzureHub:
                    result = "CloudShow Manager - Xamarin Windows UWP - Microsoft Azure AppCenter";
                    break;
                case BFAPIAppIDEnum.CloudShowManager_Xamarin_GoogleAndroid_AzureHub:
                    result = "CloudShow Manager - Xamarin Android - Microsoft Azure AppCenter";
                    break;
                case BFAPIAppIDEnum.CloudShowManager_Xamarin_AppleiOS_AzureHub:
                    result = "CloudShow Manager - Xamarin Apple iOS - Microsoft Azure AppCenter";
                    break;

                case BFAPIAppIDEnum.GarneNix_Windows:
                    result = "GarneNix - Native Windows (C#/.NET Core 3.1, WinForms) [YouSendIt API X-ApplicationID]";
                    break;

                case BFAPIAppIDEnum.VoiceBot_Windows:
                    result = "VoiceBot - Native Windows (C#/.NET Framework) [YouSendIt API X-ApplicationID]";
                    break;

                case BFAPIAppIDEnum.LockPic_WindowsPhone8:
                    result = "LockPic - Dr. Ellison's First App -  Native Windows Phone 8";
                    break;
                case BFAPIAppIDEnum.LockPic_WindowsUWP:
                    result = "LockPic - Dr. Ellison's Second App - Native Windows UWP (Universal Windows Platform)";
                    break;

                case BFAPIAppIDEnum.iTunesFusion_Windows:
                    result = "iTunesFusion - Native Windows Forms (C# .NET 8.0) [YouSendIt API X-ApplicationID]";
                    break;

                case BFAPIAppIDEnum.FileSeek_Windows:
                    result = "File Seek - Native Windows (C#/.NET 8, Forms, ClassicDesktop)";
                    break;

                case BFAPIAppIDEnum.WindowInspector_Windows:
                    result = "Window Inspector - Native Windows (C#/.NET 8, Forms, ClassicDesktop)";
                    break;

                case BFAPIAppIDEnum.TrayStatus_Windows:
                    result = "TrayStatus - Native Windows (C#/.NET 8, Forms, ClassicDesktop)";
                    break;

                case BFAPIAppIDEnum.ASPNETViewStateHelper_Windows:
                    result = "ASP.NET ViewState Helper - Native Windows";
                    break;

                // No parenthesis, so GetShortName and GetDetailText both return the full text.
                case BFAPIAppIDEnum.Website_WallpaperFusion_APITest:
                    result = "Test - WallpaperFusion API, Curl, PHP API REST Client";
                    break;

                case BFAPIAppIDEnum.Website_WallpaperFusion:
                    // GetShortName gives "WallpaperFusion Online", and GetDetailText gives
                    // everything inside the outer parentheses, including the inner bracketed part.
                    result = "WallpaperFusion Online (Browser - HTML5, CSS3, JavaScript ECMAScript 2019 [ES10])";
                    break;

                case BFAPIAppIDEnum.WallpaperFusion_AppleiOS:
                    result = "WallpaperFusion - Native Apple iOS";
                    break;
                case BFAPIAppIDEnum.WallpaperFusionMacro_Android:
                    result = "WallpaperFusion Macro - Native Apple Android";
                    break;
                case BFAPIAppIDEnum.WallpaperFusionCats_Android:
                    result = "WallpaperFusion Kittens - Native Apple Android";
                    break;
                case BFAPIAppIDEnum.WallpaperFusionAbstract_Android:
                    result = "WallpaperFusion Abstract - Native Apple Android";
                    break;
                case BFAPIAppIDEnum.WallpaperFusion_GoogleAndroid:
                    result = "WallpaperFusion - Native Google Android";
                    break;
                case BFAPIAppIDEnum.WallpaperFusionDogs_Android:
                    result = "WallpaperFusion Doggies - Native Google Android";
                    break;
                case BFAPIAppIDEnum.WallpaperFusionPuzzles_GoogleAndroid:
                    result = "WallpaperFusion Guide - Native Google Android";
                    break;
                case BFAPIAppIDEnum.WallpaperFusionPuzzles_AppleiOS:
                    result = "WallpaperFusion Guide - Native Apple iOS";
                    break;
                case BFAPIAppIDEnum.WallpaperFusionPuzzles_WebPlayer:
                    result = "WallpaperFusion Guide - Web Player (Legacy)";
                    break;
                case BFAPIAppIDEnum.WallpaperFusionPuzzles_Windows:
                    result = "WallpaperFusion Guide - Native Windows";
                    break;
                case BFAPIAppIDEnum.WallpaperFusionPuzzles_Linux:
                    result = "WallpaperFusion Guide - Native GNU Linux";
                    break;
                case BFAPIAppIDEnum.WallpaperFusionPuzzles_AppleMacOS:
                    result = "WallpaperFusion Guide - Native Apple MacOS/macOS";
                    break;
                case BFAPIAppIDEnum.WallpaperFusionPuzzles_Generic:
                    result = "WallpaperFusion Guide - Generic";
                    break;
                // The number in parentheses becomes the GetDetailText result, and GetShortName
                // gives "WallpaperFusion Guide - Unknown".
                case BFAPIAppIDEnum.WallpaperFusionPuzzles_UNKNOWN_600004:
                    result = "WallpaperFusion Guide - Unknown (600004)";
                    break;
                case BFAPIAppIDEnum.WallpaperFusionPuzzles_UNKNOWN_600005:
                    result = "WallpaperFusion Guide - Unknown (600005)";
                    break;
                case BFAPIAppIDEnum.WallpaperFusionPuzzles_WindowsUWP:
                    result = "WallpaperFusion Guide - Native Windows UWP";
                    break;
                case BFAPIAppIDEnum.WallpaperFusionTimeOfDay_Android:
                    result = "WallpaperFusion Time of Day - Native Google Android";
                    break;
                case BFAPIAppIDEnum.WallpaperFusionWeather_Android:
                    result = "WallpaperFusion Weather - Native Google Android";
                    break;

                // Reached by any value not listed above. The message includes appId.ToString(),
                // which for an undefined numeric value shows the number itself.
                default:
                    // Throws the base Exception type, so callers can catch it only with a general
                    // catch; both GetShortName and GetDetailText pass it on unchanged.
                    throw new Exception("Unknown API application ID: " + appId.ToString());
            }
            // Returned as built by the matching case, with no trimming, so the other two methods
            // do all the cutting and trimming.
            return result;
        }
    }
}
