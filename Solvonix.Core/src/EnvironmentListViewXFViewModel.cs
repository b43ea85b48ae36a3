/*
 * Shows a list for picking the API environment and for signing out. Each property name of
 * IApiEnvironments becomes a picker item, and Start builds three rows: a header with the analytics
 * identifier, a row that opens StaticDataSelectionListViewModel with the stored environment
 * preselected as its current item, and a sign-out row marked by its Tag. The sign-out row asks for
 * confirmation, then logs out and moves to the shop tab. A StaticDataSelectedMessage for an
 * environment saves the new name, resets a set of stored settings, calls logout, pauses, and then
 * exits the app.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Collections.Generic;
using Solvonix.DataObjects;
using Solvonix.SAL;
using static Solvonix.Core.StaticDataSelectionListViewModel;
using Migration.Core.Attributes;

namespace Solvonix.Core
{
   [MvxViewWithXamarinForms]
    public class EnvironmentListViewXFViewModel : BaseListViewModel
    {
        readonly IPlatformService _platformService;
        const string _signOutTag = "_signOutTag";


        public override bool HandleSelection => true;
        /// <summary>
        /// Holds one item per IApiEnvironments property, with the property name used as both Id and
        /// Text. It is built once in the constructor and shared by all later reloads.
        /// </summary>
        readonly List<StaticDataObject> EnvironmentData = new List<StaticDataObject>();

        public EnvironmentListViewXFViewModel(IAggregatedServices aggregatesServices, IPlatformService platformService) : base(aggregatesServices)
        {
            ViewTitle = Resources.Localization.strings.Environments;
            _platformService = platformService;
            // Environment choices made on the picker screen come back here as
            // StaticDataSelectedMessage instances, handled by HandleEnvironmentChangedAction.
            SubscribeForMessage<StaticDataSelectedMessage>(HandleEnvironmentChangedAction, true, false);

            // For an interface type, GetProperties lists only the members that interface declares,
            // not those of its base interfaces.
            foreach (var item in typeof(IApiEnvironments).GetProperties().Select(e=>e.Name))
            {
                EnvironmentData.Add(new StaticDataObject{ Id = item, Text = item});
            }
        }

        public override void Start()
        {
            base.Start();
            // The returned task is already complete, because ReloadDataAsync finishes
            // synchronously, so the list is in place once Start returns.
            ReloadDataAsync();
        }

        protected override Task ReloadDataAsync()
        {
            var confirmConfiguration = new Acr.UserDialogs.ConfirmConfig()
            {
                Message = Resources.Localization.strings.This_will_cause_the_application_to_exit_and_you_will_need_to_relaunch_the_app__Are_you_sure_you_want_to_proceed_,
                Title = Resources.Localization.strings.Warning,
                OkText = Resources.Localization.strings.Yes,
                CancelText = Resources.Localization.strings.Cancel
            };

            // Settings.DebugEnvironment selects the current item by exact, case-sensitive ordinal
            // match on Text. An unknown or empty stored value gives null as the current item.
            StaticDataSelectionModel selectionModel = new StaticDataSelectionModel(StaticDataSelectionType.Environment, EnvironmentData, EnvironmentData.FirstOrDefault(e=>e.Text.Equals(Settings.DebugEnvironment,StringComparison.Ordinal)),true);
            var listForProfile = new List<BaseCellViewModel>
            {
                new ItemsHeaderViewModel(Settings.UniqueAnalyticsIdentifier.ToString(),false),
                new MediumIconDetailNavigationCellViewModel("Cloud",null,null,
                    true, true,typeof(StaticDataSelectionListViewModel),selectionModel),
                new IconDetailCellViewModel(Resources.Localization.strings.Sign_Out.ToLower(),null,null,false)
                {
                    Tag = _signOutTag
                }
            };
            // Each reload assigns a fresh collection to ListItems rather than editing the existing
            // one.
            ListItems = new MvvmCross.ViewModels.MvxObservableCollection<BaseCellViewModel>(listForProfile);
            return Task.Delay(0);
        }

        public override Task ItemSelectedAsync(BaseCellViewModel item)
        {
            // The Tag check picks out only the sign-out row; any other row goes to the base
            // implementation.
            if (item.Tag == _signOutTag)
            {
                return ConfirmSignOut();
            }
            return base.ItemSelectedAsync(item);
        }

        async Task ConfirmSignOut()
        {
            // If the user declines, nothing happens. If the user confirms, LogoutAsync runs first
            // and the tab change to ShopViewModel follows inside GetFromApi, so an exception from
            // logout skips the tab change.
            if(await UserDialogs.ConfirmAsync(Resources.Localization.strings.Confim_Sign_Out_Message, Resources.Localization.strings.Sign_Out_of_Solvonix, Resources.Localization.strings.Sign_Out, Resources.Localization.strings.cancel_text))
            {
                await GetFromApi(async () =>
               {
                   await AccountService.LogoutAsync();
                   await NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ShopViewModel)));

               });
            }


        }

        async void HandleEnvironmentChangedAction(StaticDataSelectedMessage obj)
        {
            // Selections of any other StaticDataSelectionType are ignored by this handler.
            if (obj.Type == StaticDataSelectionType.Environment)
            {
                Settings.DebugEnvironment = obj.Parameter.Text;
                

                // Resets the first-run, push-permission, review-prompt and session-count settings
                // and the stored ids so the newly chosen environment starts without them.
                Settings.HasCompletedFirstRun = false;
                Settings.PushNotificationsPromptHasBeenShown = false;
                Settings.UserHasAcceptedPushNotifications = false;
                Settings.HasPresentedAppReview = false;
                Settings.DeviceHomeScreenSessions = 0;
                Settings.PushNotificationToken = string.Empty;
                Settings.CurrentPetId = "-1";
                Settings.LastGuestShippingAddressId = string.Empty;

                try
                {
                    AccountService.LogoutAsync();
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
                //Pausing for a brief delay to give the amount data to clear safely.
                await Task.Delay(2000);
                // Exits the application after the two-second pause.
                _platformService.ExitApp();
            }
        }
    }
}
