/*
 * Groups ten read-only dependencies behind one interface: dialogs, navigation, analytics,
 * tracking, cached settings, the auth repository, platform, permissions, connectivity and static
 * data.
 */
using Solvonix.Core.Entities.Interfaces.Data;
using Solvonix.Core.Entities.Interfaces.Http;
using Solvonix.Core.Entities.Interfaces.Platform;
using Solvonix.Core.Entities.Interfaces.Repositories;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.UI.Entities.Interfaces.Navigation;

namespace Solvonix.Core.UI.Entities.Interfaces.Common
{
    using IAnalyticsService = Solvonix.Core.Entities.Interfaces.Services.IAnalyticsService;
    using IPlatformService = Solvonix.Core.Entities.Interfaces.Platform.IPlatformService;
    using ITrackingService = Solvonix.Core.Entities.Interfaces.Services.ITrackingService;
    /// <summary>
    /// A Facade around common services that we embed in the NavigatingViewModel
    /// </summary>
    public interface INavigatingViewModelHelper
    {
        IDialogHelper DialogHelper { get; }

        INavigationHelper NavigationHelper { get; }

        /// <summary>
        /// Through the using alias, this resolves to
        /// Solvonix.Core.Entities.Interfaces.Services.IAnalyticsService rather than any same-named
        /// type in the UI namespaces. PlatformService and TrackingService are pinned the same way.
        /// </summary>
        IAnalyticsService AnalyticsService { get; }

        ITrackingService TrackingService { get; }

        ICachedSettingsHelper CachedSettingsHelper { get; }

        IAuthServiceRepository AuthServiceRepository { get; }

        IPlatformService PlatformService { get; }

        IPermissionService PermissionService { get; }

        IConnectivity ConnectivityHelper { get; }

        IStaticDataRepository StaticDataRepository { get; }
    }
}
