/*
 * Hides and exposes a few UI state properties, maps each engine kind to a fixed GUID, reads which
 * WebView2 runtime versions are installed, builds an optional browser-argument string, and handles
 * WebView2 control events. The navigation, frame-navigation, navigation-completed and new-window
 * handlers all route into LocalDashboard through keyWasHandledGlobalHook.InvokeCustom. The
 * mouse-move and close-request handlers forward to the QIVD and aIV0 delegates. Every event
 * handler catches its exceptions and passes them to ReThrowExceptionWhenNotMainThread. The static
 * helpers use no instance state.
 */
using System.Linq;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using System.Windows.Forms;
using System.Windows.Threading;
using Microsoft.Win32;
using hIql.ts;
using uKmD.eKhh.CIh3;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using org.os1.OS478;
using System.Diagnostics.Eventing.Reader;
using BFWebViewEngineTypeEnum = hIql.gIaz.bncM;

namespace hIql;

public partial class gIaz : IDisposable {
   /// <summary>
   /// Hidden from the property grid, data binding and the editor, and never serialized by the
   /// designer; it only reads and writes qIVh.
   /// </summary>
   [Browsable(false)][Bindable(false)][ReadOnly(true)][DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)][EditorBrowsable(EditorBrowsableState.Never)] public fIgK monitorScale { get => qIVh; set => qIVh = value; }
   /// <summary>
   /// Same designer hiding as monitorScale, backed by MIV5.
   /// </summary>
   [ReadOnly(true)][DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)][Browsable(false)][Bindable(false)][EditorBrowsable(EditorBrowsableState.Never)] public AIeX localDashboard { get => MIV5; set => MIV5 = value; }
   /// <summary>
   /// Unlike the two properties above, this flag and the next two stay visible to the editor and
   /// default to false.
   /// </summary>
   [DefaultValue(false)][EditorBrowsable(EditorBrowsableState.Always)] public bool buttonContextMenusAreOpen { get => jIV3; set => jIV3 = value; }
   [DefaultValue(false)][EditorBrowsable(EditorBrowsableState.Always)] public bool actionButtonRenderingError { get => pIVi; set => pIVi = value; }
   [DefaultValue(false)][EditorBrowsable(EditorBrowsableState.Always)] public bool otherLanguageOrColorWarnings { get => yIVM; set => yIVM = value; }

   /// <summary>
   /// Ignores the scale argument and always returns NotFromBaseCall.
   /// </summary>
   public OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(fIgK monitorScale) {
      return NotFromBaseCall;
   }

   [zcq.Gca]
   public static Guid GetEngineId(BFWebViewEngineTypeEnum engineType) {
      switch (engineType) {
         case BFWebViewEngineTypeEnum.Default: return new Guid("01232A63-4EEA-41BD-9859-17C8F2F7FEF9");
         case BFWebViewEngineTypeEnum.All_Settings_Troubleshooting: return new Guid("E4F3F721-675C-41B8-A630-BA863597F739");
         case BFWebViewEngineTypeEnum.All_Settings_OurApps: return new Guid("11B0BF8E-0605-4DC8-8F58-A5582E01D1A3");
         case BFWebViewEngineTypeEnum.Lm_OcrPdfToPng: return new Guid("C219210A-D723-40F9-B05E-93E8BAC6BC61");
         case BFWebViewEngineTypeEnum.Lm_ReportGeneration: return new Guid("C29DE53B-ED83-4D59-BC14-9F12AE4A2CD1");
         case BFWebViewEngineTypeEnum.CalroRel_WallpaperFusion: return new Guid("3CBCC603-20D7-4AE3-AF5D-9F96DE5C39CE");
         case BFWebViewEngineTypeEnum.CalroRel_WallpaperLoadImage: return new Guid("4DF554C0-B7A6-41BC-8EA9-E6ABECF9B6CD");
         case BFWebViewEngineTypeEnum.CalroRel_WebBrowserProxyNativeWindow: return new Guid("9F9C9D08-7556-4FCC-A545-1AD0FA08C500");
         case BFWebViewEngineTypeEnum.CalroRel_WallpaperSource: return new Guid("5B44DC3F-532E-478D-A226-59D63C253158");
         case BFWebViewEngineTypeEnum.CalroRel_WallpaperImageSourcePlugin: return new Guid("7A3F8208-5ADF-41D5-B3F9-E4E54A388A17");
         case BFWebViewEngineTypeEnum.CalroRel_Dropbox: return new Guid("EA377363-6223-4C16-B79C-F28E6C09BF24");
         case BFWebViewEngineTypeEnum.CalroRel_Flickr: return new Guid("1BB4B8F4-7867-4F99-B8EE-278E272FC080");
         case BFWebViewEngineTypeEnum.CalroRel_SmugMug: return new Guid("2A9BDFD8-923A-4DBE-AD46-A29B423D7902");
         case BFWebViewEngineTypeEnum.CalroRel_Unsplash: return new Guid("8B159B08-2246-46F4-B395-3C8A5FF946EF");
         case BFWebViewEngineTypeEnum.CalroRel_Reddit: return new Guid("38F16256-8517-4DB4-88C8-916CFD28DD35");
      }

      // Reached for any value the switch does not list, such as an integer cast to the enum.
      throw new Exception("Missing BFWebViewEngineTypeEnum enum value in gIghe.GetEngineId " + engineType);
   }

   /// <summary>
   /// All three out values are assigned on every path, including the failure path.
   /// </summary>
   public static void GetInstalledWebView2Versions(out List<Version> installedVersionsFromRegistry, out Version versionReferencedAssembly, out Version? versionFromEnvironment) {
      try {
         installedVersionsFromRegistry = new List<Version>();
         // Four sources are checked: the EdgeUpdate client key's "pv" value and the uninstall
         // entry's DisplayVersion, each under LocalMachine and then CurrentUser.
         installedVersionsFromRegistry.AddIfUniqueAndNonNull(aNEG.TryParse(DirectNShellRegistryTools.ReadValueString(BFRegistryHiveEnum.LocalMachine, @"SOFTWARE\Wow6432Node\Microsoft\EdgeUpdate\Clients\" + WBF1.webviewClsid, "pv", false)));
         installedVersionsFromRegistry.AddIfUniqueAndNonNull(aNEG.TryParse(DirectNShellRegistryTools.ReadValueString(BFRegistryHiveEnum.LocalMachine, @"Software\Microsoft\Windows\CurrentVersion\Uninstall\Microsoft EdgeWebView", "DisplayVersion", false)));
         installedVersionsFromRegistry.AddIfUniqueAndNonNull(aNEG.TryParse(DirectNShellRegistryTools.ReadValueString(BFRegistryHiveEnum.CurrentUser, @"SOFTWARE\Microsoft\EdgeUpdate\Clients\" + WBF1.webviewClsid, "pv", false)));
         installedVersionsFromRegistry.AddIfUniqueAndNonNull(aNEG.TryParse(DirectNShellRegistryTools.ReadValueString(BFRegistryHiveEnum.CurrentUser, @"Software\Microsoft\Windows\CurrentVersion\Uninstall\Microsoft EdgeWebView", "DisplayVersion", false)));
         // Version's comparison orders the list ascending, so the highest registry version ends up
         // last.
         installedVersionsFromRegistry.Sort();

         // If no runtime is found, this call throws, and the catch below then discards the
         // registry list as well.
         versionFromEnvironment = aNEG.TryParse(CoreWebView2Environment.GetAvailableBrowserVersionString());

         // Reads the file version of the WebView2 core assembly found in the base directory.
         lIcn.GetFileVersion(lIcn.Combine(lIcn.GetBaseDir(), "Microsoft.Web.WebView2.Core.dll"), out versionReferencedAssembly);
      }
      catch (Exception e2) {
         // A failure resets every output, so callers get an empty list and two nulls rather than
         // partial results.
         Debug.ThrowIfTestAssemblyRequired(e2);
         installedVersionsFromRegistry = new List<Version>();
         versionReferencedAssembly = null;
         versionFromEnvironment = null;
      }
   }

   [zcq.Gca]
   private static string? BuildBrowserArguments(BFData bfData, bool includePathArgument, bool includeFirstSwitch, bool includeSecondSwitch) {
      // When qIVk.PnDx() reports true, no arguments are produced at all.
      if (qIVk.PnDx())
         return null;

      string arguments = MIV1.PnDx();
      // If the configured string matches the single listed token, ignoring case, the caller gets
      // null instead of arguments.
      if (qMW.QM4.EqualsOrdinalIgnoreCase(arguments, new[] { "" }))
         return null;
      // Any other non-empty configured string replaces the built arguments, so the three flags are
      // then ignored.
      if (arguments.Length > 0)
         return arguments;

      // Pieces are appended in a fixed order: the base part, the first switch, the second switch
      // and then the path.
      var builder = new StringBuilder();
      builder.Append("");
      if (includeFirstSwitch)
         builder.Append("");
      if (includeSecondSwitch)
         builder.Append("");
      if (includePathArgument) {
         string path = GetArgumentsPath(bfData);
         // The path is appended whether or not this check passes; a passing check only adds the
         // QITM logging call.
         if (lIcn.sIcU(path, false))
            BFDataFileHandlers.BFDataLogging.QITM(path, lIcn.YIcQ(path));
         builder.Append($"{path}");
      }
      return EVDADOR.StringBuilderExtensions.MZe(builder);
   }

   private void CoreWebView2_ClientCertificateRequested(object? sender, CoreWebView2ClientCertificateRequestedEventArgs e) {
   }

   private void CoreWebView2_NavigationStarting(object? sender, CoreWebView2NavigationStartingEventArgs e) {
      try {
         // Passes the target URI into LocalDashboard as a label string.
         keyWasHandledGlobalHook?.InvokeCustom("", "", cosito.QSM(5m), true, () => LocalDashboard("e.Uri=" + e.Uri));
      }
      catch (Exception e10) {
         e10.ReThrowExceptionWhenNotMainThread("");
      }
   }

   private void CoreWebView2_FrameNavigationStarting(object? sender, CoreWebView2NavigationStartingEventArgs e) {
      try {
         // Frame navigations report the same way as top-level ones.
         keyWasHandledGlobalHook?.InvokeCustom("", "", cosito.QSM(5m), true, () => LocalDashboard("e.Uri=" + e.Uri));
      }
      catch (Exception e11) {
         e11.ReThrowExceptionWhenNotMainThread("");
      }
   }

   private void CoreWebView2_NavigationCompleted(object? sender, CoreWebView2NavigationCompletedEventArgs e) {
      try {
         // Canceled navigations are only traced; they do not count as failures and do not refresh
         // the dashboard.
         if (e.WebErrorStatus == CoreWebView2WebErrorStatus.OperationCanceled) {
            Debug.Trace("CoreWebView2WebErrorStatus.OperationCanceled: " + GetDocumentUrl(), inLogLevel:L1_Important);
            return;
         }
         // Other failures raise Debug.Fail and skip the dashboard update.
         if (!e.IsSuccess) {
            Debug.Fail("e.WebErrorStatus=" + e.WebErrorStatus + " TODO: Better Fix or Error Handling: " + GetDocumentUrl());
            return;
         }
         // Only a successful navigation reaches this point; it passes the LocalDashboard method
         // group itself instead of a lambda with a URI.
         keyWasHandledGlobalHook?.InvokeCustom("", "", cosito.QSM(5m), true, LocalDashboard);
      }
      catch (Exception e12) {
         e12.ReThrowExceptionWhenNotMainThread("");
      }
   }

   private void CoreWebView2_NewWindowRequested(object? sender, CoreWebView2NewWindowRequestedEventArgs e) {
      try {
         // In fail-fast mode, setting Handled stops WebView2 from opening its own popup window,
         // and the URI is opened externally instead.
         if (IsFailFastModeEx()) {
            e.Handled = true;
            WIth.SafeOpenUrlString(BFData.TIsX, e.Uri, BFWebOpenUrlSleepModeEnum.SleepAfterOpeningUrl);
         } else
            keyWasHandledGlobalHook?.InvokeCustom("", "", cosito.QSM(5m), true, () => LocalDashboard("e.Uri=" + e.Uri));
      }
      catch (Exception e13) {
         e13.ReThrowExceptionWhenNotMainThread("");
      }
   }


   private void WebViewUITHREADONLY_MouseMove(object? sender, MouseEventArgs e) {
      try {
         // Forwards only the cursor location, and does nothing when no QIVD listener is set.
         QIVD?.Invoke(e.Location);
      }
      catch (Exception e14) {
         e14.ReThrowExceptionWhenNotMainThread("");
      }
   }

   private void CoreWebView2_WindowCloseRequested(object? sender, object e) {
      try {
         // The close request's argument is not used; the aIV0 callback is invoked only if it is
         // set.
         aIV0?.Invoke();
      }
      catch (Exception e15) {
         e15.ReThrowExceptionWhenNotMainThread("");
      }
   }
}
