// Stand-in for MvvmCross (not served here): the registration helpers of IMvxIoCProvider.
using System;

namespace MvvmCross.IoC
{
    public static class MvxIoCProviderExtensions
    {
        public static void ConstructAndRegisterSingleton<TInterface, TType>(this IMvxIoCProvider ioc)
            where TInterface : class where TType : class, TInterface
            => ioc.RegisterSingleton<TInterface>(ioc.IoCConstruct<TType>());

        public static void LazyConstructAndRegisterSingleton<TInterface, TType>(this IMvxIoCProvider ioc)
            where TInterface : class where TType : class, TInterface
            => ioc.RegisterSingleton<TInterface>(() => ioc.IoCConstruct<TType>());

        public static void LazyConstructAndRegisterSingleton<TInterface, TParameter1, TParameter2, TParameter3>(this IMvxIoCProvider ioc,
            Func<TParameter1, TParameter2, TParameter3, TInterface> constructor)
            where TInterface : class where TParameter1 : class where TParameter2 : class where TParameter3 : class
            => ioc.RegisterSingleton(() => constructor(ioc.Resolve<TParameter1>(), ioc.Resolve<TParameter2>(), ioc.Resolve<TParameter3>()));
    }
}
