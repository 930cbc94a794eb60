/*
 * Runs one await of a callback's task as a hand-written async state machine: MoveNext starts the
 * callback and, if its task is still pending, runs again when it completes. The field yd carries
 * the position between calls (0 while suspended on the saved awaiter yg, -1 once resumed, -2 when
 * finished), and the builder ye publishes the result or the exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace ValtaRel
{
    public partial class ThemedForm
    {
        /// <summary>
        /// The rest of the state machine declared in smV1.mk6.11.mk7.cs: the awaiting counterpart
        /// of InvokeCustomWithReturnValue. On the window thread the callback is awaited in place;
        /// from another thread it is invoked on the window thread and its task awaited. A failure
        /// is logged, then rethrown or turned into default(T) per throwOnError.
        /// </summary>
        private partial struct dq<T>
        {
            void IAsyncStateMachine.MoveNext()
            {
                T result;
                try
                {
                    TaskAwaiter<T> awaiter;
                    if (this.yd == 0)
                    {
                        // On resumption the saved awaiter is taken back and its slot cleared, and
                        // yd is set to -1 to mark the machine running again.
                        awaiter = this.yg;
                        this.yg = default(TaskAwaiter<T>);
                        this.yd = -1;
                    }
                    else
                    {
                        if (this.methodAsync == null)
                            throw new ArgumentNullException(nameof(methodAsync), this.nameTarget);
                        Task<T> task;
                        if (this.yf.IsOnWindowThread)
                        {
                            SYTETOR.WFj.Add(this.nameTarget);
                            task = this.methodAsync();
                        }
                        else
                        {
                            // Off the window thread the call is marshalled only when C1e reports a
                            // live, undisposed handle; otherwise the exception goes to the catch
                            // below and is logged.
                            if (!this.yf.C1e())
                                throw new InvalidOperationException(this.nameTarget + " / " + this.nameCaller);
                            SYTETOR.WFj.Add(this.nameTarget);
                            // Invoke waits until the window thread has run the callback, then
                            // returns the task it produced, which is awaited here.
                            task = (Task<T>)this.yf.Invoke(this.methodAsync);
                        }
                        awaiter = task.GetAwaiter();
                        if (!awaiter.IsCompleted)
                        {
                            // The state is saved before AwaitUnsafeOnCompleted because the builder
                            // may call MoveNext again as soon as the task completes.
                            this.yd = 0;
                            this.yg = awaiter;
                            this.ye.AwaitUnsafeOnCompleted(ref awaiter, ref this);
                            return;
                        }
                    }
                    result = awaiter.GetResult();
                }
                catch (Exception ex)
                {
                    dITI.wITl.VITc(this.yf?.Name + " " + this.nameTarget + " " + this.nameCaller, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                    // yd becomes -2 on both the failure and the success path, marking the machine
                    // finished.
                    this.yd = -2;
                    if (this.throwOnError)
                        this.ye.SetException(ex);
                    else
                        this.ye.SetResult(default(T));
                    return;
                }
                this.yd = -2;
                this.ye.SetResult(result);
            }

            [System.Diagnostics.DebuggerHidden]
            void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
            {
                this.ye.SetStateMachine(stateMachine);
            }
        }
    }
}
