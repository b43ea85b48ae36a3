// Stand-in for MvvmCross (not served here): a working IoC container with constructor injection,
// transient types, singletons (eager, factory and lazy) and callbacks on registration.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MvvmCross.Exceptions;

namespace MvvmCross.IoC
{
    public class MvxIoCProvider : IMvxIoCProvider
    {
        private readonly object _lock = new object();
        private readonly Dictionary<Type, Func<object>> _resolvers = new Dictionary<Type, Func<object>>();
        private readonly Dictionary<Type, List<Action>> _waiters = new Dictionary<Type, List<Action>>();

        public MvxIoCProvider()
        {
            RegisterSingleton<IMvxIoCProvider>(this);
        }

        public bool CanResolve<T>() where T : class => CanResolve(typeof(T));

        public bool CanResolve(Type type)
        {
            lock (_lock)
                return _resolvers.ContainsKey(type);
        }

        public T Resolve<T>() where T : class => (T)Resolve(typeof(T));

        public object Resolve(Type type)
        {
            if (TryResolve(type, out var resolved))
                return resolved;
            throw new MvxIoCResolveException("Failed to resolve type {0}", type.FullName);
        }

        public bool TryResolve<T>(out T resolved) where T : class
        {
            var ok = TryResolve(typeof(T), out var obj);
            resolved = obj as T;
            return ok;
        }

        public bool TryResolve(Type type, out object resolved)
        {
            Func<object> resolver;
            lock (_lock)
                _resolvers.TryGetValue(type, out resolver);
            resolved = resolver?.Invoke();
            return resolver != null;
        }

        public T GetSingleton<T>() where T : class => Resolve<T>();

        public T IoCConstruct<T>() where T : class => (T)IoCConstruct(typeof(T));

        /// <summary>
        /// Builds <paramref name="type"/> through the public constructor with the most parameters
        /// that can all be filled from the container (or from their default values).
        /// </summary>
        public object IoCConstruct(Type type)
        {
            _constructing ??= new HashSet<Type>();
            if (!_constructing.Add(type))
                throw new MvxIoCResolveException("Failed to construct {0}: circular dependency", type.FullName);
            try
            {
                return Construct(type);
            }
            finally
            {
                _constructing.Remove(type);
            }
        }

        [ThreadStatic]
        private static HashSet<Type> _constructing;

        private object Construct(Type type)
        {
            var constructors = type.GetConstructors(BindingFlags.Public | BindingFlags.Instance)
                .OrderByDescending(c => c.GetParameters().Length);
            foreach (var constructor in constructors)
            {
                var parameters = constructor.GetParameters();
                if (!parameters.All(p => CanResolve(p.ParameterType) || p.HasDefaultValue))
                    continue;
                var args = parameters
                    .Select(p => CanResolve(p.ParameterType) ? Resolve(p.ParameterType) : p.DefaultValue)
                    .ToArray();
                try
                {
                    return constructor.Invoke(args);
                }
                catch (TargetInvocationException ex)
                {
                    throw new MvxIoCResolveException(ex.InnerException, "Failed to construct {0}", type.FullName);
                }
            }
            throw new MvxIoCResolveException("Failed to construct {0}: no constructor whose parameters can all be resolved", type.FullName);
        }

        public void RegisterType<TFrom, TTo>() where TFrom : class where TTo : class, TFrom
            => RegisterType(typeof(TFrom), typeof(TTo));

        public void RegisterType(Type tFrom, Type tTo) => Register(tFrom, () => IoCConstruct(tTo));

        public void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class
            => RegisterSingleton(typeof(TInterface), theObject);

        public void RegisterSingleton<TInterface>(Func<TInterface> theConstructor) where TInterface : class
            => RegisterSingleton(typeof(TInterface), () => theConstructor());

        public void RegisterSingleton(Type tInterface, object theObject) => Register(tInterface, () => theObject);

        /// <summary>The constructor runs once, on the first resolve.</summary>
        public void RegisterSingleton(Type tInterface, Func<object> theConstructor)
            => Register(tInterface, Once(theConstructor));

        /// <summary>Builds on the first call and then returns that instance; a failed build is tried again next time.</summary>
        internal static Func<object> Once(Func<object> create)
        {
            object instance = null;
            var gate = new object();
            return () =>
            {
                if (instance != null)
                    return instance;
                lock (gate)
                    return instance ??= create();
            };
        }

        public void CallbackWhenRegistered<T>(Action action) => CallbackWhenRegistered(typeof(T), action);

        public void CallbackWhenRegistered(Type type, Action action)
        {
            lock (_lock)
            {
                if (!_resolvers.ContainsKey(type))
                {
                    if (!_waiters.TryGetValue(type, out var list))
                        _waiters[type] = list = new List<Action>();
                    list.Add(action);
                    return;
                }
            }
            action();
        }

        private void Register(Type type, Func<object> resolver)
        {
            List<Action> waiting;
            lock (_lock)
            {
                _resolvers[type] = resolver;
                if (_waiters.TryGetValue(type, out waiting))
                    _waiters.Remove(type);
            }
            waiting?.ForEach(a => a());
        }
    }
}
