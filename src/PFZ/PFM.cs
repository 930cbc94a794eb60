/*
 * Keeps this process registered with a SignalR push-notification hub and passes each incoming
 * notification to a handler supplied by the caller. After construction, SetupUITHREADONLY stores
 * the client ID and starts a repeating timer. The timer callback queues
 * RegisterClientOnBackgroundThreadTHREAD through AddThreadSta, and so do
 * SetDataIdOnBackgroundThread and a successful automatic reconnect. That method builds and starts
 * a hub connection when no live one exists, then invokes the hub's RegisterClient with the
 * product, position and client IDs. Teardown goes through
 * DisconnectIfNeededOnBackgroundThreadTHREAD, which always leaves the shared mHubConnection field
 * null; Dispose disposes the timer and queues that teardown.
 */
using System;
using System.Threading.Tasks;
using ElvoRio;
using dITI;
using ehG;
using FS5;
using iI6N;
using Microsoft.AspNetCore.SignalR.Client;
using pI31;
using QI6Z;
using STD;
using tImF;
using TIpU;
using vI6c;
using zIfU;

namespace PFZ
{
    /// <summary>
    /// Use it in this order: construct, call SetupUITHREADONLY, then Dispose when finished. Until
    /// SetupUITHREADONLY runs there is no timer, so a registration happens only if
    /// SetDataIdOnBackgroundThread is called.
    /// </summary>
    public class PFM : IDisposable
    {
        /// <summary>
        /// The handler gets the notification's ID, its type, and the whole parsed JSON root, so it
        /// can read any further fields itself.
        /// </summary>
        public delegate void LEik(Guid pushNotificationId, BFPublicEnums.BFPushServiceNotificationTypeEnum notificationType, BFJsonNode nodeRoot);

        static readonly cSh cSh_PullPushNotificationTimerIntervalS = cSh.QSM(60);//performed every ? seconds

        /// <summary>
        /// Supplies ProductID for registration, the work queue used by both queuing methods, and
        /// FormInvokeGUIThread for dispatching notifications.
        /// </summary>
        readonly BFData iGIf2;
        readonly LEik iLEik_PushNotificationHandler;
        /// <summary>
        /// Restarted on every received message and after each forced reset.
        /// RegisterClientOnBackgroundThreadTHREAD asks it JI3q(5) to decide when to rebuild the
        /// connection.
        /// </summary>
        readonly fI3k mLastActivityTimer;


        /// <summary>
        /// Null when no connection exists. ConnectIfNeeded replaces it and the disconnect path sets
        /// it back to null, so readers check for null after each await.
        /// </summary>
        HubConnection mHubConnection;

        wIp2 mwIp2;

        /// <summary>
        /// Fixed for the object's lifetime and sent with every registration; unlike the client ID,
        /// it has no setter.
        /// </summary>
        readonly Guid PositionID;
        internal Guid mPositionIDGet() { return PositionID; }


        /// <summary>
        /// Guid.Empty means no client ID yet, and a registration run then disconnects instead of
        /// connecting.
        /// </summary>
        Guid ClientID_ServerReturns;
        internal Guid mClientIDGetOrGuidNone() { return ClientID_ServerReturns; }

        void ClientID_ServerReturns_set(Guid clientId) { ClientID_ServerReturns = clientId; }


        /// <summary>
        /// Replaces the client ID and queues a fresh registration so the hub receives the new ID.
        /// Passing Guid.Empty makes that queued run tear the connection down.
        /// </summary>
        internal void SetDataIdOnBackgroundThread(Guid dataId)
        {
            ClientID_ServerReturns_set(dataId);

            RegisterClientOnBackgroundThread("updated DataId");
        }


        /// <summary>
        /// The development hub endpoint is chosen only when the API target mode is DEV; every other
        /// mode gets the production endpoint.
        /// </summary>
        static string GetHubUrl()
        {
            if (MIm2.wImT.uImS.Value == BFPublicEnums.BFServerModeApiTargetEnum.DEV)
            {
                return "https://data-dev.push-service.example/Push/PushNotificationHubPath";
            }
            else
            {
                return "https://data.push-service.example/Push/PushNotificationHubPath";
            }
        }

        /// <summary>
        /// Throws, after logging, if GImg.VIm9.PnDx() is true, and also throws if the handler is
        /// null; gIf2 itself is not checked.
        /// </summary>
        public PFM(BFData gIf2, LEik pushNotificationHandler)
        {
            mLastActivityTimer = new fI3k(true);
            PositionID = oIjj.IIjI.sIjE(null);
            ClientID_ServerReturns = Guid.Empty;

            if (GImg.VIm9.PnDx())
            {
                wITl.VITc(nameof(PFM) + ": invalid state", null, BFPublicEnums.BFLogModeEnum.Fail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                throw new Exception(nameof(PFM) + ": invalid state or arguments");
            }
            iGIf2 = gIf2;

            iLEik_PushNotificationHandler = pushNotificationHandler;
            if (iLEik_PushNotificationHandler == null)
            {
                throw new Exception(nameof(PFM) + ": invalid state or arguments");
            }
        }


        /// <summary>
        /// If building the timer throws, the error is only logged, so no periodic registration
        /// happens.
        /// </summary>
        public void SetupUITHREADONLY(Guid dataId)
        {
            try
            {
                ClientID_ServerReturns_set(dataId);

                // The timer calls TimerUpdateCallback at the interval built from the constant
                // above, in PauseDuringCallbacks mode. The callback only queues work, so it
                // returns quickly.
                mwIp2 = new wIp2(iGIf2, nameof(PFM),
                    true,
                    cSh_PullPushNotificationTimerIntervalS,
                    BFPublicEnums.BFTimerModeEnum.PauseDuringCallbacks,
                    TimerUpdateCallback);
                wITl.VITc(nameof(SetupUITHREADONLY), null, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
            catch (Exception ex)
            {
                wITl.VITc(nameof(Dispose), ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }



        /// <summary>
        /// The teardown is queued, not awaited, so the connection can still be open when Dispose
        /// returns.
        /// </summary>
        public void Dispose()
        {
            try
            {
                DTu.Dispose(ref mwIp2);
                // The hub connection is stopped and disposed too, so it does not stay open with
                // this object's handlers attached.
                DisconnectIfNeededOnBackgroundThread();
            }
            catch (Exception ex)
            {
                wITl.VITc(nameof(Dispose), ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Each tick reruns the full registration. A dropped or never-started connection is
        /// rebuilt, and the hub is sent the current IDs again.
        /// </summary>
        void TimerUpdateCallback()
        {
            try
            {
                wITl.VITc(nameof(TimerUpdateCallback), null, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L2_Detailed, true, true);

                wITl.qIT6("PushNotification", "Pull");

                RegisterClientOnBackgroundThread("Pull");

                wITl.qIT6("PushNotification", "Pull Done");
            }
            catch (Exception ex)
            {
                wITl.VITc(nameof(TimerUpdateCallback), ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }


        /// <summary>
        /// Does nothing when BFData.MIBO() is true. With a client ID, it builds and starts a new
        /// connection unless the current one is live; without a client ID, it disconnects. Errors
        /// are logged, not thrown, so callers must check the connection state afterwards.
        /// </summary>
        async Task ConnectIfNeededOnBackgroundThreadAsyncTHREAD()
        {
            try
            {
                if (BFData.MIBO() == false)
                {
                    if (mClientIDGetOrGuidNone() != Guid.Empty)
                    {
                        bool bInvalidState = false;
                        // If reading State throws, bInvalidState stays false and the connection is
                        // rebuilt.
                        try
                        {
                            // A Connected, Connecting or Reconnecting connection is left alone;
                            // only a null or Disconnected one is replaced.
                            if (mHubConnection != null)
                            {
                                if (mHubConnection.State == HubConnectionState.Connected)
                                {
                                    bInvalidState = true;
                                }
                                else if (mHubConnection.State == HubConnectionState.Connecting)
                                {
                                    bInvalidState = true;
                                }
                                else if (mHubConnection.State == HubConnectionState.Reconnecting)
                                {
                                    bInvalidState = true;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            wITl.VITc(nameof(ConnectIfNeededOnBackgroundThreadAsyncTHREAD) + ": State", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                        }

                        if (!bInvalidState)
                        {
                            // Stops and disposes any leftover Disconnected connection before the
                            // field is overwritten.
                            await DisconnectIfNeededOnBackgroundThreadTHREAD();

                            // With automatic reconnect, the client retries on its own. Reconnected
                            // then triggers a new registration, and a final Closed triggers
                            // teardown.
                            mHubConnection = new HubConnectionBuilder()
                                .WithUrl(GetHubUrl())
                                .WithAutomaticReconnect()
                                .Build();

                            mHubConnection.Closed += ConnectionClosedAsync;
                            mHubConnection.Reconnected += ConnectionReconnectedAsync;
                            mHubConnection.Reconnecting += ConnectionReconnectingAsync;

                            // Each hub message for OnPushNotification arrives as one JSON string.
                            mHubConnection.On<string>("OnPushNotification", OnPushNotification);

                            await mHubConnection.StartAsync();
                        }
                    }
                    else
                    {
                        // With no client ID, any existing connection is torn down.
                        await DisconnectIfNeededOnBackgroundThreadTHREAD();
                    }
                }
            }
            catch (Exception ex)
            {
                wITl.VITc(nameof(ConnectIfNeededOnBackgroundThreadAsyncTHREAD), ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Fires when the connection ends for good, including after automatic reconnect gives up.
        /// Teardown is queued rather than awaited, so the handler returns at once.
        /// </summary>
        Task ConnectionClosedAsync(Exception arg)
        {
            try
            {
                wITl.VITc(nameof(ConnectionClosedAsync), null, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);

                DisconnectIfNeededOnBackgroundThread();

                return Task.CompletedTask;
            }
            catch (Exception ex)
            {
                wITl.VITc(nameof(ConnectionClosedAsync), ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);

                return Task.CompletedTask;
            }
        }



        /// <summary>
        /// A reconnect yields a new connection ID (the string argument), so registration is
        /// repeated to send the IDs over it.
        /// </summary>
        Task ConnectionReconnectedAsync(string arg)
        {
            try
            {
                wITl.VITc(nameof(ConnectionReconnectedAsync), null, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);

                RegisterClientOnBackgroundThread("connection reconnected");

                return Task.CompletedTask;
            }
            catch (Exception ex)
            {

                wITl.VITc(nameof(ConnectionReconnectedAsync), ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);

                return Task.CompletedTask;
            }
        }



        /// <summary>
        /// Only logs; registration is repeated once Reconnected fires.
        /// </summary>
        Task ConnectionReconnectingAsync(Exception arg)
        {
            try
            {
                wITl.VITc(nameof(ConnectionReconnectingAsync), null, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);

                return Task.CompletedTask;
            }
            catch (Exception ex)
            {
                wITl.VITc(nameof(ConnectionReconnectingAsync), ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);

                return Task.CompletedTask;
            }
        }


        /// <summary>
        /// A failure while queuing is only logged; the next timer tick tries again.
        /// </summary>
        void RegisterClientOnBackgroundThread(string reason)
        {
            try
            {
                iGIf2.EIsh().AddThreadSta(async delegate
                {
                    await RegisterClientOnBackgroundThreadTHREAD(reason);
                }, "PushNotificationClient");
            }
            catch (Exception ex)
            {
                wITl.VITc(nameof(RegisterClientOnBackgroundThread), ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }




        /// <summary>
        /// The loop body runs once, because every path either returns or reaches the break. A
        /// failure is logged without retry, leaving the next tick or reconnect to try again.
        /// </summary>
        async Task RegisterClientOnBackgroundThreadTHREAD(string reason)
        {
            while (true)
            {
                try
                {
                    wITl.qIT6("PushNotification", nameof(RegisterClientOnBackgroundThread) + ": start: " + reason);

                    // Each of these early exits skips connecting entirely.
                    if (BFData.MIBO())
                    {
                        return;
                    }

                    if (GImg.VIm9.PnDx())
                    {
                        return;
                    }

                    if (mClientIDGetOrGuidNone() == Guid.Empty)
                    {
                        await DisconnectIfNeededOnBackgroundThreadTHREAD();
                        return;
                    }

                    // When JI3q(5) is true, the connection is dropped so the connect step below
                    // builds a fresh one. The timer is then restarted, so the next forced reset
                    // waits the same span again.
                    if (mLastActivityTimer.JI3q(5))
                    {
                        wITl.VITc(nameof(RegisterClientOnBackgroundThread) + ": resetting connection: " + reason + ", PositionID check", null, BFPublicEnums.BFLogModeEnum.Warn, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);

                        await DisconnectIfNeededOnBackgroundThreadTHREAD();

                        mLastActivityTimer.StartWithReset();
                    }

                    wITl.qIT6("PushNotification", nameof(RegisterClientOnBackgroundThread) + ": connecting: " + reason);

                    await ConnectIfNeededOnBackgroundThreadAsyncTHREAD();

                    wITl.qIT6("PushNotification", nameof(RegisterClientOnBackgroundThread) + ": connect done: " + reason);

                    // ConnectIfNeeded swallows its own errors, so these checks turn a failed start
                    // into an exception that is caught and logged below.
                    if (mHubConnection == null)
                    {
                        throw new Exception("mHubConnection==null");
                    }

                    if (mHubConnection.State != HubConnectionState.Connected)
                    {
                        throw new Exception("HubConnection not connected, State=" + mHubConnection.State.ToString());
                    }

                    iI6R jsonResult;
                    // Builds a minified JSON object with ProductID as an int, plus PositionID and
                    // ClientID. jsonResult is read only after the writer's using block ends.
                    using (var jsonWriter = new BI6n(out jsonResult, BFPublicEnums.BFJSONWriterFormattingEnum.Minified, true))
                    {
                        jsonWriter.YnDd("ProductID", (int)iGIf2.ProductID);
                        jsonWriter.nnDc("PositionID", mPositionIDGet());
                        jsonWriter.nnDc("ClientID", mClientIDGetOrGuidNone());
                    }

                    wITl.qIT6("PushNotification", nameof(RegisterClientOnBackgroundThread) + ": invoking: " + reason);

                    // Sends the text from jsonResult.pI6B() as the single argument of the hub
                    // method RegisterClient and waits for the server to complete the call.
                    await mHubConnection.InvokeCoreAsync("RegisterClient", new object[1] { jsonResult.pI6B() });

                    wITl.VITc($"RegisterClientOnBackgroundThread registered: {reason}, url={GetHubUrl()}, last activity={mLastActivityTimer.WIid()}", null, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);

                    wITl.qIT6("PushNotification", nameof(RegisterClientOnBackgroundThread) + ": done: " + reason);
                }
                catch (Exception ex)
                {
                    wITl.VITc(nameof(RegisterClientOnBackgroundThread)
                        + ": FAILED SKIPPING: " + reason, ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                }
                finally
                {
                    wITl.qIT6("PushNotification", nameof(RegisterClientOnBackgroundThread) + ": exit: " + reason);
                }
                break;
            }
        }

        /// <summary>
        /// Stops and then disposes the connection. Any exception is logged, and the finally block
        /// still clears the field, so mHubConnection is null after this call.
        /// </summary>
        async Task DisconnectIfNeededOnBackgroundThreadTHREAD()
        {
            try
            {
                if (mHubConnection != null)
                {
                    // A stop asked for here must not raise ConnectionClosedAsync, whose queued
                    // teardown would run later and stop the connection built after this one.
                    mHubConnection.Closed -= ConnectionClosedAsync;
                    await mHubConnection.StopAsync();
                }
                if (mHubConnection != null)
                {
                    await mHubConnection.DisposeAsync();
                }
            }
            catch (Exception ex)
            {
                wITl.VITc(nameof(DisconnectIfNeededOnBackgroundThreadTHREAD), ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
            finally
            {
                mHubConnection = null;
            }
        }

        /// <summary>
        /// Queues teardown under the name PushNotifyDisconnect, for callers that cannot await, such
        /// as Dispose and the Closed handler.
        /// </summary>
        void DisconnectIfNeededOnBackgroundThread()
        {
            try
            {
                iGIf2.EIsh().AddThreadSta(async delegate
                {
                    await DisconnectIfNeededOnBackgroundThreadTHREAD();
                }, "PushNotifyDisconnect");
            }
            catch (Exception ex)
            {
                wITl.VITc(nameof(DisconnectIfNeededOnBackgroundThread), ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }


        /// <summary>
        /// Runs for each hub message. Every failure, including bad JSON or a missing ID, is logged
        /// and dropped, so nothing is thrown back into the SignalR client.
        /// </summary>
        void OnPushNotification(string json)
        {
            try
            {
                if (iLEik_PushNotificationHandler == null)
                {
                    throw new Exception("iLEik_PushNotificationHandler==null");
                }

                if (GImg.VIm9.PnDx())
                {
                    return;
                }

                // Any received message counts as activity, even one that fails parsing below, and
                // postpones the forced reset.
                mLastActivityTimer.StartWithReset();

                var nodeRoot = mI6M.eI6k(json);

                var pushNotificationId = nodeRoot.ReadValueGuid("PushNotificationID");
                // A message without a usable PushNotificationID is rejected before the handler
                // sees it.
                if (pushNotificationId == Guid.Empty)
                {
                    throw new Exception("(pushNotificationId == Guid.Empty");
                }

                // A missing NotificationType becomes NULL instead of failing.
                var notificationType = nodeRoot.ReadValueEnumByte<BFPublicEnums.BFPushServiceNotificationTypeEnum>("NotificationType", BFPublicEnums.BFPushServiceNotificationTypeEnum.NULL);

                wITl.VITc(nameof(OnPushNotification) + ":" + json + ",pushNotificationId=" + zho.Ghz(pushNotificationId), null, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);

                // Without a GUI dispatcher, the handler runs on the SignalR callback thread and a
                // Fail entry is logged. Otherwise the call goes through InvokeCustom with
                // cSh.QSM(15) and true.
                if (iGIf2.FormInvokeGUIThread == null)
                {
                    wITl.VITc(nameof(OnPushNotification) + ": no FormInvokeGUIThread, invoking directly", null, BFPublicEnums.BFLogModeEnum.Fail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);

                    iLEik_PushNotificationHandler.Invoke(pushNotificationId, notificationType, nodeRoot);
                }
                else
                {
                    iGIf2.FormInvokeGUIThread.InvokeCustom(nameof(OnPushNotification),
                        nameof(OnPushNotification),
                        cSh.QSM(15),
                        true,
                        delegate
                        {
                            iLEik_PushNotificationHandler.Invoke(pushNotificationId, notificationType, nodeRoot);
                        });
                }
            }
            catch (Exception ex)
            {
                wITl.VITc(nameof(OnPushNotification), ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }
    }
}
