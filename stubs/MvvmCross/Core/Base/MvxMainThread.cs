// Stand-in for MvvmCross (not served here): main-thread dispatch. Without a UI thread the action runs
// on the calling thread; a platform part may override RequestMainThreadAction to post elsewhere.
using System;
using System.Threading.Tasks;

namespace MvvmCross.Base
{
    public interface IMvxMainThreadDispatcher
    {
        bool RequestMainThreadAction(Action action, bool maskExceptions = true);
    }

    public interface IMvxMainThreadAsyncDispatcher
    {
        Task ExecuteOnMainThreadAsync(Action action, bool maskExceptions = true);
        Task ExecuteOnMainThreadAsync(Func<Task> action, bool maskExceptions = true);
        bool IsOnMainThread { get; }
    }

    public class MvxMainThreadAsyncDispatcher : IMvxMainThreadDispatcher, IMvxMainThreadAsyncDispatcher
    {
        /// <summary>
        /// Always true here, while the MvvmCross platform dispatchers report whether the caller is
        /// on the UI thread.
        /// </summary>
        public virtual bool IsOnMainThread => true;

        public virtual bool RequestMainThreadAction(Action action, bool maskExceptions = true)
        {
            try
            {
                action();
            }
            catch (Exception) when (maskExceptions)
            {
            }
            return true;
        }

        public Task ExecuteOnMainThreadAsync(Action action, bool maskExceptions = true)
        {
            RequestMainThreadAction(action, maskExceptions);
            return Task.CompletedTask;
        }

        public async Task ExecuteOnMainThreadAsync(Func<Task> action, bool maskExceptions = true)
        {
            var completion = new TaskCompletionSource<bool>();
            RequestMainThreadAction(async () =>
            {
                try
                {
                    await action().ConfigureAwait(false);
                    completion.TrySetResult(true);
                }
                catch (Exception ex)
                {
                    if (maskExceptions) completion.TrySetResult(false);
                    else completion.TrySetException(ex);
                }
            }, maskExceptions);
            await completion.Task.ConfigureAwait(false);
        }
    }

    /// <summary>Base of objects that hop to the main thread through the registered dispatcher.</summary>
    public abstract class MvxMainThreadDispatchingObject
    {
        protected IMvxMainThreadAsyncDispatcher AsyncDispatcher
            => Mvx.IoCProvider.TryResolve(out IMvxMainThreadAsyncDispatcher dispatcher) ? dispatcher : Fallback;

        private static readonly MvxMainThreadAsyncDispatcher Fallback = new MvxMainThreadAsyncDispatcher();

        protected void InvokeOnMainThread(Action action, bool maskExceptions = true)
            => AsyncDispatcher.ExecuteOnMainThreadAsync(action, maskExceptions);

        protected Task InvokeOnMainThreadAsync(Action action, bool maskExceptions = true)
            => AsyncDispatcher.ExecuteOnMainThreadAsync(action, maskExceptions);

        protected Task InvokeOnMainThreadAsync(Func<Task> action, bool maskExceptions = true)
            => AsyncDispatcher.ExecuteOnMainThreadAsync(action, maskExceptions);
    }
}
