/*
 * Holds the static state and helper logic for BFData around the free-license tray reminder,
 * network and audio device caches, and push notifications. The reminder method runs a fixed chain
 * of guard checks and stops at the first one that applies. If none applies, it writes the current
 * UTC time to the current user's registry and shows a tray notification whose click handler opens
 * a product link. Network events, audio endpoint callbacks and empty-cache reads all call the
 * UpdateCached...DONOTUSE refresh methods. The nested holder classes keep the cached arrays and
 * lists. eEp9 wraps one push-notification object, which must be set up before its other members
 * return real values.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.Win32;

namespace zIfU
{
    public partial class BFData : IDisposable
    {
        /// <summary>
        /// Runs once per process, before the first use of any static member. Each ThreadLocal gives
        /// every thread its own copy, starting at false or null, so a value set on one thread is
        /// not seen on another.
        /// </summary>
        static BFData()
        {
            FnLg.znLS.zY7Q();
            cIKq = new ThreadLocal<bool>(() => false);
            xIKV = Guid.Empty;
            EIKt = ElvoRio.BFPublicEnums.BFProductID.NULL;
            SIKx = null;
            hIKo =
                new UIiP.GIiG(
                    InH5.AnHh.KnQX(unchecked(1386257124 - -533833881) ^ 1148717109 ^ BnLs.inLf.pn4Q.znWL),
                    null,
                    false,
                    true
                    );
            PIKG = new List<GarneNix.NativeWindows.NativeWindowBase>();
            JIKP = null;
            CIKb = null;
            uIOS = new ThreadLocal<object>(() => null);
            zIOF = ElvoRio.BFPoint.Empty;
            mIOM = new iUl.C2z(InH5.AnHh.KnQX(-1031070423 ^ -1222125356 ^ BnLs.inLf.pn4Q.RnLJ));
            EIOZ = mINw.rIN1.iIfc(pIsl(), "", true);
            vIOk = false;
            // Both events start unsignaled, so any thread waiting on them blocks until some code
            // calls Set.
            mIO1 = new ManualResetEvent(false);
            YIOw = false;
            NIOp = new ManualResetEvent(false);
            bIOV = new ThreadLocal<ValtaRel.ThemedForm>(() => null);
        }

        /// <summary>
        /// Guards are checked in order, and each one that applies logs at detailed level and
        /// returns, so at most one reason is logged per call. Any exception is caught and logged at
        /// important level, so the caller never sees it. An exception can end the call after the
        /// timestamp is written, leaving the reminder recorded as shown.
        /// </summary>
        internal void TrayIconShowFreeLicenseReminderIfNeededUITHREADONLY()
        {
            try
            {
                if (!pIKF())
                {
                    dITI.wITl.VITc(InH5.AnHh.KnQX(1884340331 ^ 1834752958 ^ BnLs.inLf.pn4Q.HnLV), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L2_Detailed, true, true);
                    return;
                }

                if (!mINw.rIN1.eINz(ProductID))
                {
                    dITI.wITl.VITc(InH5.AnHh.KnQX(-230338834 ^ -138374089 ^ BnLs.inLf.pn4Q.LnL5), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L2_Detailed, true, true);
                    return;
                }

                if (QIBz())
                {
                    dITI.wITl.VITc(InH5.AnHh.KnQX(-1903482288 ^ -67766156 ^ BnLs.inLf.pn4Q.cn4i), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L2_Detailed, true, true);
                    return;
                }

                // The argument 15 is passed to eIKz.HI3x as given; when the check is true, the log
                // text has eIKz.WIid() appended to it.
                if (eIKz.HI3x(15L))
                {
                    dITI.wITl.VITc(InH5.AnHh.KnQX(-476038363 ^ -1155581867 ^ BnLs.inLf.pn4Q.XnLw) + eIKz.WIid(), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L2_Detailed, true, true);
                    return;
                }

                // A real-time registry setting is built with no caching and no value loaded in the
                // constructor, so PnDx reads its current state at this moment.
                if (new YIyE.jIyj(ElvoRio.BFPublicEnums.BFSettingModeEnum.Registry_RealTime, null, "", InH5.AnHh.KnQX(-1141904921 ^ -1934469889 ^ BnLs.inLf.pn4Q.InWD), false, false, ElvoRio.BFPublicEnums.BFOSVersionEnum.Win10, ElvoRio.BFPublicEnums.BFSettingCacheModeEnum.NoCaching, ElvoRio.BFPublicEnums.BFSettingLoadValueInConstructorEnum.NoAutoLoadValue).PnDx())
                {
                    dITI.wITl.VITc(InH5.AnHh.KnQX(-1425942415 ^ -1335804032 ^ BnLs.inLf.pn4Q.qnWE), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L2_Detailed, true, true);
                    return;
                }

                if (nTH.OTr.vTQ())
                {
                    dITI.wITl.VITc(InH5.AnHh.KnQX(-1231605120 ^ -1963454288 ^ BnLs.inLf.pn4Q.SnW4), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L2_Detailed, true, true);
                    return;
                }

                // Reads the last-reminder value from the current user's key with 0 as the default,
                // then converts it to a DateTime; DateTime.MinValue is taken to mean no earlier
                // reminder is recorded, so the 30-day check is skipped.
                DateTime lastReminder = G9H.L9r.h9e((object)DirectNShell.Registry.DirectNShellRegistryTools.aI79(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77(), InH5.AnHh.KnQX(-696440947 >> 6 ^ -1977146030 ^ BnLs.inLf.pn4Q.cn4i), 0L, false));
                if (lastReminder != DateTime.MinValue)
                {
                    // Both sides are UTC, which matches the UtcNow ticks written below. A stored
                    // time in the future gives a negative span, which is under 30 days, so the
                    // reminder stays suppressed.
                    TimeSpan elapsed = DateTime.UtcNow.Subtract(lastReminder);
                    double daysSinceLastReminder = elapsed.TotalDays;
                    // Example: a reminder recorded 10.5 days ago gives 10.5, which is under 30, so
                    // the method logs the day count and returns; at 30.0 days or more it goes on
                    // to show the reminder.
                    if (daysSinceLastReminder < 30d)
                    {
                        dITI.wITl.VITc(InH5.AnHh.KnQX(2039977383 ^ 45090988 ^ BnLs.inLf.pn4Q.rnWv) + qh9.ghA.dhR(daysSinceLastReminder, null) + InH5.AnHh.KnQX(888436872 << 4 ^ 498710449 ^ BnLs.inLf.pn4Q.Wn4R), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L2_Detailed, true, true);
                        return;
                    }
                }

                // The message comes from the resource source that bIs1() returns, when there is
                // one. Starting from an empty string lets one length check cover both a missing
                // source and a missing or empty entry.
                string message = "";
                if (bIs1() != null)
                {
                    message = bIs1().GetString(InH5.AnHh.KnQX(1747777553 ^ 986892088 ^ BnLs.inLf.pn4Q.Wn4R));
                }
                // The fixed text is used when the resource gave nothing, so the notification never
                // shows an empty message.
                if (message.Length == 0)
                {
                    message = InH5.AnHh.KnQX(888436872 << 4 ^ 2083965778 ^ BnLs.inLf.pn4Q.VnWg);
                }

                string keyPath = DirectNShell.Registry.DirectNShellRegistryTools.zI77();
                string valueName = InH5.AnHh.KnQX(1163787770 << 6 ^ 1886817296 ^ BnLs.inLf.pn4Q.bnLO);
                DateTime now = DateTime.UtcNow;
                // The timestamp is stored as a string made from now.Ticks, the form the read above
                // converts back. Writing it before the notification is shown means a failure while
                // showing still starts the next 30-day wait.
                DirectNShell.Registry.DirectNShellRegistryTools.WriteValue(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, keyPath, valueName, (object)G3e.r3p.c3a(now.Ticks, null), RegistryValueKind.String);

                // OpenFreeLicenseReminderLink is passed as the callback, so the link opens only
                // when the user acts on the notification, not at this point.
                cIgu.TIgW.UIgD(this, message, 0, new UTv.xTF.KEiY(OpenFreeLicenseReminderLink));

                dITI.wITl.VITc(InH5.AnHh.KnQX(1253894659 ^ 443506370 ^ BnLs.inLf.pn4Q.UnWX), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Calls the qIBe delegate directly, so every method subscribed to it runs synchronously on
        /// the calling thread.
        /// </summary>
        private void yIf4()
        {
            qIBe.Invoke();
        }

        #region Network

        /// <summary>
        /// Network address and availability events both trigger a refresh, passing true, which
        /// differs from the on-demand refresh in iEpQ.
        /// </summary>
        private void vIfW(object sender, EventArgs e)
        {
            UpdateCachedNetworkInterfacesDONOTUSE(
                InH5.AnHh.KnQX(-1213342038 ^ -1087737833 ^ BnLs.inLf.pn4Q.NnL8),
                true
                );
        }

        /// <summary>
        /// Availability changes use the same refresh path, with true, as address changes; only the
        /// text passed to the refresh differs.
        /// </summary>
        private void rIfu(object sender, System.Net.NetworkInformation.NetworkAvailabilityEventArgs e)
        {
            UpdateCachedNetworkInterfacesDONOTUSE(
                InH5.AnHh.KnQX(unchecked(-(1635128217)) ^ -237582276 ^ BnLs.inLf.pn4Q.sn4E),
                true
                );
        }

        /// <summary>
        /// Picks the first interface whose xEww() is true as primary; if none qualifies, primary is
        /// stored as null. Listing the interfaces happens outside the lock so that slow enumeration
        /// does not hold it.
        /// </summary>
        private void uIfD()
        {
            List<IndigoPritania.SIRC.lEwJ> networkInterfaces = IndigoPritania.SIRC.GetNetworkInterfaces();
            IndigoPritania.SIRC.lEwJ primaryInterface = null;

            foreach (IndigoPritania.SIRC.lEwJ networkInterface in networkInterfaces)
            {
                if (networkInterface.xEww())
                {
                    primaryInterface = networkInterface;
                    break;
                }
            }

            // Both fields are written under one lock, so a reader that takes the same lock sees
            // the array and the primary interface from the same refresh.
            using (var lockToken = WIOo.Lock(InH5.AnHh.KnQX(545061979 ^ 1451034685 ^ BnLs.inLf.pn4Q.KnWT)))
            {
                lockToken.hEe6().Interfaces = networkInterfaces.ToArray();
                lockToken.hEe6().PrimaryInterface = primaryInterface;
            }
        }

        #endregion Network

        /// <summary>
        /// Builds the link tag from this instance's ProductID, so each product opens its own page.
        /// </summary>
        private void OpenFreeLicenseReminderLink()
        {
            uIt5.WIth.SafeOpenUrl(this, uIt5.WIth.GetLinkTagFromStringLMSERVERCODEONLY(ProductID, InH5.AnHh.KnQX(-539085880 ^ -1275609731 ^ BnLs.inLf.pn4Q.Pn4q)));
        }

        #region BFData singleton

        /// <summary>
        /// The instance field KnPk is not assigned in this part of the class; callers should check
        /// this before using GetInstance, which returns KnPk as it is and may be null.
        /// </summary>
        internal static bool IsInstanceNull()
        {
            return KnPk == null;
        }

        internal static BFData GetInstance()
        {
            return KnPk;
        }

        #endregion

        /// <summary>
        /// Caches the playback and recording device lists. Both start empty, and DEwb fills the
        /// requested list on demand.
        /// </summary>
        public class VEwP
        {
            private List<rcz.Icb> playbackDevices;
            private List<rcz.Icb> recordingDevices;
            internal static VEwP instance;

            internal List<rcz.Icb> PlaybackDevices
            {
                get { return playbackDevices; }
                set { playbackDevices = value; }
            }

            internal List<rcz.Icb> RecordingDevices
            {
                get { return recordingDevices; }
                set { recordingDevices = value; }
            }

            /// <summary>
            /// An empty list triggers a refresh with arguments true and false before the property
            /// is read again, so a list replaced through the setter during the refresh is the one
            /// returned. If there are no devices, the list stays empty and every call refreshes
            /// again. Any mode other than Playback or Recording throws, with the mode name added to
            /// the message.
            /// </summary>
            public List<rcz.Icb> DEwb(BFData bfData, ElvoRio.BFPublicEnums.BFAudioDeviceModeEnum mode)
            {
                if (mode == ElvoRio.BFPublicEnums.BFAudioDeviceModeEnum.Playback)
                {
                    if (PlaybackDevices.Count == 0)
                    {
                        bfData.UpdateCachedAudioDevicesDONOTUSE(InH5.AnHh.KnQX(unchecked(-(853022577)) ^ -2025505841 ^ BnLs.inLf.pn4Q.An4g), true, false);
                    }
                    return PlaybackDevices;
                }
                if (mode == ElvoRio.BFPublicEnums.BFAudioDeviceModeEnum.Recording)
                {
                    if (RecordingDevices.Count == 0)
                    {
                        bfData.UpdateCachedAudioDevicesDONOTUSE(InH5.AnHh.KnQX(2047571219 ^ 358264264 ^ BnLs.inLf.pn4Q.sn4E), true, false);
                    }
                    return RecordingDevices;
                }
                // Reached only for modes not handled above.
                throw new Exception(InH5.AnHh.KnQX(unchecked(-(-1639238368)) ^ 1681304561 ^ BnLs.inLf.pn4Q.LnL5) + mode.ToString());
            }

            public VEwP()
            {
                FnLg.znLS.zY7Q();
                playbackDevices = new List<rcz.Icb>();
                recordingDevices = new List<rcz.Icb>();
            }

            internal static bool IsInstanceNull()
            {
                return instance == null;
            }

            internal static VEwP GetInstance()
            {
                return instance;
            }
        }

        /// <summary>
        /// Receives Windows Core Audio endpoint notifications. Each callback ignores its arguments,
        /// rebuilds the whole audio device cache, and returns SUCCESS to the caller.
        /// </summary>
        private class WEp6 : ElvoRio.BFNativeInterfaces.IMMNotificationClient
        {
            private readonly BFData bfData;
            internal static WEp6 instance;

            internal WEp6(BFData bfData)
            {
                FnLg.znLS.zY7Q();
                // A null BFData throws at construction rather than failing later inside a device
                // callback.
                this.bfData = bfData ?? throw new Exception(InH5.AnHh.KnQX(-1436410827 ^ -1562150894 ^ BnLs.inLf.pn4Q.NnL8));
            }

            public ElvoRio.BFNativeEnums.HResultCodesEnum OnDeviceStateChanged(string deviceId, uint newState)
            {
                bfData.UpdateCachedAudioDevicesDONOTUSE(InH5.AnHh.KnQX(-246794088 ^ -971408424 ^ BnLs.inLf.pn4Q.InWD), true, false);
                return ElvoRio.BFNativeEnums.HResultCodesEnum.SUCCESS;
            }

            public ElvoRio.BFNativeEnums.HResultCodesEnum OnDeviceAdded(string deviceId)
            {
                bfData.UpdateCachedAudioDevicesDONOTUSE(InH5.AnHh.KnQX(2047571219 ^ 656859005 ^ BnLs.inLf.pn4Q.Vn44), true, false);
                return ElvoRio.BFNativeEnums.HResultCodesEnum.SUCCESS;
            }

            public ElvoRio.BFNativeEnums.HResultCodesEnum OnDeviceRemoved(string deviceId)
            {
                bfData.UpdateCachedAudioDevicesDONOTUSE(InH5.AnHh.KnQX(-1107516937 ^ -1916254445 ^ BnLs.inLf.pn4Q.Un4d), true, false);
                return ElvoRio.BFNativeEnums.HResultCodesEnum.SUCCESS;
            }

            /// <summary>
            /// A change of default device for any flow or role leads to the same full refresh as an
            /// add or remove.
            /// </summary>
            public ElvoRio.BFNativeEnums.HResultCodesEnum OnDefaultDeviceChanged(ElvoRio.BFNativeEnums.IMMDeviceEDataFlow flow, ElvoRio.BFNativeEnums.IMMDeviceERole role, string defaultDeviceId)
            {
                bfData.UpdateCachedAudioDevicesDONOTUSE(InH5.AnHh.KnQX(-499308115 ^ -407498226 ^ BnLs.inLf.pn4Q.LnL5), true, false);
                return ElvoRio.BFNativeEnums.HResultCodesEnum.SUCCESS;
            }

            public ElvoRio.BFNativeEnums.HResultCodesEnum OnPropertyValueChanged(string deviceId, ElvoRio.BFNativeStructs.PROPERTYKEY key)
            {
                bfData.UpdateCachedAudioDevicesDONOTUSE(InH5.AnHh.KnQX(681608544 >> 1 ^ 626668847 ^ BnLs.inLf.pn4Q.TnW9), true, false);
                return ElvoRio.BFNativeEnums.HResultCodesEnum.SUCCESS;
            }

            internal static bool IsInstanceNull()
            {
                return instance == null;
            }

            internal static WEp6 GetInstance()
            {
                return instance;
            }
        }

        /// <summary>
        /// Holds the cached network interfaces and primary interface that uIfD writes under its
        /// lock.
        /// </summary>
        public class iEpQ
        {
            private IndigoPritania.SIRC.lEwJ[] interfaces;
            private IndigoPritania.SIRC.lEwJ primaryInterface;
            private static iEpQ instance;

            internal IndigoPritania.SIRC.lEwJ[] Interfaces
            {
                get { return interfaces; }
                set { interfaces = value; }
            }

            public IndigoPritania.SIRC.lEwJ PrimaryInterface
            {
                get { return primaryInterface; }
                set { primaryInterface = value; }
            }

            /// <summary>
            /// The array starts empty, so the first call always refreshes, with false, unlike the
            /// event-driven refresh, which passes true. If no interfaces are found, it stays empty
            /// and later calls refresh again.
            /// </summary>
            public IndigoPritania.SIRC.lEwJ[] GetNetworkInterfaces(BFData bfData)
            {
                if (Interfaces.Length == 0)
                {
                    bfData.UpdateCachedNetworkInterfacesDONOTUSE(InH5.AnHh.KnQX(~1022739090 ^ -10045113 ^ BnLs.inLf.pn4Q.SnW4), false);
                }
                return Interfaces;
            }

            /// <summary>
            /// Starting from an empty array rather than null lets the Length check in
            /// GetNetworkInterfaces trigger the first refresh.
            /// </summary>
            public iEpQ()
            {
                FnLg.znLS.zY7Q();
                interfaces = new IndigoPritania.SIRC.lEwJ[0];
            }

            internal static bool IsInstanceNull()
            {
                return instance == null;
            }

            internal static iEpQ GetInstance()
            {
                return instance;
            }
        }

        /// <summary>
        /// Owns at most one PFZ.PFM at a time. SetupUITHREADONLY must run first; until then
        /// SetDataIdOnBackgroundThread only logs, and both Get methods return Guid.Empty. Every
        /// public member catches and logs its own exceptions.
        /// </summary>
        public class eEp9 : IDisposable
        {
            private readonly BFData bfData;
            private PFZ.PFM pushNotifications;
            private static eEp9 instance;

            internal eEp9(BFData bfData)
            {
                FnLg.znLS.zY7Q();
                this.bfData = bfData;
            }

            /// <summary>
            /// True from a successful constructor call in SetupUITHREADONLY until Dispose. The
            /// field is set before the inner setup call, so if that setup throws, the object stays
            /// stored and this still reports true.
            /// </summary>
            public bool IsStarted
            {
                get
                {
                    try
                    {
                        return pushNotifications != null;
                    }
                    catch (Exception ex)
                    {
                        dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                        return false;
                    }
                }
            }

            /// <summary>
            /// A second call while an object is held throws inside the try and is only logged, so
            /// the first object and its callback stay in place.
            /// </summary>
            public void SetupUITHREADONLY(Guid dataId, PFZ.PFM.LEik methodPushNotificationReceived)
            {
                try
                {
                    if (pushNotifications != null)
                    {
                        throw new Exception(InH5.AnHh.KnQX(-1160861851 << 1 ^ 1554992054 ^ BnLs.inLf.pn4Q.Tn48));
                    }
                    pushNotifications = new PFZ.PFM(bfData, methodPushNotificationReceived);
                    pushNotifications.SetupUITHREADONLY(dataId);
                }
                catch (Exception ex)
                {
                    dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                }
            }

            /// <summary>
            /// Meant for background threads, unlike setup, which is limited to the UI thread;
            /// calling it before setup logs an exception and changes nothing.
            /// </summary>
            public void SetDataIdOnBackgroundThread(Guid dataId)
            {
                try
                {
                    if (pushNotifications == null)
                    {
                        throw new Exception(InH5.AnHh.KnQX(1249952090 ^ 1843512965 ^ BnLs.inLf.pn4Q.wn4j));
                    }
                    pushNotifications.SetDataIdOnBackgroundThread(dataId);
                }
                catch (Exception ex)
                {
                    dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                }
            }

            [zcq.Gca]
            public Guid GetDataId()
            {
                // Guid.Empty is returned both before setup and when the inner call throws, so
                // callers cannot tell those cases apart by the value.
                try
                {
                    if (pushNotifications == null)
                    {
                        throw new Exception(InH5.AnHh.KnQX(unchecked(-(-59060572)) ^ 516247635 ^ BnLs.inLf.pn4Q.Ln4p));
                    }
                    return pushNotifications.mClientIDGetOrGuidNone();
                }
                catch (Exception ex)
                {
                    dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                    return Guid.Empty;
                }
            }

            [zcq.Gca]
            public Guid GetUniqueId()
            {
                try
                {
                    if (pushNotifications == null)
                    {
                        throw new Exception(InH5.AnHh.KnQX(-1176472409 ^ -2055096583 ^ BnLs.inLf.pn4Q.SnW4));
                    }
                    // Same pattern as GetDataId: Guid.Empty is returned before setup or on
                    // failure.
                    return pushNotifications.mPositionIDGet();
                }
                catch (Exception ex)
                {
                    dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                    return Guid.Empty;
                }
            }

            /// <summary>
            /// Clearing the field after disposing makes IsStarted false and lets SetupUITHREADONLY
            /// run again. Calling Dispose twice is harmless because of the null-conditional call.
            /// </summary>
            public void Dispose()
            {
                try
                {
                    pushNotifications?.Dispose();
                    pushNotifications = null;
                }
                catch (Exception ex)
                {
                    dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                }
            }

            internal static bool IsInstanceNull()
            {
                return instance == null;
            }

            internal static eEp9 GetInstance()
            {
                return instance;
            }
        }
    }
}
