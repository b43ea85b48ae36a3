/*
 * Asks the user whether to allow push notifications. Init takes an optional pet: with one, the
 * screen shows the pet's image or a placeholder chosen by pet type; without one, it shows a bell.
 * Both commands write the answer to the same three places: Airship token registration, the stored
 * Settings flag and Airship user notifications. Each then posts one event to TrackingService and
 * one to PushNotificationService and closes the screen. The two commands differ only in the true
 * or false value and the event names.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;

using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq.Expressions;
using Solvonix.Core;

namespace Solvonix.Core
{
    public class PushNotificationsPermissionsViewModel : BaseViewModel<Pet>
    {
        public PushNotificationsPermissionsViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
        }

        protected override Task Init(Pet parameter)
        {
            // HasPet and ShowBell are set once here as opposites.
            HasPet = parameter != null;
            ShowBell = !HasPet;
            SetPetImage(parameter);

            // Task.Delay(0) returns an already completed task, so Init finishes without waiting.
            return Task.Delay(0);
        }

        /// <summary>
        /// With no pet, ImageName stays null. With an empty ImageUrl, the name is the img_pettype_
        /// prefix followed by the pet's TypeId; for example, TypeId 2 appends "2".
        /// </summary>
        private void SetPetImage(Pet currentPet)
        {
            if (currentPet != null)
            {
                if (string.IsNullOrEmpty(currentPet.ImageUrl))
                {
                    ImageName = ImageStrings.img_pettype_ + currentPet.TypeId;
                }
                else
                {
                    ImageName = currentPet.ImageUrl;
                }
            }
        }

        private string _imageName;
        public string ImageName 
        { 
            get => _imageName; 
            set => SetProperty(ref _imageName, value);
        }

        private bool _hasPet;
        public bool HasPet
        {
            get => _hasPet;
            // Raises a change notification on every set, even when the value is unchanged.
            set
            {
                _hasPet = value;
                RaisePropertyChanged(() => HasPet);
            }
        }

        private bool _showBell;
        public bool ShowBell
        {
            get => _showBell;
            set
            {
                _showBell = value;
                RaisePropertyChanged(() => ShowBell);
            }
        }

        private IMvxCommand _turnOnCommand;
        public IMvxCommand TurnOnCommand
        {
            get
            {
                return _turnOnCommand ?? (_turnOnCommand = new MvxCommand(DoTurnOn));
            }
        }

        private IMvxCommand _notNowCommand;
        public IMvxCommand NotNowCommand
        {
            get
            {
                return _notNowCommand ?? (_notNowCommand = new MvxCommand(DoNotNow));
            }
        }

        private static object _locker = new object();

        private void DoTurnOn()
        {
            ElnoNix.NETStandard.Airship.Instance.PushTokenRegistrationEnabled = true;
            Settings.UserHasAcceptedPushNotifications = true;
            ElnoNix.NETStandard.Airship.Instance.UserNotificationsEnabled = true;
            // The task from PostTrackingEventAsync is not awaited, so Close runs without waiting
            // for the event to be sent.
            TrackingService.PostTrackingEventAsync("push-notifications-app-accept");
            PushNotificationService.PostTrackingEvent("User Notifications Airship: Opt-in", new Dictionary<string, string>() { { "status", "opt-in" } });
            Close();
        }

        private void DoNotNow()
        {
            // Writing false to all three places records an explicit refusal in Settings rather
            // than leaving it unset.
            ElnoNix.NETStandard.Airship.Instance.PushTokenRegistrationEnabled = false;
            Settings.UserHasAcceptedPushNotifications = false;
            ElnoNix.NETStandard.Airship.Instance.UserNotificationsEnabled = false;
            TrackingService.PostTrackingEventAsync("push-notifications-app-dismiss");
            PushNotificationService.PostTrackingEvent("User Notifications Airship: Opt-out", new Dictionary<string, string>() { { "status", "opt-out" } });
            Close();
        }
    }
}
