/*
 * Carries typed requests between processes over a local named pipe in message mode. SendData
 * serializes a TIpcData and sends it to the pipe named from the product, IPC mode and security
 * mode. It then reads back a (success, value) reply encoded as UTF-16 JSON, retrying every 100 ms
 * until a reply is parsed, no handler is found or the timeout passes. StartIpcHandler registers a
 * set of threads, their count read from a setting. Each thread opens a server instance of that
 * pipe, hands every request to the JE3W callback (through the owner form when one is given) and
 * writes the result back. zIfU.BFData.MIBO() and the eIBh() wait handle are checked at each stage
 * to stop these loops.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;

using ElvoRio;
using BFClientToolsIpc;



namespace KI1
{
    /// <summary>
    /// TIpcData must derive from BFIpcData&lt;TReturnValue&gt;, tying each request type to the
    /// value its handler returns, so sender and handler must use the same pair of type arguments.
    /// </summary>
    public static class WIy<TIpcData, TReturnValue>
        where TIpcData : BFIpcData<TReturnValue>
    {
        /// <summary>
        /// Handler signature: it gets the received request and a flag, which the pipe worker below
        /// always passes as false. It returns a success flag and a value, and both go back to the
        /// client in the reply.
        /// </summary>
        public delegate System.Threading.Tasks.Task<(Boolean Success, TReturnValue ReturnValue)> JE3W(TIpcData ipcData, bool isInternalHandler);
        /// <summary>
        /// PnDx() on this setting gives the number of listener threads StartIpcHandler registers
        /// per IPC mode, each with its own pipe server instance.
        /// </summary>
        private static readonly oIyp.CIyw threadCountSetting = new oIyp.CIyw(BFPublicEnums.BFSettingModeEnum.Registry_RealTime, null, "", BFObfuscatedString.General.SKIP, 5, 5, 0, 100, BFPublicEnums.BFOSVersionEnum.Win10, BFPublicEnums.BFSettingCacheModeEnum.NoCaching);
        /// <summary>
        /// Returns the handler's own success flag when a reply arrives. It returns false with a
        /// default value when no handler is running and quick exit is allowed, or when the timeout
        /// passes, because the timeout exception is caught and logged below. At least one attempt
        /// always runs, even with timeoutMS 0, since the elapsed time is checked at the end of the
        /// loop.
        /// </summary>
        public static bool SendData(string productNameData, TIpcData dataTyped, iIe.WIp.eE3C securityMode, out TReturnValue returnValue, uint timeoutMS = 5000, bool allowQuickExitIfIpcHandlerNotRunning = true)
        {
            try
            {
                var timeSinceStart = new System.Diagnostics.Stopwatch();
                timeSinceStart.Start();

                do
                {
                    // A true result means a reply arrived and was deserialized; the call then
                    // returns the handler's own success flag from the reply. Connect, write and
                    // read errors come back as false and are retried.
                    if (SendDataWorker(productNameData, dataTyped, securityMode, out returnValue, out var isFailBecauseNoIpcHandlerRunning, out var handlerSuccess) == true) return handlerSuccess;
                    // A missing handler will not appear by waiting 100 ms, so with the flag set
                    // the call fails at once instead of polling to the timeout. With the flag
                    // false the loop keeps trying until timeoutMS.
                    if (allowQuickExitIfIpcHandlerNotRunning & isFailBecauseNoIpcHandlerRunning)
                    {
                        returnValue = default(TReturnValue);
                        return false;
                    }
                    System.Threading.Thread.Sleep(100);
                }
                while (timeSinceStart.ElapsedMilliseconds < timeoutMS);

                // Reached only after every attempt failed within timeoutMS; the catch below turns
                // it into a logged false result, so callers never see it.
                throw new Exception(BFObfuscatedString.LocalGUI.IPC_TimeoutSendingData);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, BFObfuscatedString.LocalCode.IPCSUPPORT_WORKERERRORFILENAME, BFObfuscatedString.LocalCode.IPCSUPPORT_WORKERERRORMETHODNAME, 47);
                returnValue = default(TReturnValue);
                return false;
            }
        }
        /// <summary>
        /// Makes a single attempt. Its return value only says whether the exchange completed. The
        /// two extra out flags let SendData tell a missing handler (stop) from a transport or parse
        /// error (retry), and carry the handler's own result.
        /// </summary>
        private static bool SendDataWorker(string productNameData, TIpcData dataTyped, iIe.WIp.eE3C securityMode, out TReturnValue returnValue, out bool isFailBecauseNoIpcHandlerRunning, out bool handlerSuccess)
        {
            try
            {
                // Checked before opening a pipe so a missing handler fails fast instead of waiting
                // in Connect for up to 5 s.
                if (iIe.WIp.IsIpcHandlerRunning(productNameData, dataTyped.IpcMode, securityMode) == false)
                {
                    returnValue = default(TReturnValue);
                    isFailBecauseNoIpcHandlerRunning = true;
                    handlerSuccess = false;
                    return false;
                }

                var dataArray = iIe.WIp.QI8(dataTyped);

                // RIa must get the same inputs as on the server side, where the product part is
                // mINw.rIN1.iIfc(bfData.ProductID, "", true), or the names will not match.
                using (var pipeClient = new System.IO.Pipes.NamedPipeClientStream(".", iIe.WIp.RIa(productNameData, dataTyped.IpcMode, securityMode), System.IO.Pipes.PipeDirection.InOut, System.IO.Pipes.PipeOptions.None, System.Security.Principal.TokenImpersonationLevel.None))
                {
                    // Throws after 5 s without a free server instance; the catch below turns that
                    // into a retryable failure.
                    pipeClient.Connect(5000);
                    // Matches the server's PipeTransmissionMode.Message, so the request and the
                    // reply each travel as one message.
                    pipeClient.ReadMode = System.IO.Pipes.PipeTransmissionMode.Message;
                    pipeClient.Write(dataArray, 0, dataArray.Length);
                    pipeClient.Flush();
                    // Waits until the server has read the whole request before reading the reply.
                    pipeClient.WaitForPipeDrain();
                    // The reply is decoded as UTF-16 text and parsed as a (bool, TReturnValue)
                    // tuple with the DIq() options. The server produces it by passing its
                    // (success, value) tuple to QI8.
                    var dataBack = iIe.WIp.gIV(pipeClient);
                    (handlerSuccess, returnValue) = System.Text.Json.JsonSerializer.Deserialize<(Boolean, TReturnValue)>(System.Text.Encoding.Unicode.GetString(dataBack), iIe.WIp.DIq());
                    isFailBecauseNoIpcHandlerRunning = false;
                    return true;
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, BFObfuscatedString.LocalCode.IPCSUPPORT_WORKERERRORFILENAME, BFObfuscatedString.LocalCode.IPCSUPPORT_WORKERERRORMETHODNAME, 89);
                returnValue = default(TReturnValue);
                // Any failure here happened after the running check, so the no-handler flag stays
                // false and SendData retries.
                isFailBecauseNoIpcHandlerRunning = false;
                handlerSuccess = false;
                return false;
            }
        }
        /// <summary>
        /// Returns true once the listener threads are registered, not once their pipes exist. It
        /// returns false if MIBO() is already true, or if registration throws, which is logged.
        /// </summary>
        public static bool StartIpcHandler(zIfU.BFData bfData, ValtaRel.ThemedForm ownerForInvoking, BFIpcData.IpcModeEnum ipcMode, iIe.WIp.eE3C securityMode, JE3W ipcHandlerCallbackAsync)
        {
            // This handler runs infinitely
            try
            {
                if (zIfU.BFData.MIBO())
                {
                    return false;
                }

                dITI.wITl.VITc(BFObfuscatedString.LocalCode.IPCSUPPORT_STARTIPCCALLED + ipcMode.ToString(), ex: null, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, BFObfuscatedString.LocalCode.STOREDSETTINGSMANAGER_FILENAME, BFObfuscatedString.LocalCode.IPCSUPPORT_STARTIPC_WORKERERRORMETHODNAME, 37);

                // The thread name joins the mode and index i, e.g. 0 to 4 for a count of 5, so
                // names differ across modes and threads. PnDx() is called again at each loop
                // check.
                for (int i = 0; i < threadCountSetting.PnDx(); i++)
                {
                    bfData.EIsh().AddThreadSta((UTv.xTF.KEiY)(() => StartIpcHandlerTHREAD(bfData, ownerForInvoking, ipcMode, securityMode, ipcHandlerCallbackAsync)), BFObfuscatedString.LocalCode.IPCSUPPORT_STARTIPC_THREADNAME + ipcMode.ToString() + BFObfuscatedString.LocalCode.IPCSUPPORT_STARTIPC_THREADNAME_POSTFIXINDEXER + i.ToString(), BFPublicEnums.BFThreadManagerDuplicateModeEnum.NoDuplicatesThrowException, "");
                }

                return true; // don't need much information about the worker thread -> not returning the named pipe handle
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, BFObfuscatedString.LocalCode.IPCSUPPORT_WORKERERRORFILENAME, BFObfuscatedString.LocalCode.IPCSUPPORT_STARTIPC_WORKERERRORMETHODNAME, 46);
                return false;
            }
        }
        /// <summary>
        /// Runs StartIpcHandlerWorkerTHREAD once and then blocks until the eIBh() handle is set. That
        /// method is async void and loops on its own, so the call returns at its first await and
        /// this thread only waits for shutdown.
        /// </summary>
        private static void StartIpcHandlerTHREAD(zIfU.BFData bfData, ValtaRel.ThemedForm ownerForInvoking, BFIpcData.IpcModeEnum ipcMode, iIe.WIp.eE3C securityMode, JE3W ipcHandlerCallbackAsync)
        {
            try
            {
                while (true)
                {
                    // Checked before every restart so no new worker is started once MIBO() is
                    // true.
                    if (zIfU.BFData.MIBO())
                    {
                        return;
                    }

                    StartIpcHandlerWorkerTHREAD(bfData, ownerForInvoking, ipcMode, securityMode, ipcHandlerCallbackAsync);
                    zIfU.BFData.eIBh().WaitOne();
                }
            }
            catch (OperationCanceledException) { }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, BFObfuscatedString.LocalCode.IPCSUPPORT_THREADERRORFILENAME, BFObfuscatedString.LocalCode.IPCSUPPORT_STARTIPC_THREADERRORMETHODNAME, 73);
            }
        }

        /// <summary>
        /// Each call creates its own server instance. MaxAllowedServerInstances lets several
        /// threads listen on the same name at once, and each instance serves its clients one after
        /// another. Until the first await that yields, the body runs on the calling thread,
        /// including the blocking wait for a client.
        /// </summary>
        private static async void StartIpcHandlerWorkerTHREAD(zIfU.BFData bfData, ValtaRel.ThemedForm ownerForInvoking, BFIpcData.IpcModeEnum ipcMode, iIe.WIp.eE3C securityMode, JE3W ipcHandlerCallbackAsync) // async void = Fire and Forget (e.g. for events)
        {
            try
            {
                dITI.wITl.VITc(BFObfuscatedString.LocalCode.IPCSUPPORT_STARTED + ipcMode.ToString(), ex: null, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, BFObfuscatedString.LocalCode.IPCSUPPORT_WORKERERRORFILENAME, BFObfuscatedString.LocalCode.IPCSUPPORT_STARTIPC_WORKERERRORMETHODNAME, 86);

                // Connect to named pipe if data is being sent from the outside
                string pipeName = iIe.WIp.RIa(mINw.rIN1.iIfc(bfData.ProductID, "", true), ipcMode, securityMode);

                // A null value leaves the pipe with default permissions; only Untrusted mode gets
                // the explicit rule list below.
                System.IO.Pipes.PipeSecurity pipeSecurity = null;
                if (securityMode == iIe.WIp.eE3C.Untrusted)
                {
                    pipeSecurity = new System.IO.Pipes.PipeSecurity();

                    using (var currentIdentity = System.Security.Principal.WindowsIdentity.GetCurrent())
                    {
                        pipeSecurity.AddAccessRule(new System.IO.Pipes.PipeAccessRule(currentIdentity.Name, System.IO.Pipes.PipeAccessRights.FullControl, System.Security.AccessControl.AccessControlType.Allow));
                    }

                    pipeSecurity.AddAccessRule(new System.IO.Pipes.PipeAccessRule(new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.LocalSystemSid, null), System.IO.Pipes.PipeAccessRights.FullControl, System.Security.AccessControl.AccessControlType.Allow)); // "SYSTEM" - see https://stackoverflow.com/questions/12058250/whats-the-difference-between-system-and-network-service
                    pipeSecurity.AddAccessRule(new System.IO.Pipes.PipeAccessRule(new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.CreatorOwnerSid, null), System.IO.Pipes.PipeAccessRights.FullControl, System.Security.AccessControl.AccessControlType.Allow)); // "Owner (Who created it)"
                    // PipeAccessRights.ReadWrite contains neither ChangePermissions nor
                    // CreateNewInstance. Other logged-in accounts can therefore send requests and
                    // read replies, but cannot alter the pipe or open their own instance of it.
                    pipeSecurity.AddAccessRule(new System.IO.Pipes.PipeAccessRule(new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.AuthenticatedUserSid, null), System.IO.Pipes.PipeAccessRights.ReadWrite, System.Security.AccessControl.AccessControlType.Allow)); // "Logged in users"
                }

                // Opened in message mode to match the client's ReadMode, and asynchronous for the
                // BeginWaitForConnection call below.
                using (var pipeServerWorker = System.IO.Pipes.NamedPipeServerStreamAcl.Create(pipeName, System.IO.Pipes.PipeDirection.InOut, System.IO.Pipes.NamedPipeServerStream.MaxAllowedServerInstances, System.IO.Pipes.PipeTransmissionMode.Message, System.IO.Pipes.PipeOptions.Asynchronous, 0, 0, pipeSecurity, System.IO.HandleInheritability.None, 0))
                {
                    while (true)
                    {
                        try
                        {
                            if (zIfU.BFData.MIBO())
                            {
                                return;
                            }

                            // Accepting a client. Runs once for every connection
                            var result = pipeServerWorker.BeginWaitForConnection(null, null);
                            // Returns when a client connects or the eIBh() handle is signaled; the
                            // MIBO() check after EndWaitForConnection decides whether the client
                            // is served.
                            System.Threading.WaitHandle.WaitAny(new System.Threading.WaitHandle[] { zIfU.BFData.eIBh(), result.AsyncWaitHandle });
                            pipeServerWorker.EndWaitForConnection(result);

                            if (zIfU.BFData.MIBO())
                            {
                                return;
                            }

                            // gIV reads the whole request message, which is decoded as UTF-16 JSON
                            // into TIpcData. QI8 on the sending side must produce that format.
                            byte[] dataBackLoc = iIe.WIp.gIV(pipeServerWorker);

                            var dataInTyped = System.Text.Json.JsonSerializer.Deserialize<TIpcData>(System.Text.Encoding.Unicode.GetString(dataBackLoc), iIe.WIp.DIq());

                            // A JSON null payload deserializes to null. Like any other exception
                            // in this loop, it runs the finally disconnect and then leaves the
                            // loop to the outer catch, ending this worker.
                            if (dataInTyped == null) throw new Exception(BFObfuscatedString.LocalGUI.IPC_DataReceivedFromTheOSIsNothingModernPipeError);

                            dITI.wITl.VITc($"{BFObfuscatedString.LocalCode.IPCSUPPORT_DATARECEIVED}{dataInTyped.IpcMode.ToString()} - {BFObfuscatedString.LocalCode.IPCSUPPORT_SENDBY} {dataInTyped.DebugInfoForLogging}", ex: null, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, BFObfuscatedString.LocalCode.IPCSUPPORT_WORKERERRORFILENAME, BFObfuscatedString.LocalCode.IPCSUPPORT_STARTED, 133);

                            (var success, var returnValueLoc) = default((Boolean Success, TReturnValue ReturnValue));
                            // With an owner form, the callback runs through
                            // InvokeCustomWithReturnValueAsync. Otherwise it is awaited directly
                            // on this worker. Either way the handler receives false as its second
                            // argument.
                            if (ownerForInvoking != null)
                            {
                                // InvokeCustomWithReturnValueAsync with auto InvokeRequired check (will run on main/UI thread) + exception handling
                                // Note: ownerForInvoking not thread save - application must make sure this is initialized before the worker gets active
                                (success, returnValueLoc) = await ownerForInvoking.InvokeCustomWithReturnValueAsync<(Boolean Success, TReturnValue ReturnValue)>(BFObfuscatedString.LocalClassMethodDefConsts.BFIPCSUPPORT_IPC_CLASSNAME, BFObfuscatedString.LocalClassMethodDefConsts.BFIPCSUPPORT_IPC_CALLBACKASYNC_METHODNAME, new object[] { }, true, (UTv.xTF.OEin<(Boolean Success, TReturnValue ReturnValue)>)(async () => await ipcHandlerCallbackAsync(dataInTyped, false)));
                            }
                            else
                            {
                                (success, returnValueLoc) = await ipcHandlerCallbackAsync(dataInTyped, false);
                            }

                            // If MIBO() turned true while the handler ran, no reply is written;
                            // the finally block still drops the connection.
                            if (zIfU.BFData.MIBO())
                            {
                                return;
                            }

                            // Send back answer to client
                            {
                                // The tuple written here is what the client parses as (Boolean,
                                // TReturnValue). WaitForPipeDrain keeps the Disconnect in finally
                                // from running before the client has read the reply, since a
                                // disconnect discards unread data.
                                var dataArray = iIe.WIp.QI8((success, returnValueLoc));
                                pipeServerWorker.Write(dataArray, 0, dataArray.Length);
                                pipeServerWorker.WaitForPipeDrain();
                            }
                        }
                        finally
                        {
                            // This will end the connection
                            if (pipeServerWorker.IsConnected) pipeServerWorker.Disconnect();
                        }
                    }
                }
            }
            catch (OperationCanceledException) { }
            catch (Exception ex)
            {
                // OperationCanceledException ends the worker without logging; any other error is
                // logged here after the using block has disposed this server instance.
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, BFObfuscatedString.LocalCode.IPCSUPPORT_WORKERERRORFILENAME, BFObfuscatedString.LocalCode.IPCSUPPORT_STARTIPC_THREADERRORMETHODNAME, 167);
            }
        }
    }
}
