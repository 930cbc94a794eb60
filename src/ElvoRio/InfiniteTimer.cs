using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using static ElvoRio.BFPublicEnums;

namespace ElvoRio
{
    public partial class BFLogger
    {
        /// <summary>
        /// Raises Tick every interval on a long-running task until cancelled.
        /// </summary>
        private class InfiniteTimer : IDisposable
        {
                private CancellationTokenSource cancellation= new CancellationTokenSource();
                private CancellationToken token;
                
                public bool isStarted = false;
                public bool hasBeenDisposed = false;

                public event EventHandler Tick;

                public InfiniteTimer()
                {
                    this.Init();
                }

                /// <summary>
                /// Cancels and disposes any previous source before making a new one. The source
                /// created by the field initializer is therefore discarded by the constructor.
                /// </summary>
                private void Init()
                {
                    if (this.cancellation != null)
                    {
                        cancellation.Cancel();
                        this.cancellation.Dispose(); //don't also call timer.Dispose();
                    }

                    // New token needed due to previous cancellation
                    this.cancellation = new CancellationTokenSource();
                    token = this.cancellation.Token;
                }

                /// <summary>
                /// Begin 'ticking'
                /// </summary>
                public void StartTimer(int? nullMeansUsePerfSetting = null)
                {
                    // Each call adds another Tick handler. FlushEvent fires only when the count
                    // reaches I. When CreateNewLogger is unset, the count is -999999, so no flush
                    // happens.
                    int I = (nullMeansUsePerfSetting ?? BFLogSettings.GetIntValueLaundered((int)BFGlobalValueSetting.LACHS_IntBFLoggingRecordCountFlushMinimum)!.Value);
                    Tick += (sender, e) =>
                    {
                        var count = LoggingFile.CreateNewLogger == null ?
                            -999999 : LoggingFile.CreateNewLogger(null, false, true, false)!.TempFileForThisSession.Count(); //don't do anything about the count
                        if (count < I)
                        {
                            return;
                        }
                        BFLogger.FlushEvent?.Invoke(null, EventArgs.Empty);
                    };
                    // Always starts with a 1000 ms interval. The isStarted guard lets only the
                    // first call start a loop.
                    this.StartTimer(1000);
                }

                public void StopTimer()
                {
                    this.cancellation.Cancel();
                }
                
                /// <summary>
                /// Begin 'ticking'
                /// </summary>
                /// <param name="MillisecondsInterval">Interval between this.Tick invocations</param>
                public void StartTimer(int MillisecondsInterval)
                {
                    // A second start asserts in debug builds and is otherwise ignored.
                    if (this.isStarted)
                    {
                        Debug.Assert(false); // worth assert
                        return; // Should throw warning
                    }

                    // StartNew with an async lambda returns a Task<Task>, and that result is not
                    // awaited. On cancellation, Task.Delay throws OperationCanceledException,
                    // which ends the loop. Tick's sender is the CancellationTokenSource, not this
                    // timer.
                    Task task = Task.Factory.StartNew(
                    async () =>
                    {
                        // Infinite loop when not cancelled
                        while (!token.IsCancellationRequested)
                        {
                            // Wait interval that was passed on StartTimer call
                            await Task.Delay(MillisecondsInterval, token);

                            // No one has cancel token while task was delayed
                            if (!token.IsCancellationRequested)
                            {
                                // Check null and dispatch the event, if not null
                                try
                                {
                                    this.Tick?.Invoke(this.cancellation, EventArgs.Empty);
                                }
                                catch (Exception ex)
                                {
                                    // Report handler errors and keep ticking
                                    System.Diagnostics.Trace.TraceError(ex.ToString());
                                }
                            }
                        }
                    }, token, TaskCreationOptions.LongRunning, TaskScheduler.Default);

                    this.isStarted = true;
                }

                /// <summary>
                /// All instances of objects are disposable, as such; "Call dispose()!"
                /// </summary>
                public void Dispose()
                {
                    if (this.hasBeenDisposed)
                    {
                        return;
                    }
                    this.hasBeenDisposed = true;
                    this.StopTimer();
                }
            }
        }
    }
