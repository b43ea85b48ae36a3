using MvvmCross;
using MvvmCross.Plugin.Messenger;

namespace Solvonix.Core.Tests.Core
{
    /// <summary>
    /// Cells take the messenger from the MvvmCross container when they are made.
    /// </summary>
    static class CoreTestHost
    {
        public static void EnsureMessenger()
        {
            if (!Mvx.IoCProvider.CanResolve<IMvxMessenger>())
            {
                Mvx.IoCProvider.RegisterSingleton<IMvxMessenger>(new MvxMessengerHub());
            }
        }
    }
}
