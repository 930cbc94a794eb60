using System.Runtime.CompilerServices;

namespace ValtaRel
{
    public partial class ThemedForm
    {
        /// <summary>
        /// The awaiting counterpart of InvokeCustomWithReturnValue: runs methodAsync on the window
        /// thread (in place when already there) and awaits its task; the state machine dq&lt;T&gt;
        /// (smV1.mk6.11.mk7.cs, ThemedForm.dq.cs) does the work. methodAsync takes no arguments, so args
        /// are not passed on.
        /// </summary>
        [AsyncStateMachine(typeof(ThemedForm.dq<>))]
        public Task<T> InvokeCustomWithReturnValueAsync<T>(string nameTarget, string nameCaller, object[] args, bool throwOnError, UTv.xTF.OEin<T> methodAsync)
        {
            ThemedForm.dq<T> stateMachine = default(ThemedForm.dq<T>);
            stateMachine.ye = AsyncTaskMethodBuilder<T>.Create();
            stateMachine.yf = this;
            stateMachine.nameTarget = nameTarget;
            stateMachine.nameCaller = nameCaller;
            stateMachine.throwOnError = throwOnError;
            stateMachine.methodAsync = methodAsync;
            stateMachine.yd = -1;
            stateMachine.ye.Start<ThemedForm.dq<T>>(ref stateMachine);
            return stateMachine.ye.Task;
        }
    }
}
