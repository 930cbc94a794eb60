/*
 * Two separate helpers live here: a disposable scope that logs a label with its elapsed time, and
 * a static watcher that receives debug text from other processes through a shared memory buffer
 * and two named events. Start takes a lock and claims a named mutex built from bfData. It then
 * creates two auto-reset events and a 4096-byte mapping, maps 512 bytes of it, and registers
 * WaitForOutputTHREAD as a thread. That loop signals buffer-ready, waits for data-ready, and
 * raises OutputReceived with the process ID and text read from the view. Stop clears watcherThread
 * and wakes the loop, whose finally calls Dispose to close the handles and the mutex, and Stop
 * polls until bufferReadyEvent is back to zero.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using UDeb;

namespace GarneNix.Diagnostics
{
    /// <summary>
    /// Meant for a using block: the scope keeps no timing state of its own, and every elapsed value
    /// and StopWithReset go to the one stopwatch instance.
    /// </summary>
    public class TimedScope : IDisposable
    {
        private readonly string label = "";
        private readonly pI31.fI3k stopwatch = new(true, "");

        public TimedScope(string label)
        {
            this.label = label;
        }

        public void Dispose()
        {
            // An empty label makes Dispose write nothing, so a scope can be used only for its
            // Elapsed properties; with label "load" one line is written with "load" between two
            // fixed strings, followed by ElapsedText.
            if (label.Length > 0)
            {
                BFDebug.WriteLine(InH5.AnHh.KnQX(unchecked(1386257124 - -533833881) ^ 941166573 ^ BnLs.inLf.pn4Q.An4g) + label + InH5.AnHh.KnQX(-230138159 ^ -1657756597 ^ BnLs.inLf.pn4Q.anLK) + ElapsedText, null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        public void StopWithReset()
        {
            stopwatch.StopWithReset();
        }

        /// <summary>
        /// Returns the same text Dispose logs, so putting the scope into a string gives its elapsed
        /// text.
        /// </summary>
        public override string ToString()
        {
            return ElapsedText;
        }

        public long ElapsedMilliseconds
        {
            get { return stopwatch.UIil(); }
        }

        public decimal ElapsedSeconds
        {
            get { return stopwatch.eIin(); }
        }

        public string ElapsedText
        {
            get { return stopwatch.WIid(); }
        }
    }
}

namespace GarneNix.DebugWatcher
{
    /// <summary>
    /// All members are static, so the watcher is used through the type and holds at most one
    /// watcher per process.
    /// </summary>
    public abstract class DebugOutputWatcher
    {
        /// <summary>
        /// processID is the uint read from the first four bytes of the shared view, and text is the
        /// string that follows them, trimmed.
        /// </summary>
        public delegate void OutputReceivedHandler(uint processID, string text);

        /// <summary>
        /// Raised on the watcher thread, not on the thread that called Start.
        /// </summary>
        public static event OutputReceivedHandler? OutputReceived = null;

        /// <summary>
        /// Each handle stays IntPtr.Zero until Start creates it, and goes back to zero once Dispose
        /// has released it; Stop relies on this field returning to zero to know teardown is
        /// finished.
        /// </summary>
        private static IntPtr bufferReadyEvent = IntPtr.Zero;
        private static IntPtr dataReadyEvent = IntPtr.Zero;
        private static IntPtr fileMapping = IntPtr.Zero;
        private static IntPtr mappedView = IntPtr.Zero;
        /// <summary>
        /// Held from Start until Dispose, so a later Start with the same bfData-derived name, in
        /// this process or another, finds it already existing.
        /// </summary>
        private static Mutex? singleInstanceMutex = null;
        /// <summary>
        /// A non-null value means running, and Stop sets it to null as the loop's exit signal.
        /// </summary>
        private static LI1q.HI1a.Qnnu? watcherThread = null;
        /// <summary>
        /// Serializes Start and Stop; Dispose runs on the watcher thread without taking it.
        /// </summary>
        private static readonly UIiP.GIiG watcherLock = new(InH5.AnHh.KnQX(921100232 ^ 1434944802 ^ BnLs.inLf.pn4Q.LnLm), null, false, true);

        /// <summary>
        /// Turns false as soon as Stop clears the field, which can be before the thread has
        /// released its handles.
        /// </summary>
        public static bool IsRunning
        {
            get
            {
                try
                {
                    return watcherThread != null;
                }
                catch (Exception exception)
                {
                    BFDebug.WriteLine("", exception, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                    return false;
                }
            }
        }

        public static ElvoRio.BFPublicEnums.BFDebugWatcherStartResultEnum Start(zIfU.BFData bfData)
        {
            try
            {
                BFDebug.WriteLine(InH5.AnHh.KnQX(1988732321 << 6 ^ -1943266878 ^ BnLs.inLf.pn4Q.bn42), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                // The running check and all resource creation happen under the lock, so two
                // concurrent Starts cannot both pass the null check.
                using (watcherLock.Lock(InH5.AnHh.KnQX(1717301895 >> 3 ^ 1943496839 ^ BnLs.inLf.pn4Q.xn4y), null))
                {
                    if (watcherThread != null)
                    {
                        BFDebug.WriteLine(InH5.AnHh.KnQX(-1382551077 ^ -1383184171 ^ BnLs.inLf.pn4Q.VnWS), null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                        return ElvoRio.BFPublicEnums.BFDebugWatcherStartResultEnum.AlreadyRunningThisInstance;
                    }

                    // createdNew is false when a mutex with this name already exists; with
                    // initiallyOwned false the mutex is never acquired, and only its existence
                    // serves as the marker.
                    singleInstanceMutex = new Mutex(false, InH5.AnHh.KnQX(~-966571984 ^ 1801839364 ^ BnLs.inLf.pn4Q.Wn4R) + bfData.QIBC() + InH5.AnHh.KnQX(1884340331 ^ 1578479691 ^ BnLs.inLf.pn4Q.bn42), out bool createdNew);
                    if (!createdNew)
                    {
                        BFDebug.WriteLine(InH5.AnHh.KnQX(-70070245 ^ -2074200197 ^ BnLs.inLf.pn4Q.UnLk), null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                        return ElvoRio.BFPublicEnums.BFDebugWatcherStartResultEnum.AlreadyRunningSomewhereElse;
                    }

                    // Any failure from here to the thread registration throws into the outer
                    // catch, which logs it and returns UnknownError.
                    ElvoRio.BFNativeStructs.SECURITY_DESCRIPTOR securityDescriptor = default;
                    if (!ElvoRio.BFNativeMethods.InitializeSecurityDescriptor(ref securityDescriptor, 1u))
                    {
                        throw new Exception(InH5.AnHh.KnQX(-185926398 ^ -1399442786 ^ BnLs.inLf.pn4Q.An4B));
                    }
                    if (!ElvoRio.BFNativeMethods.SetSecurityDescriptorDacl(ref securityDescriptor, true, IntPtr.Zero, false))
                    {
                        throw new Exception(InH5.AnHh.KnQX(921100232 ^ 1960502974 ^ BnLs.inLf.pn4Q.hnWd));
                    }

                    ElvoRio.BFNativeStructs.SECURITY_ATTRIBUTES securityAttributes = new();

                    // Both events are auto-reset and start unsignalled, so each SetEvent releases
                    // one waiting thread and then clears itself.
                    bufferReadyEvent = ElvoRio.BFNativeMethods.CreateEvent(securityAttributes, false, false, InH5.AnHh.KnQX(unchecked(1994056723 - 1561301255) ^ 631445766 ^ BnLs.inLf.pn4Q.SnW4));
                    if (bufferReadyEvent == IntPtr.Zero)
                    {
                        throw new Exception(InH5.AnHh.KnQX(1884340331 ^ 424975253 ^ BnLs.inLf.pn4Q.lnWs));
                    }

                    dataReadyEvent = ElvoRio.BFNativeMethods.CreateEvent(securityAttributes, false, false, InH5.AnHh.KnQX(unchecked(459886330 + -286999969) ^ 908477395 ^ BnLs.inLf.pn4Q.SnW4));
                    if (dataReadyEvent == IntPtr.Zero)
                    {
                        throw new Exception(InH5.AnHh.KnQX(~914771354 ^ -1234852082 ^ BnLs.inLf.pn4Q.xn4y));
                    }

                    // Handle -1 asks for a mapping backed by the paging file rather than a disk
                    // file, sized 4096 bytes under the given name.
                    fileMapping = ElvoRio.BFNativeMethods.CreateFileMapping(new IntPtr(-1), securityAttributes, 4u, 0u, 4096u, InH5.AnHh.KnQX(unchecked(1212185706 - 2020493549) ^ -423524096 ^ BnLs.inLf.pn4Q.jn4w));
                    if (fileMapping == IntPtr.Zero)
                    {
                        throw new Exception(InH5.AnHh.KnQX(unchecked(-(961298302)) ^ -1179658855 ^ BnLs.inLf.pn4Q.xn4y));
                    }

                    // Only the first 512 bytes are mapped, and the loop reads from this view: a
                    // four-byte process ID, then the text.
                    mappedView = ElvoRio.BFNativeMethods.MapViewOfFile(fileMapping, 4u, 0u, 0u, 512u);
                    if (mappedView == IntPtr.Zero)
                    {
                        throw new Exception(InH5.AnHh.KnQX(-1064210425 ^ -988561306 ^ BnLs.inLf.pn4Q.LnL5));
                    }

                    // Registering a duplicate throws, which the catch turns into UnknownError; the
                    // returned object is stored so the loop and IsRunning see a non-null value.
                    watcherThread = bfData.EIsh().AddThreadSta(WaitForOutputTHREAD, InH5.AnHh.KnQX(681608544 >> 1 ^ 1232370890 ^ BnLs.inLf.pn4Q.Vn44), ElvoRio.BFPublicEnums.BFThreadManagerDuplicateModeEnum.NoDuplicatesThrowException, "", null, null, false);
                    return ElvoRio.BFPublicEnums.BFDebugWatcherStartResultEnum.Started;
                }
            }
            catch (Exception exception)
            {
                BFDebug.WriteLine("", exception, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return ElvoRio.BFPublicEnums.BFDebugWatcherStartResultEnum.UnknownError;
            }
        }

        private static void WaitForOutputTHREAD()
        {
            try
            {
                // The text starts right after the uint process ID, so textPointer is mappedView
                // plus 4 bytes.
                IntPtr textPointer = new IntPtr(mappedView.ToInt64() + Marshal.SizeOf(typeof(uint)));
                while (watcherThread != null)
                {
                    // Before each wait this tells a writer the buffer may be filled with the next
                    // message.
                    ElvoRio.BFNativeMethods.SetEvent(bufferReadyEvent);
                    // The wait has no timeout (uint.MaxValue), so the loop only wakes when a
                    // writer signals data-ready or Stop signals the same event.
                    uint waitResult = ElvoRio.BFNativeMethods.WaitForSingleObject(dataReadyEvent, uint.MaxValue);
                    // Stop clears watcherThread before signalling, so a wake-up after Stop leaves
                    // here without reading the buffer or raising OutputReceived.
                    if (watcherThread == null)
                    {
                        break;
                    }
                    // 0 is the wait's result when the event was signalled; any other result skips
                    // the read and starts the next pass.
                    if (waitResult == 0u)
                    {
                        try
                        {
                            // PtrToStringAnsi reads up to the first zero byte; the inner catch
                            // keeps a throwing subscriber from ending the loop, so the error is
                            // logged and the next wait begins.
                            OutputReceived?.Invoke((uint)Marshal.ReadInt32(mappedView), G9H.L9r.ToString(Marshal.PtrToStringAnsi(textPointer)).Trim());
                        }
                        catch (Exception handlerException)
                        {
                            BFDebug.WriteLine("", handlerException, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                BFDebug.WriteLine("", exception, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
            finally
            {
                // Runs however the loop ends, whether after Stop or after an unexpected exception,
                // and releasing bufferReadyEvent here is what lets Stop's polling finish.
                Dispose();
            }
        }

        public static void Stop()
        {
            try
            {
                BFDebug.WriteLine(InH5.AnHh.KnQX(-680101930 << 1 ^ -1875869653 ^ BnLs.inLf.pn4Q.Sn4H), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                using (watcherLock.Lock(InH5.AnHh.KnQX(994190425 << 6 ^ -1542229846 ^ BnLs.inLf.pn4Q.tnLM), null))
                {
                    // Stopping when not running throws inside the try, so the caller sees only a
                    // logged error and no state changes.
                    if (watcherThread == null)
                    {
                        throw new Exception(InH5.AnHh.KnQX(-680101930 << 1 ^ -1716109324 ^ BnLs.inLf.pn4Q.InWD));
                    }
                    // This must be cleared before the signal, because the woken loop checks it to
                    // decide whether to exit.
                    watcherThread = null;
                    // The signal wakes the watcher, which is blocked with no timeout on this event;
                    // the auto-reset event stays set until the watcher reaches its wait.
                    ElvoRio.BFNativeMethods.SetEvent(dataReadyEvent);
                    // The field becomes zero only after the watcher thread's Dispose has released
                    // the event, so this polls every 50 until teardown is done, still holding
                    // watcherLock so a new Start cannot overlap it.
                    while (bufferReadyEvent != IntPtr.Zero)
                    {
                        XI11.nI1k.Sleep(50u, false);
                    }
                }
            }
            catch (Exception exception)
            {
                BFDebug.WriteLine("", exception, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Each resource is released in its own try, so one failure is logged and the rest are
        /// still attempted; a field is zeroed only after its release succeeds, so one that fails
        /// keeps its value.
        /// </summary>
        private static void Dispose()
        {
            BFDebug.WriteLine(InH5.AnHh.KnQX(-1857822558 ^ -1846582540 ^ BnLs.inLf.pn4Q.anLi), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);

            try
            {
                if (bufferReadyEvent != IntPtr.Zero)
                {
                    if (!xIJ4.SIJL.VIJW(bufferReadyEvent))
                    {
                        throw new Exception(InH5.AnHh.KnQX(-400762574 ^ -1167234375 ^ 611779613 ^ BnLs.inLf.pn4Q.KnWT));
                    }
                    bufferReadyEvent = IntPtr.Zero;
                }
            }
            catch (Exception exception)
            {
                BFDebug.WriteLine(InH5.AnHh.KnQX(27544828 ^ 1495016240 ^ BnLs.inLf.pn4Q.XnLw), exception, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }

            try
            {
                if (dataReadyEvent != IntPtr.Zero)
                {
                    if (!xIJ4.SIJL.VIJW(dataReadyEvent))
                    {
                        throw new Exception(InH5.AnHh.KnQX(1647785640 << 5 ^ 1636720029 ^ BnLs.inLf.pn4Q.wn4j));
                    }
                    dataReadyEvent = IntPtr.Zero;
                }
            }
            catch (Exception exception)
            {
                BFDebug.WriteLine(InH5.AnHh.KnQX(~-1843635351 ^ 412752404 ^ BnLs.inLf.pn4Q.cn4i), exception, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }

            try
            {
                if (fileMapping != IntPtr.Zero)
                {
                    if (!xIJ4.SIJL.VIJW(fileMapping))
                    {
                        throw new Exception(InH5.AnHh.KnQX(994190425 << 6 ^ -510988535 ^ BnLs.inLf.pn4Q.TnW9));
                    }
                    fileMapping = IntPtr.Zero;
                }
            }
            catch (Exception exception)
            {
                BFDebug.WriteLine(InH5.AnHh.KnQX(-1187095866 ^ -1906014162 ^ BnLs.inLf.pn4Q.InWD), exception, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }

            try
            {
                if (mappedView != IntPtr.Zero)
                {
                    // A false result throws, so mappedView keeps its pointer and the failure is
                    // logged.
                    if (!ElvoRio.BFNativeMethods.UnmapViewOfFile(mappedView))
                    {
                        throw new Exception(InH5.AnHh.KnQX(-246794088 ^ -1365158407 ^ BnLs.inLf.pn4Q.FnLq));
                    }
                    mappedView = IntPtr.Zero;
                }
            }
            catch (Exception exception)
            {
                BFDebug.WriteLine(InH5.AnHh.KnQX(-1862942099 ^ -1597461885 ^ BnLs.inLf.pn4Q.Un4d), exception, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }

            try
            {
                if (singleInstanceMutex != null)
                {
                    // Close gives up this process's handle to the named mutex; once no handle to
                    // it remains anywhere, a later Start gets createdNew true again.
                    singleInstanceMutex.Close();
                    singleInstanceMutex = null;
                }
            }
            catch (Exception exception)
            {
                BFDebug.WriteLine(InH5.AnHh.KnQX(-1425942415 ^ -953519134 ^ BnLs.inLf.pn4Q.Pn4q), exception, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }
    }
}
