// Stand-in for MvvmCross (not served here): the convention-based registration helpers
// (CreatableTypes().EndingWith(..).AsInterfaces().RegisterAsLazySingleton()).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MvvmCross.IoC
{
    public class ServiceTypeAndImplementationTypePair
    {
        public ServiceTypeAndImplementationTypePair(List<Type> serviceTypes, Type implementationType)
        {
            ServiceTypes = serviceTypes;
            ImplementationType = implementationType;
        }

        public List<Type> ServiceTypes { get; }
        public Type ImplementationType { get; }
    }
}

namespace MvvmCross
{
    using MvvmCross.IoC;

    /// <summary>In the root namespace: the callers import MvvmCross, not always MvvmCross.IoC.</summary>
    public static class MvxTypeExtensions
    {
        /// <summary>Public or internal concrete classes with a public constructor.</summary>
        public static IEnumerable<Type> CreatableTypes(this Assembly assembly)
        {
            Type[] types;
            try { types = assembly.GetTypes(); }
            catch (ReflectionTypeLoadException ex) { types = ex.Types.Where(t => t != null).ToArray(); }
            return types.Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters
                                    && t.GetConstructors(BindingFlags.Public | BindingFlags.Instance).Any());
        }

        public static IEnumerable<Type> EndingWith(this IEnumerable<Type> types, string endingWith)
            => types.Where(t => t.Name.EndsWith(endingWith, StringComparison.Ordinal));

        public static IEnumerable<Type> StartingWith(this IEnumerable<Type> types, string startingWith)
            => types.Where(t => t.Name.StartsWith(startingWith, StringComparison.Ordinal));

        public static IEnumerable<Type> Inherits<TBase>(this IEnumerable<Type> types)
            => types.Where(t => typeof(TBase).IsAssignableFrom(t));

        public static IEnumerable<ServiceTypeAndImplementationTypePair> AsInterfaces(this IEnumerable<Type> types)
            => types.Select(t => new ServiceTypeAndImplementationTypePair(t.GetInterfaces().ToList(), t));

        /// <summary>One lazily built instance per implementation, shared by all its service types.</summary>
        public static void RegisterAsLazySingleton(this IEnumerable<ServiceTypeAndImplementationTypePair> pairs)
        {
            var ioc = Mvx.IoCProvider;
            foreach (var pair in pairs.ToList())
            {
                var implementation = pair.ImplementationType;
                var instance = MvxIoCProvider.Once(() => ioc.IoCConstruct(implementation));
                foreach (var serviceType in pair.ServiceTypes)
                    ioc.RegisterSingleton(serviceType, instance);
            }
        }

    }
}
