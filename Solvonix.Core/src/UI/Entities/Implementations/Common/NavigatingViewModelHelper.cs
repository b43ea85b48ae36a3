/*
 * Collects ten service references handed to the constructor and exposes each through a get-only
 * property, so each is fixed once construction ends and cannot be swapped later. A view model
 * reads whichever services it needs from one instance of this class. A null argument is stored as
 * given and shows up only when that property is read.
 */
using Solvonix.Core.Entities.Interfaces.Data;
using Solvonix.Core.Entities.Interfaces.Http;
using Solvonix.Core.Entities.Interfaces.Platform;
using Solvonix.Core.Entities.Interfaces.Repositories;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.Interfaces.Navigation;

namespace Solvonix.Core.UI.Entities.Implementations.Common
{
    using IAnalyticsService = Solvonix.Core.Entities.Interfaces.Services.IAnalyticsService;
    using IPlatformService = Solvonix.Core.Entities.Interfaces.Platform.IPlatformService;
    using ITrackingService = Solvonix.Core.Entities.Interfaces.Services.ITrackingService;
    /// <summary>
    /// Bundles the shared services a navigating view model needs, so its constructor takes one
    /// dependency instead of ten.
    /// </summary>
    public class NavigatingViewModelHelper : INavigatingViewModelHelper
    {
        /// <summary>
        /// Get-only auto-properties like this one can be set only inside the constructor.
        /// </summary>
        public IDialogHelper DialogHelper { get;  }
        public INavigationHelper NavigationHelper { get; }
        public IAnalyticsService AnalyticsService { get; }
        public ITrackingService TrackingService { get; }
        public ICachedSettingsHelper CachedSettingsHelper { get; }
        public IAuthServiceRepository AuthServiceRepository { get; }
        public IPlatformService PlatformService { get; }
        public IStaticDataRepository StaticDataRepository { get; }
        public IPermissionService PermissionService { get; }
        /// <summary>
        /// Named as a helper but typed as IConnectivity; it holds the connectivityHelper argument.
        /// </summary>
        public IConnectivity ConnectivityHelper { get; }

        /// <summary>
        /// The parameter order differs from the property order: the static data repository comes
        /// before the platform service. Positional construction has to follow this parameter list.
        /// </summary>
        public NavigatingViewModelHelper(IDialogHelper dialogHelper,
            INavigationHelper navigationHelper,
            IAnalyticsService analyticsService,
            ITrackingService trackingService,
            ICachedSettingsHelper cachedSettingsHelper,
            IAuthServiceRepository authServiceRepository, 
            IStaticDataRepository staticDataRepository,
            IPlatformService platformService,
            IPermissionService permissionService,
            IConnectivity connectivityHelper)
        {
            // Each property is assigned from its matching parameter by name, so the order of these
            // assignments has no effect; only the parameter order matters to callers.
            DialogHelper = dialogHelper;
            NavigationHelper = navigationHelper;
            AnalyticsService = analyticsService;
            TrackingService = trackingService;
            CachedSettingsHelper = cachedSettingsHelper;
            AuthServiceRepository = authServiceRepository;
            PlatformService = platformService;
            PermissionService = permissionService;
            ConnectivityHelper = connectivityHelper;
            // Set last here although its parameter comes before platformService; the two orders
            // need not agree.
            StaticDataRepository = staticDataRepository;
        }
    }
}
