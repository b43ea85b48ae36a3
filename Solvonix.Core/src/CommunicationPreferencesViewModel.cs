/*
 * Shows a communication-preferences list: an email cell, one toggle cell per notification setting
 * fetched from EngagementService, and an unsubscribe-all cell carrying a copy of those settings.
 * Toggling a cell and selecting the unsubscribe-all cell both go through UpdateNotification. It
 * sends the settings and then, whether or not the send succeeds, invalidates the user cache and
 * rebuilds the list. Service calls run inside GetFromApi under the Retry(3) policy. When the
 * Xamarin Forms feature flag is set at construction, the title is left unset and Start returns at
 * once, so nothing loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Binding.Extensions;
using MvvmCross.ViewModels;
using Localization = Solvonix.Core.Resources.Localization.strings;
using Solvonix.DataObjects;
using Polly.Retry;

namespace Solvonix.Core
{
    public class CommunicationPreferencesViewModel : BaseListViewModel
    {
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
        /// <summary>
        /// Read once in the constructor; when true, this model stays inert and Start loads nothing.
        /// </summary>
        private readonly bool IsXFFeatureFlagEnabled;
        public CommunicationPreferencesViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            IsXFFeatureFlagEnabled = aggregatedServices.XamarinFormsFeatureFlagService.IsFeatureFlagSet();
            if (IsXFFeatureFlagEnabled){ return; }
            ViewTitle = Localization.Communication;
        }

        public override bool HandleSelection => true;

        public override void Start()
        {
            if (IsXFFeatureFlagEnabled) { return; }
            base.Start();

            // Not awaited, so Start returns before the list is filled.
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
                    // The toggle callback passes disableAll false, so the setting is sent with
                    // whatever state the cell gave it.
                    items.Add(new ToggleCellViewModel(userNotificationSetting,
                    ns => UpdateNotification(false, ns)));
                }

                // Copies the fetched settings into a new list that the selection handler later
                // sends in one update call.
                var parameterValue = new UnsubscribeAllParameter(userNotificationSettings);

                items.Add(new MediumIconDetailNavigationCellViewModel(Localization.Unsubscribe_All, Localization.purchase_related_email, null, true)
                {
                    ParameterValue = parameterValue,
                    AccessibilityText = Localization.Unsubscribe_All + ", " + Localization.purchase_related_email + ", button",
                });

                ListItems = items.ToMvxObservableCollection();
            });
        }

        private async Task UpdateNotification(bool disableAll, params UserNotificationSetting[] userNotificationSettings)
        {
            // An empty array returns early; a null array gives null == 0, which is false, so it
            // continues.
            if (userNotificationSettings?.Length == 0)
                return;

            await GetFromApi(async () =>
            {
                try
                {

                    if (disableAll)
                    {
                        foreach (var ns in userNotificationSettings)
                        {
                            // Unsubscribe-all switches every setting off in place before the
                            // single update call.
                            ns.IsEnabled = false;
                        }
                    }

                    await EngagementService.UpdateUserNotificationSettingsAsync(userNotificationSettings);
                }
                finally
                {
                    // Runs after success or failure, so the list is rebuilt from the service
                    // either way; a thrown error still reaches GetFromApi afterwards.
                    await AccountService.InvalidateUserCache();
                    await ReloadDataAsync();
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
                    await UpdateNotification(true, parameter.NotificationSettings?.ToArray());
                }
            }

            // Base handling runs for every item, including after an unsubscribe-all update.
            await base.ItemSelectedAsync(item);
        }


    }
}
