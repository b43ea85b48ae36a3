// Stand-in for DryIoc (not served here): a working container with the members the project calls:
// Register (transient or singleton), RegisterDelegate, Resolve with constructor injection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DryIoc
{
    public interface IReuse
    {
    }

    public static class Reuse
    {
        public static readonly IReuse Singleton = new ReuseKind();

        private sealed class ReuseKind : IReuse
        {
        }
    }

    public interface IResolver
    {
        object Resolve(Type serviceType);
    }

    public interface IRegistrator
    {
        void Register(Type serviceType, Type implementationType, IReuse reuse = null);
        void RegisterDelegate(Type serviceType, Func<IResolver, object> factory, IReuse reuse = null);
    }

    public interface IContainer : IRegistrator, IResolver
    {
    }

    public class ContainerException : InvalidOperationException
    {
        public ContainerException(string message, Exception inner = null) : base(message, inner)
        {
        }
    }

    public class Container : IContainer
    {
        private sealed class Registration
        {
            public Func<IResolver, object> Factory;
            public bool IsSingleton;
            public bool HasValue;
            public object Value;
        }

        private readonly Dictionary<Type, Registration> _registrations = new Dictionary<Type, Registration>();
        private readonly object _lock = new object();
        private readonly HashSet<Type> _resolving = new HashSet<Type>();

        public void Register(Type serviceType, Type implementationType, IReuse reuse = null)
        {
            if (implementationType.IsAbstract || !serviceType.IsAssignableFrom(implementationType))
                throw new ContainerException($"{implementationType} cannot be registered as {serviceType}.");
            RegisterDelegate(serviceType, r => Construct(implementationType), reuse);
        }

        public void RegisterDelegate(Type serviceType, Func<IResolver, object> factory, IReuse reuse = null)
        {
            lock (_lock)
                _registrations[serviceType] = new Registration { Factory = factory, IsSingleton = reuse == Reuse.Singleton };
        }

        public bool IsRegistered(Type serviceType)
        {
            lock (_lock)
                return _registrations.ContainsKey(serviceType);
        }

        public object Resolve(Type serviceType)
        {
            Registration registration;
            lock (_lock)
            {
                if (!_registrations.TryGetValue(serviceType, out registration))
                    throw new ContainerException($"Unable to resolve {serviceType}: it is not registered.");
                if (registration.HasValue)
                    return registration.Value;
                if (!_resolving.Add(serviceType))
                    throw new ContainerException($"Recursive dependency while resolving {serviceType}.");
            }

            try
            {
                var value = registration.Factory(this);
                if (registration.IsSingleton)
                {
                    lock (_lock)
                    {
                        if (registration.HasValue)
                            return registration.Value;
                        registration.Value = value;
                        registration.HasValue = true;
                    }
                }
                return value;
            }
            finally
            {
                lock (_lock)
                    _resolving.Remove(serviceType);
            }
        }

        /// <summary>Creates the type through its public constructor with the most parameters that can all be resolved.</summary>
        private object Construct(Type implementationType)
        {
            // DryIoc by default throws for a type with several public constructors; this picks the
            // one with the most parameters that can be filled.
            var constructors = implementationType.GetConstructors(BindingFlags.Public | BindingFlags.Instance)
                .OrderByDescending(c => c.GetParameters().Length);
            foreach (var constructor in constructors)
            {
                var parameters = constructor.GetParameters();
                if (!parameters.All(p => IsRegistered(p.ParameterType) || p.HasDefaultValue))
                    continue;
                var arguments = parameters
                    .Select(p => IsRegistered(p.ParameterType) ? Resolve(p.ParameterType) : p.DefaultValue)
                    .ToArray();
                try
                {
                    return constructor.Invoke(arguments);
                }
                catch (TargetInvocationException e)
                {
                    throw new ContainerException($"The constructor of {implementationType} failed.", e.InnerException);
                }
            }
            throw new ContainerException($"Unable to resolve {implementationType}: no public constructor whose parameters are all registered.");
        }
    }

    public static class Registrator
    {
        public static void Register<TService, TImplementation>(this IRegistrator registrator, IReuse reuse = null)
            where TImplementation : TService
        {
            registrator.Register(typeof(TService), typeof(TImplementation), reuse);
        }

    }

    public static class Resolver
    {
        public static T Resolve<T>(this IResolver resolver)
        {
            return (T)resolver.Resolve(typeof(T));
        }
    }
}
