/*
 * Defers running a factory on the thread pool until the object is first awaited or Start is
 * called, then shares that one task with every awaiter.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Solvonix.Core
{
    public sealed class AsyncLazy<T>
    {
        /// <summary>
        /// Lazy's default thread-safe mode means concurrent first accesses create the task only
        /// once.
        /// </summary>
        private readonly Lazy<Task<T>> instance;

        public AsyncLazy(Func<T> factory) => instance = new Lazy<Task<T>>(() => Task.Run(factory));

        public AsyncLazy(Func<Task<T>> factory) => instance = new Lazy<Task<T>>(() => Task.Run(factory));

        public TaskAwaiter<T> GetAwaiter() => instance.Value.GetAwaiter();

        public void Start() => _ = instance.Value;
    }
}
