// Stand-in for MvvmCross (not served here): small base types (event args, JSON converter, singletons).
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace MvvmCross.Base
{
    public class MvxValueEventArgs<T> : EventArgs
    {
        public MvxValueEventArgs(T value) { Value = value; }
        public T Value { get; }
    }

    public static class MvxDelegateExtensions
    {
        public static void Raise(this EventHandler eventHandler, object sender) => eventHandler?.Invoke(sender, EventArgs.Empty);

        public static void Raise<T>(this EventHandler<MvxValueEventArgs<T>> eventHandler, object sender, T value)
            => eventHandler?.Invoke(sender, new MvxValueEventArgs<T>(value));
    }

    public interface IMvxDataConsumer
    {
        object DataContext { get; set; }
    }

    public interface IMvxJsonConverter
    {
        string SerializeObject(object toSerialise);
        T DeserializeObject<T>(string inputText);
        object DeserializeObject(Type type, string inputText);
    }

    /// <summary>JSON through Newtonsoft.Json, as the MvvmCross Json plugin does.</summary>
    public class MvxJsonConverter : IMvxJsonConverter
    {
        public string SerializeObject(object toSerialise) => JsonConvert.SerializeObject(toSerialise);
        public T DeserializeObject<T>(string inputText) => JsonConvert.DeserializeObject<T>(inputText);
        public object DeserializeObject(Type type, string inputText) => JsonConvert.DeserializeObject(inputText, type);
    }

    /// <summary>Keeps one instance of a setup-wide object; ClearAllSingletons lets a process start again.</summary>
    public abstract class MvxSingleton : IDisposable
    {
        private static readonly List<MvxSingleton> Singletons = new List<MvxSingleton>();

        protected MvxSingleton()
        {
            lock (Singletons) Singletons.Add(this);
        }

        public static void ClearAllSingletons()
        {
            List<MvxSingleton> all;
            lock (Singletons)
            {
                all = new List<MvxSingleton>(Singletons);
                Singletons.Clear();
            }
            all.ForEach(s => s.Dispose());
        }

        public void Dispose() => Dispose(true);

        protected virtual void Dispose(bool isDisposing) { }
    }

    public abstract class MvxSingleton<TInterface> : MvxSingleton where TInterface : class
    {
        public static TInterface Instance { get; private set; }

        protected MvxSingleton()
        {
            if (Instance != null)
                throw new MvvmCross.Exceptions.MvxException("You cannot create more than one instance of MvxSingleton");
            Instance = this as TInterface;
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing) Instance = null;
            base.Dispose(isDisposing);
        }
    }
}
