/*
 * Shows a list for choosing which API environment the app uses and for signing out. The
 * constructor turns each property name of IApiEnvironments into a picker item and subscribes to
 * StaticDataSelectedMessage. Start then calls ReloadDataAsync, which builds three rows: a header
 * showing the analytics identifier, a row that opens StaticDataSelectionListViewModel with the
 * stored environment as its current item, and a tagged sign-out row. Tapping the sign-out row goes
 * through ConfirmSignOut. A choice made on the picker comes back as a message; the handler saves
 * it, resets stored settings, starts a logout, waits and exits the app.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Collections.Generic;
using Solvonix.DataObjects;
using Solvonix.SAL;
using static Solvonix.Core.StaticDataSelectionListViewModel;

namespace Solvonix.Core
{
    public class EnvironmentListViewModel : BaseListViewModel
    {
        readonly IPlatformService _platformService;
        /// <summary>
        /// Marker put in the sign-out row's Tag. ItemSelectedAsync compares each tapped row's Tag
        /// with it to tell that row from the others.
        /// </summary>
        const string _signOutTag = "_signOutTag";


        public override bool HandleSelection => true;
        /// <summary>
        /// Picker items, one per public property of IApiEnvironments, with the property name as
        /// both Id and Text. They are filled once in the constructor and reused on every reload.
        /// </summary>
        readonly List<StaticDataObject> EnvironmentData = new List<StaticDataObject>();

        public EnvironmentListViewModel(IAggregatedServices aggregatesServices, IPlatformService platformService) : base(aggregatesServices)
        {
            ViewTitle = Resources.Localization.strings.Environments;
            _platformService = platformService;
            SubscribeForMessage<StaticDataSelectedMessage>(HandleEnvironmentChangedAction, true, false);

            // On an interface, Type.GetProperties returns only the properties that interface
            // declares itself, not those of interfaces it extends.
            foreach (var item in typeof(IApiEnvironments).GetProperties().Select(e=>e.Name))
            {
                EnvironmentData.Add(new StaticDataObject{ Id = item, Text = item});
            }
        }

        public override void Start()
        {
            base.Start();
            // ReloadDataAsync does its work synchronously and returns a finished task, so the rows
            // exist as soon as this call returns, even though it is not awaited.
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

            // The current item is the entry whose Text equals Settings.DebugEnvironment under a
            // case-sensitive ordinal comparison. If nothing matches, for example a stored name
            // that differs only in case, FirstOrDefault yields null.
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
            ListItems = new MvvmCross.ViewModels.MvxObservableCollection<BaseCellViewModel>(listForProfile);
            return Task.Delay(0);
        }

        public override Task ItemSelectedAsync(BaseCellViewModel item)
        {
            // Only the row built with _signOutTag takes this branch; the environment row and the
            // header go to the base handling.
            if (item.Tag == _signOutTag)
            {
                return ConfirmSignOut();
            }
            return base.ItemSelectedAsync(item);
        }

        async Task ConfirmSignOut()
        {
            // Cancelling does nothing. On confirmation, the logout and then the switch to the
            // ShopViewModel tab run inside GetFromApi, so if LogoutAsync throws, the tab switch
            // never happens.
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
            if (obj.Type == StaticDataSelectionType.Environment)
            {
                // The saved text is a property name from EnvironmentData, which is what
                // ReloadDataAsync matches against on its next build.
                Settings.DebugEnvironment = obj.Parameter.Text;
                Logger?.LogDebugEvent("Reload Event Debug", "HandleEnvironmentChangedAction called in EnvironmentListViewMode");

                // Clears the onboarding, push-prompt, app-review, session-count and stored-id
                // settings so none of them are kept after the environment changes.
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
                // Ends the process once the pause is over.
                _platformService.ExitApp();
            }
        }
    }
}
