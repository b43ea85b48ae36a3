/*
 * Shows the same communication-preferences list as the flag-gated model, but always sets the title
 * and loads on Start, and gives the unsubscribe-all cell a button accessibility role.
 * UpdateNotification handles failure differently: an error from the service update is caught
 * inside the call, so it is never thrown out to GetFromApi. After that error the list is reloaded,
 * so the cells show the service's state again. A successful single toggle only invalidates the
 * user cache and does not reload. Unsubscribe-all always reloads in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.ViewModels;
using Migration.Core.Attributes;
using Localization = Solvonix.Core.Resources.Localization.strings;
using Solvonix.DataObjects;
using Polly.Retry;

namespace Solvonix.Core
{
    [MvxViewWithXamarinForms]
    public class CommunicationPreferencesXFViewModel : BaseListViewModel
    {
        public override bool HandleSelection => true;

        #region Class Definition

        private class UnsubscribeAllParameter
        {
            public List<UserNotificationSetting> NotificationSettings { get; private set; }

            public UnsubscribeAllParameter(IEnumerable<UserNotificationSetting> userNotificationSettings)
            {
                NotificationSettings = new List<UserNotificationSetting>();
                NotificationSettings.AddRange(userNotificationSettings);
            }
        }

        #endregion

        public CommunicationPreferencesXFViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices) =>
            ViewTitle = Localization.Communication;

        public override void Start()
        {
            base.Start();

            // Not awaited; Start returns before the list is filled.
            ReloadDataAsync();
        }

        protected override AsyncRetryPolicy Policy => RequestPolicyHelper.Retry(3);

        protected override async Task ReloadDataAsync()
        {
            await GetFromApi(async () =>
            {
                var items = new List<BaseCellViewModel>();
                items.Add(new EmailCellViewModel());

                var userNotificationSettings = await EngagementService.GetUserNotificationSettingsAsync();

                foreach (var userNotificationSetting in userNotificationSettings)
                {
                    items.Add(new ToggleCellViewModel(userNotificationSetting,
                    ns => UpdateNotification(false, ns)));
                }

                var parameterValue = new UnsubscribeAllParameter(userNotificationSettings);

                items.Add(new MediumIconDetailNavigationCellViewModel(Localization.Unsubscribe_All, Localization.purchase_related_email, null, true)
                {
                    ParameterValue = parameterValue,
                    AccessibilityRole = "button"
                });

                ListItems = items.ToMvxObservableCollection();
            });
        }

        private async Task UpdateNotification(bool disableAll, params UserNotificationSetting[] userNotificationSettings)
        {
            if (userNotificationSettings?.Length == 0)
                return;

            await GetFromApi(async () =>
            {
                try
                {
                    // Used only as a failure flag: 0 after a successful update, 1 after the update
                    // throws.
                    int retryCount = 0;

                    try
                    {
                        if (disableAll)
                        {
                            foreach (var ns in userNotificationSettings)
                            {
                                ns.IsEnabled = false;
                            }
                        }

                        await EngagementService.UpdateUserNotificationSettingsAsync(userNotificationSettings);
                    }
                    catch
                    {
                        // The error is swallowed here, so nothing from the update is thrown out to
                        // GetFromApi.
                        retryCount = 1;
                    }

                    if (retryCount == 1)
                    {
                        // Trace for unsubscribe-all when the update throws: reload here, then
                        // finally invalidates the cache and reloads again, two reloads in all; a
                        // failed toggle reloads only here.
                        await ReloadDataAsync();
                    }
                }
                finally
                {
                    // For a successful toggle this cache invalidation is the only follow-up; no
                    // reload runs.
                    await AccountService.InvalidateUserCache();
                    if (disableAll)
                    {
                        await ReloadDataAsync();
                    }

                }
            });
        }

        private async Task OnToggle(UserNotificationSetting userNotificationSetting)
        {
            await UpdateNotification(false, userNotificationSetting);
        }

        public override async Task ItemSelectedAsync(BaseCellViewModel item)
        {
            if (item is IconDetailNavigationCellViewModel idncItem)
            {
                if (idncItem.ParameterValue is UnsubscribeAllParameter parameter)
                {
                    // The constructor always sets NotificationSettings, so this array is never
                    // null; an empty one returns early in UpdateNotification.
                    await UpdateNotification(true, parameter.NotificationSettings?.ToArray());
                }
            }

            // Base selection handling follows every item, after any unsubscribe-all update has
            // finished.
            await base.ItemSelectedAsync(item);
        }


    }
}
