/*
 * Blocks the caller until an async delegate finishes, starting it through a task factory that uses
 * the default thread-pool scheduler rather than the caller's current scheduler.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Solvonix.Core
{
    public static class AsyncHelper
    {
        static readonly TaskFactory _taskFactory = new TaskFactory(CancellationToken.None,
            TaskCreationOptions.None,
            TaskContinuationOptions.None,
            TaskScheduler.Default);

        /// <summary>
        /// Unwrap flattens the Task&lt;Task&lt;TResult&gt;&gt; that StartNew returns, and GetResult
        /// rethrows the first exception directly rather than wrapped in an AggregateException.
        /// </summary>
        public static TResult RunSync<TResult>(Func<Task<TResult>> func)
            => _taskFactory.StartNew(func).Unwrap().GetAwaiter().GetResult();

        public static void RunSync(Func<Task> func)
            => _taskFactory.StartNew(func).Unwrap().GetAwaiter().GetResult();
    }
}
