/*
 * Holds branding state, a cached authenticated user, and the Windows audio-endpoint notification
 * hookup, and renders the base image for an about screen. BrandingLoad either takes a forced
 * branding ID and clears the other branding fields, or passes the path of Branding.txt to
 * BrandingLoadWorker. AIf0 and tIfA keep the branding assembly ID in step with a current-user
 * registry value. RegisterAudioNotificationCallbackUITHREADONLY and
 * UnRegisterAudioNotificationCallbackUITHREADONLY share the AudioNotificationClient field, and the
 * first of them refreshes the audio device cache through UpdateCachedAudioDevicesDONOTUSE. Most
 * methods log exceptions with dITI.wITl.VITc and swallow them.
 */
using System;
using System.Drawing;

namespace zIfU
{
    public partial class BFData : IDisposable
    {
        /// <summary>
        /// Zero means not read yet. AIf0 treats only positive values as cached, so a stored 0 sends
        /// every call back to the registry.
        /// </summary>
        private int brandingAssemblyID;
        /// <summary>
        /// uIfR returns this user while it reports IsUserLoaded, and sets the field to null once it
        /// does not.
        /// </summary>
        internal ElvoRio.BFAPIUser JIK7;
        public readonly hIMT.TIMd<BFData.VEwP> eIKJ;
        /// <summary>
        /// Holds the callback object passed to RegisterEndpointNotificationCallback. While it is
        /// non-null, the unregister method has something to remove.
        /// </summary>
        private BFData.WEp6 audioNotificationClient;
        /// <summary>
        /// Guid.Empty stands for no branding, and WIfK tests for exactly that.
        /// </summary>
        private Guid brandingID;
        private bool brandingLoaded;
        /// <summary>
        /// Set only when BrandingLoad is given a non-empty forced ID.
        /// </summary>
        private bool brandingOverridden;
        private string brandingName;
        private string brandingInfo;
        private string brandingLogoAboutURL;
        private Bitmap brandingBitmap;
        private Bitmap brandingAboutBitmap;
        private UTv.xTF.KEiY wIK1;
        private UTv.xTF.KEiY CIKw;
        private UTv.xTF.KEiY WIKp;
        private UTv.xTF.KEiY OIKe;
        private BFData.rEpF LIKa;
        private static readonly System.Threading.ThreadLocal<bool> cIKq;
        private static Guid xIKV;
        private static ElvoRio.BFPublicEnums.BFProductID EIKt;
        private readonly ElvoRio.BFPublicEnums.BFProductID MIK8;
        private static BFData SIKx;
        internal static readonly UIiP.GIiG hIKo;
        internal static readonly System.Collections.Generic.List<GarneNix.NativeWindows.NativeWindowBase> PIKG;
        public static BFData.JEp2 JIKP;
        public static BFData.sEpU CIKb;
        public readonly pI31.fI3k eIKz;
        public readonly pI31.fI3k RIOl;
        private readonly System.Threading.Timer SIOI;
        public readonly Guid YIOj;
        public readonly int pIOE;
        public readonly uint NIOn;
        public readonly uint VIOc;
        public readonly string qIOY;
        private bool YIO6;
        private BFData.BEpX cIOd;
        private uint zIOX;
        public uint BIOT;
        private object aIO2;
        private string NIOU;
        public static System.Threading.ThreadLocal<object> uIOS;
        private System.Threading.Thread gIOg;
        private static ElvoRio.BFPoint zIOF;
        private System.Text.Encoding OIOv;
        private yR9.wRA mIOr;
        private LI1q.HI1a RIOH;
        private aIRq.lIRa QIOQ;
        private aIvs.pIvf sIOL;
        private wIdH.VIdr JIO4;
        private Wgb.ugP fIOW;
        private dHj.dHI tIOu;
        private GarneNix.CommandLine.AppCommandLine kIOD;
        private WindowHelper.WindowHandleCache vIOC;
        private UIa5.hIah pIO0;
        private IIaM.pIai eIOA;
        private BFData.eEp9 jIO9;
        private mITB.pITs XIOR;
        private tImq.FIma IION;
        public Icon lIOf;
        internal readonly DIml.FIyz MIOs;
        private readonly YIyE.jIyj jIOB;
        public readonly YIyE.jIyj QIOK;
        public string uIOO;
        public DateTime IIO7;
        public ElvoRio.BFPublicEnums.BFLicenseProEnum jIOJ;
        public ElvoRio.BFPublicEnums.BFLicenseKeyStatusEnum RIOh;
        public readonly ElvoRio.BFPublicEnums.BFLicenseCheckListEnum iIO5;
        public readonly YIyE.jIyj uIO3;
        public readonly YIyE.jIyj jIOi;
        private static iUl.C2z mIOM;
        private static readonly string EIOZ;
        private readonly string zIOy;
        private readonly string lIOm;
        private static bool vIOk;
        private static readonly System.Threading.ManualResetEvent mIO1;
        private static bool YIOw;
        private static readonly System.Threading.ManualResetEvent NIOp;
        private BFData.OEpT NIOe;
        private BFData.sEpS TIOa;
        private BFData.DEpv QIOq;
        internal static System.Threading.ThreadLocal<ValtaRel.ThemedForm> bIOV;
        public XtK.CtB VIOt;
        internal readonly System.Collections.Generic.List<ES6.iSY> NIO8;
        private readonly pI31.fI3k XIOx;
        public readonly hIMT.TIMd<BFData.iEpQ> WIOo;
        private readonly UIiP.GIiG BIOG;
        private Random DIOP;
        internal GarneNix.Tray.TrayNotifyIcon MIOb;
        internal GarneNix.Tray.TrayNotifyIcon.FnU3 lIOz;
        internal GarneNix.Tray.TrayNotifyIcon.FnU3 yI7l;
        private readonly pI31.fI3k lI7I;
        private static BFData KnPk;

        /// <summary>
        /// Draws the background, the logo at the top right and a single-line title at the top left.
        /// The out parameters report the layout so that callers can draw more on the image. Suppose
        /// scaling leaves values unchanged, the width is 600 and the logo padding is zero. The gap
        /// is 20 and the margin 10, so the logo's x is 600-10-128-20 = 442 and its y is 30. The
        /// text space is 600-120-128 = 352 wide and half the logo's height, 64, tall.
        /// </summary>
        [zcq.Gca]
        internal VALLATRO.KYu BuildAboutImageBase(hIgO.fIgK monitorScale, tImq.FIma logoImageSvg, ElvoRio.BFSize sizeScaled, int roundedCornerRadiusUnscaled,
            out SkiaSharp.SKColor colourBackground, out int gapSizeScaled, out int titleHeightScaled, out ElvoRio.BFRectangle rectLogo, out ElvoRio.BFSize textSize)
        {
            try
            {
                // Gap between the edges, the logo and the text, given in unscaled units.
                gapSizeScaled = BFData.ScaleForMonitor(monitorScale, 20);

                int margin = BFData.ScaleForMonitor(monitorScale, 10);  //margin applied to logo to allow for corner rounding on top of it

                VALLATRO.KYu imgFull = VALLATRO.KYu.FromNewBlankImage(sizeScaled.Width, sizeScaled.Height, true);
                using (VALLATRO.KYu.rE3p canvas = imgFull.zYN(null))
                {
                    colourBackground = U6d.d66.b6T(kW4.DWL.BW0(true, false, false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.Dark));
                    // A positive radius fills a rounded rectangle covering the whole image. Zero
                    // or a negative radius clears the entire canvas to the background colour.
                    if (roundedCornerRadiusUnscaled > 0)
                        canvas.DrawFilledRectangle(colourBackground, new ElvoRio.BFRectangle(0, 0, imgFull.Width, imgFull.Height), BFData.ScaleForMonitor(monitorScale, roundedCornerRadiusUnscaled), true);
                    else
                        canvas.Clear(colourBackground);

                    // The SVG logo is rendered as a square that is 128 units wide after scaling.
                    VALLATRO.KYu logoImage = logoImageSvg.JIm8(new ElvoRio.BFSize(BFData.ScaleForMonitor(monitorScale, 128)));

                    System.Windows.Forms.Padding logoPadding = logoImage.GetBitmapPadding(); //Icon files might have transparent padding in their images. here we compensate for this so that we can align properly

                    // The logo sits in from the right edge by the margin plus the gap, and down
                    // from the top by the same amount. It is then moved right by the image's right
                    // padding and up by its top padding, so the visible pixels line up rather than
                    // the bitmap bounds.
                    rectLogo = new ElvoRio.BFRectangle(imgFull.Width - margin - logoImage.Width - gapSizeScaled + logoPadding.Right, gapSizeScaled + margin - logoPadding.Top,
                        logoImage.Width, logoImage.Height);

                    canvas.DrawBitmap(logoImage, rectLogo);

                    // The text area excludes six gaps and the logo width, and it is half as tall
                    // as the logo rectangle.
                    ElvoRio.BFSize textSpace = new ElvoRio.BFSize(imgFull.Width - gapSizeScaled * 6 - logoImage.Width, rectLogo.Height / 2);
                    // Picks a bold font size whose maximum is the scaled value of 100 and at which
                    // the branding text fits textSpace. Anything this throws lands in the catch
                    // below.
                    TmU.Am2 descFont = canvas.CalculateBestFontSizeTHROWS(TmU.Am2.LEyd.Bold, textSpace, 0,
                        BFData.ScaleForMonitor(monitorScale, 100), mINw.rIN1.PIfn(ProductID, "BrandingLoad"));
                    // Truncated to an int. For example, an Nmv of 30 gives a title height of 42.
                    titleHeightScaled = (int)(descFont.Nmv * 1.4m);
                    g6D.W6u textPaintViaRichText = new g6D.W6u(g6D.W6u.UE3P.Near, g6D.W6u.UE3P.Near, g6D.W6u.uE3b.SingleLineWithEllipsisEnd, false);

                    // The text is measured against textSpace, but it is drawn into a wider
                    // rectangle: the full width minus two gaps, with the logo's height.
                    textSize = canvas.ME38(mINw.rIN1.PIfn(ProductID, "BrandingLoad"), descFont, textSpace, textPaintViaRichText.u6i(), out _);
                    canvas.DrawString(mINw.rIN1.PIfn(ProductID, "BrandingLoad"), descFont, U6d.d66.b6T(kW4.DWL.FWD(true, false, false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.Dark)), new ElvoRio.BFRectangle(gapSizeScaled, gapSizeScaled, imgFull.Width - gapSizeScaled * 2, logoImage.Height), textPaintViaRichText);
                }

                return imgFull;
            }
            catch (Exception ex)
            {
                // Every out parameter must be assigned before returning, so the failure path fills
                // in black, zeros and defaults.
                dITI.wITl.VITc("", ex);
                colourBackground = SkiaSharp.SKColors.Black;
                gapSizeScaled = titleHeightScaled = 0;
                rectLogo = default;
                textSize = default;
                // A fallback image replaces the partly drawn one.
                return VALLATRO.KYu.dYC(true);
            }
        }

        [zcq.Gca]
        private static int ScaleForMonitor(hIgO.fIgK monitorScale, int value)
        {
            // The call passes true as its last argument.
            return YIBH().IUE(monitorScale, value, true);
        }

        /// <summary>
        /// Returns the cached positive ID. Otherwise it reads BrandingAssemblyID from the
        /// current-user key with a default of 0, and through tIfA it also writes the value back.
        /// </summary>
        public int AIf0()
        {
            if (brandingAssemblyID > 0)
                return brandingAssemblyID;

            tIfA(DirectNShell.Registry.DirectNShellRegistryTools.JI7D(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77(), "BrandingAssemblyID", 0, false));
            return brandingAssemblyID;
        }

        internal void tIfA(int value)
        {
            // Negative values are clamped. For example, -5 is stored and cached as 0.
            if (value < 0)
                value = 0;

            brandingAssemblyID = value;

            // The value is stored as a string value kind, not as a DWORD.
            DirectNShell.Registry.DirectNShellRegistryTools.WriteValue(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77(), "BrandingAssemblyID", o5T.t5X.e52(brandingAssemblyID, null), Microsoft.Win32.RegistryValueKind.String);
        }

        #region Authenticated User Token
        /// <summary>
        /// Returns an empty user ("", 0, Guid.Empty) when no valid authenticated data is saved,
        /// when a freshly built user fails to load, or when the cached user is no longer loaded.
        /// </summary>
        public ElvoRio.BFAPIUser uIfR()
        {
            if (!TcT.zcX.HasValidAuthenticatedDataSaved)
                return new ElvoRio.BFAPIUser("", 0, Guid.Empty);

            if (JIK7 == null)
            {
                // Built from the saved authenticated data on each call while JIK7 is null. This
                // path does not assign the result to JIK7.
                ElvoRio.BFAPIUser newLicenceHolder = new ElvoRio.BFAPIUser(TcT.zcX.WcD(), TcT.zcX.LcW(), TcT.zcX.acL());
                if (!newLicenceHolder.IsUserLoaded)
                    return new ElvoRio.BFAPIUser("", 0, Guid.Empty);

                return newLicenceHolder;
            }

            if (JIK7.IsUserLoaded)
                return JIK7;

            JIK7 = null; //licence saved no longer valid
            return new ElvoRio.BFAPIUser("", 0, Guid.Empty);
        }
        #endregion

        #region Audio Device Stuff
        private BFData.WEp6 AudioNotificationClient
        {
            get
            {
                return audioNotificationClient;
            }
            set
            {
                audioNotificationClient = value;
            }
        }

        /// <summary>
        /// Refreshes the audio device cache inline first and then registers a new callback object
        /// with a freshly created device enumerator. Failures are logged, not thrown.
        /// </summary>
        internal void RegisterAudioNotificationCallbackUITHREADONLY()
        {
            try
            {
                UpdateCachedAudioDevicesDONOTUSE("Tell CSCore to notify us - INIT", true, false);

                ElvoRio.BFNativeInterfaces.IMMDeviceEnumerator enumerator = new ElvoRio.BFNativeInterfaceHelpers.CMMDeviceEnumerator() as ElvoRio.BFNativeInterfaces.IMMDeviceEnumerator;
                // The `as` cast gives null when the created COM object does not expose
                // IMMDeviceEnumerator.
                if (enumerator == null)
                    throw new Exception("Failed to create hardware enumerator");

                // The field is set before registration, so it holds the object even if the
                // registration result is rejected.
                AudioNotificationClient = new BFData.WEp6(this);
                Melvorix.ExceptionHelper.RsC(enumerator.RegisterEndpointNotificationCallback(AudioNotificationClient), "", "");
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex);
            }
        }
        internal void UnRegisterAudioNotificationCallbackUITHREADONLY()
        {
            try
            {
                // Nothing has been registered, so there is nothing to remove.
                if (AudioNotificationClient == null)
                    return;

                ElvoRio.BFNativeInterfaces.IMMDeviceEnumerator enumerator = new ElvoRio.BFNativeInterfaceHelpers.CMMDeviceEnumerator() as ElvoRio.BFNativeInterfaces.IMMDeviceEnumerator;
                if (enumerator == null)
                    throw new Exception("Failed to create hardware enumerator");
                Melvorix.ExceptionHelper.RsC(enumerator.UnregisterEndpointNotificationCallback(AudioNotificationClient), "", "");

                // The field is cleared only if the unregister call completes without throwing.
                // After an exception it keeps the old object.
                AudioNotificationClient = null;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex);
            }
        }
        /// <summary>
        /// The work is carried by the BFData.ib object, so the reason string travels with the update
        /// into the thread pool.
        /// </summary>
        public void UpdateCachedAudioDevicesDONOTUSE(string reason, bool updateOnBackgroundThread = true, bool forceUpdateEvenIfMonitorSetIsBusy = false)
        {
            // The reason goes into the ib object along with this instance, so a pooled update can
            // still log it.
            BFData.ib audioUpdate = new BFData.ib();
            audioUpdate.aiu = this;
            audioUpdate.reason = reason;

            try
            {
                // When this check fails, no update is scheduled.
                if (!Wct.ncV.xco())
                    return;

                // Unless forced, any update requested while either monitor check is true is logged
                // as postponed. The method then returns without scheduling or queuing anything.
                if (!forceUpdateEvenIfMonitorSetIsBusy)
                    if (SIQ3.uIQ5.LIQy() || SIQ3.uIQ5.oIQ1())  //wait until monitor switching stops
                    {
                        dITI.wITl.VITc("Postponing audio updates because we are busy switching monitors: " + audioUpdate.reason, null, ElvoRio.BFPublicEnums.BFLogModeEnum.Warn);
                        return;
                    }

                dITI.wITl.VITc("Direct updates: " + audioUpdate.reason, null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail);

                // An inline run blocks the caller until aiv finishes. Otherwise aiv is handed to
                // the thread pool under a descriptive name.
                if (!updateOnBackgroundThread)
                    audioUpdate.aiv();
                else
                    EIsh().AddThreadPooled(new UTv.xTF.KEiY(audioUpdate.aiv), "Update cached audio devices: " + audioUpdate.reason);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex);
            }
        }
        #endregion

        /// <summary>
        /// True whenever the branding ID is not Guid.Empty.
        /// </summary>
        public bool WIfK()
        {
            return wIf7() != Guid.Empty;
        }

        public Guid wIf7()
        {
            return brandingID;
        }

        private void SetBrandingID(Guid value)
        {
            brandingID = value;
        }

        public bool QIf5()
        {
            return brandingLoaded;
        }

        private void SetBrandingLoaded(bool value)
        {
            brandingLoaded = value;
        }

        public bool WIfM()
        {
            return brandingOverridden;
        }

        private void SetBrandingOverridden(bool value)
        {
            brandingOverridden = value;
        }

        public string QIfm()
        {
            return brandingName;
        }

        private void SetBrandingName(string value)
        {
            brandingName = value;
        }

        public string sIfw()
        {
            return brandingInfo;
        }

        private void SetBrandingInfo(string value)
        {
            brandingInfo = value;
        }

        public string BrandingLogoAboutURL
        {
            get
            {
                return brandingLogoAboutURL;
            }
            private set
            {
                brandingLogoAboutURL = value;
            }
        }


        public Bitmap RIf8
        {
            get
            {
                return brandingBitmap;
            }
            private set
            {
                brandingBitmap = value;
            }
        }

        public Bitmap PIfG
        {
            get
            {
                return brandingAboutBitmap;
            }
            private set
            {
                brandingAboutBitmap = value;
            }
        }



        /// <summary>
        /// A non-empty forced ID marks the branding as overridden and loaded, and it empties the
        /// name, info, URL and both bitmaps. Once the ID is set, WIfK is true, so the method
        /// returns there. BrandingLoadWorker therefore runs only when forceBrandingID is
        /// Guid.Empty.
        /// </summary>
        private void BrandingLoad(Guid forceBrandingID)
        {
            try
            {
                if (forceBrandingID != Guid.Empty)
                {
                    SetBrandingOverridden(true);

                    SetBrandingID(forceBrandingID);

                    SetBrandingLoaded(true);
                    SetBrandingName("");
                    SetBrandingInfo("");
                    BrandingLogoAboutURL = "";
                    RIf8 = null;
                    PIfG = null;

                    if (WIfK())
                        return;
                }

                // The path is Branding.txt inside the directory that gIcd returns.
                BrandingLoadWorker(bIcc.lIcn.Combine(bIcc.lIcn.gIcd(), "Branding.txt"));
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex);
                // Resetting the ID makes WIfK report no branding after a failed load.
                SetBrandingID(Guid.Empty);
            }
        }

    }
}
