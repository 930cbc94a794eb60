using System.Runtime.CompilerServices;

namespace ValtaRel
{
    public partial class Mk7
    {
        /// <summary>
        /// The awaiting counterpart of InvokeCustomWithReturnValue: runs methodAsync on the window
        /// thread (in place when already there) and awaits its task; the state machine dq&lt;T&gt;
        /// (smV1.mk6.11.mk7.cs, Mk7.dq.cs) does the work. methodAsync takes no arguments, so args
        /// are not passed on.
        /// </summary>
        [AsyncStateMachine(typeof(Mk7.dq<>))]
        public Task<T> InvokeCustomWithReturnValueAsync<T>(string nameTarget, string nameCaller, object[] args, bool throwOnError, UTv.xTF.OEin<T> methodAsync)
        {
            Mk7.dq<T> stateMachine = default(Mk7.dq<T>);
            stateMachine.ye = AsyncTaskMethodBuilder<T>.Create();
            stateMachine.yf = this;
            stateMachine.nameTarget = nameTarget;
            stateMachine.nameCaller = nameCaller;
            stateMachine.throwOnError = throwOnError;
            stateMachine.methodAsync = methodAsync;
            stateMachine.yd = -1;
            stateMachine.ye.Start<Mk7.dq<T>>(ref stateMachine);
            return stateMachine.ye.Task;
        }
    }
}
