using System;
using System.Threading;
using System.Threading.Tasks;

namespace BFWin.StaticHelpers
{
    /// <summary>
    /// A task with continuations added to it: Success runs when it completes without fault or
    /// cancellation, on the synchronization context the continuation was added from (when there is one).
    /// </summary>
    public partial class ContinuationTask<TResult>
    {
        private Task<TResult> task;

        public Task<TResult> Task => task;

        public void AddTask(Task<TResult> task)
        {
            this.task = task ?? throw new ArgumentNullException(nameof(task));
        }

        public ContinuationTask<TResult> Success(Action<Task<TResult>> action)
        {
            if (task == null)
            {
                throw new InvalidOperationException("No task was added");
            }
            TaskScheduler scheduler = SynchronizationContext.Current != null ? TaskScheduler.FromCurrentSynchronizationContext() : TaskScheduler.Default;
            task.ContinueWith(action, CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion, scheduler);
            return this;
        }
    }
}
