/*
 * Turns Xamarin.Essentials connectivity events into MvvmCross messenger messages. Initialize must
 * run after the IoC container holds an IMvxMessenger and an ILogger, because both are resolved on
 * every use.
 */
using System.Collections.Generic;
using MvvmCross.Plugin.Messenger;
using Xamarin.Essentials;
using MvvmCross;

namespace Solvonix.Core
{
    public static class ConnectivityHelper
    {
        /// <summary>
        /// Only full internet access counts as connected. A constrained or local-only network
        /// counts as offline.
        /// </summary>
        public static bool IsConnected => Connectivity.NetworkAccess == NetworkAccess.Internet;

        /// <summary>
        /// Resolved again on each access rather than cached, so the container must be set up before
        /// any event arrives.
        /// </summary>
        private static IMvxMessenger _messenger => Mvx.IoCProvider.Resolve<IMvxMessenger>();

        private static ILogger _logger => Mvx.IoCProvider.Resolve<ILogger>();

        public static void Initialize()
        {
            // Removing the handler before adding it keeps it attached only once when Initialize is
            // called repeatedly. Removing a handler that is not attached does nothing.
            Connectivity.ConnectivityChanged -= ConnectivityChanged;
            Connectivity.ConnectivityChanged += ConnectivityChanged;

            if (!IsConnected)
            {
                // publish message so all subscribers are notified of offline state.
                // This is needed when app is started offline otherwise event is not fired.
                var fakeOfflineEventArgs = new ConnectivityChangedEventArgs(Xamarin.Essentials.NetworkAccess.None, new List<ConnectionProfile>());
                _messenger.Publish(new ConnectivityChangedMessage(new object(), fakeOfflineEventArgs));
            }
        }

        private static void ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            _logger.Warn("Connectivity", $"Connectivity Changed: {e.NetworkAccess}");
            // The message is given a placeholder sender when the event arrives without one.
            _messenger.Publish(new ConnectivityChangedMessage(sender ?? new object(), e));
        }
    }
}
