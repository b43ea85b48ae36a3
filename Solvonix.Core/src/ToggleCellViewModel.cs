/*
 * Binds one notification-subscription switch to a UserNotificationSetting. Flipping On writes the
 * new state into that setting object and passes it to the callback supplied by the owner.
 */
using System.Threading.Tasks;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
	public class ToggleCellViewModel : BaseCellViewModel
	{
        private string _title;
        public string Title
		{
			get { return _title; }
			set { SetProperty(ref _title, value); }
		}

        bool _on;
        public bool On
        {
            get { return _on; }
            set
            {
                // Toggle runs only on a real change, so setting the same value again does not call
                // the callback a second time.
                if (_on != value)
                {
                    SetProperty(ref _on, value);
                    Toggle();
                }
            }
        }

        bool _isSwitchEnable;
        public bool IsSwitchEnable
        {
            get { return _isSwitchEnable; }
            set { SetProperty(ref _isSwitchEnable, value); }
        }

        private string _subtitle;
        public string Subtitle
        {
            get { return _subtitle; }
            set { SetProperty(ref _subtitle, value); }
        }

        private bool _subtitleVisible;
        public bool SubtitleVisible
        {
            get { return _subtitleVisible; }
            set { SetProperty(ref _subtitleVisible, value); }
        }

        private bool _seperatorVisible;
        public bool SeperatorVisible
        {
            get { return _seperatorVisible; }
            set { SetProperty(ref _seperatorVisible, value); }
        }

        private readonly System.Func<UserNotificationSetting, Task> _toggle;
        private readonly UserNotificationSetting _userSetting;

        public ToggleCellViewModel(UserNotificationSetting userSetting, System.Func<UserNotificationSetting, Task> toggle, bool seperatorVisible = false)
        {
            IsSwitchEnable = true;
            _toggle = toggle;
            _userSetting = userSetting;
            // Sets the field directly so the initial state bypasses the setter and does not
            // trigger the callback during construction.
            _on = userSetting.IsEnabled;
            SeperatorVisible = seperatorVisible;
            Title = userSetting.SubscriptionNameText;
        }

        private void Toggle()
        {
            IsSwitchEnable = false;
            // The setting object is shared with the caller, so the callback receives the same
            // instance with IsEnabled already updated.
            _userSetting.IsEnabled = On;
            _toggle.Invoke(_userSetting);
            IsSwitchEnable = true;
        }
    }
}
