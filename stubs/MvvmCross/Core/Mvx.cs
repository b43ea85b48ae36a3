// Stand-in for MvvmCross (not served here): the static entry point to the IoC container.
using MvvmCross.IoC;

namespace MvvmCross
{
    public static class Mvx
    {
        private static IMvxIoCProvider _ioCProvider;

        /// <summary>The app-wide container; created on first use, replaced by MvxSetup.</summary>
        public static IMvxIoCProvider IoCProvider
        {
            get => _ioCProvider ??= new MvxIoCProvider();
            set => _ioCProvider = value;
        }

        public static bool CanResolve<T>() where T : class => IoCProvider.CanResolve<T>();
    }
}
