/*
 * Drives the intro screen. Start fills the bindable texts from localized resources, clears the
 * flag that shows the intro, and opens the no-connection screen when offline. Three lazily built
 * async commands open the main tabs, the login screen or account creation. Connectivity messages
 * keep the screen in step with the network: losing full internet access opens the no-connection
 * screen, and regaining it closes the full-screen presentation. Every text stays null until Start
 * assigns it.
 */
using System.Threading.Tasks;
using MvvmCross.Commands;

namespace Solvonix.Core
{
    public class IntroViewModel : BaseViewModel
    {
        #region Properties

        /// <summary>
        /// Each text property sets its value through SetProperty, which raises change notification
        /// only when the new value differs. This is how the view picks up the values assigned in
        /// Start.
        /// </summary>
        private string _titleText;
        public string TitleText
        {
            get => _titleText;
            set => SetProperty(ref _titleText, value);
        }

        private string _earnText;
        public string EarnText
        {
            get => _earnText;
            set => SetProperty(ref _earnText, value);
        }

        private string _percentText;
        public string PercentText
        {
            get => _percentText;
            set => SetProperty(ref _percentText, value);
        }

        private string _backInRewardsText;
        public string BackInRewardsText 
        {
            get => _backInRewardsText;
            set => SetProperty(ref _backInRewardsText, value);
        }

        private string _freeText;
        public string FreeText 
        {
            get => _freeText;
            set => SetProperty(ref _freeText, value);
        }

        private string _valueProp2Text;
        public string ValueProp2Text
        {
            get => _valueProp2Text;
            set => SetProperty(ref _valueProp2Text, value);
        }

        private string _valueProp3Text;
        public string ValueProp3Text
        {
            get => _valueProp3Text;
            set => SetProperty(ref _valueProp3Text, value);
        }

        private string _createAccountButtonTitle;
        public string CreateAccountButtonTitle 
        {
            get => _createAccountButtonTitle;
            set => SetProperty(ref _createAccountButtonTitle, value);
        }

        private string _signInButtonTitle;
        public string SignInButtonTitle
        {
            get => _signInButtonTitle;
            set => SetProperty(ref _signInButtonTitle, value);
        }

        private string _skipButtonTitle;
        public string SkipButtonTitle 
        {
            get => _skipButtonTitle;
            set => SetProperty(ref _skipButtonTitle, value);
        }

        #endregion

        #region Observable Properties

        private IMvxCommand _createAccountCommand;
        public IMvxCommand CreateAccountCommand
        {
            get
            {
                // The command is built on first read and then cached, so every binding shares one
                // instance. MvxAsyncCommand runs DoCreateAccount as a task.
                _createAccountCommand = _createAccountCommand ?? new MvxAsyncCommand(DoCreateAccount);
                return _createAccountCommand;
            }
        }

        private IMvxCommand _skipCommand;
        public IMvxCommand SkipCommand
        {
            get
            {
                // This follows the same lazy, cached pattern as CreateAccountCommand, wrapping
                // DoSkip.
                _skipCommand = _skipCommand ?? new MvxAsyncCommand(DoSkip);
                return _skipCommand;
            }
        }

        private IMvxCommand _signInButtonCommand;
        public IMvxCommand SignInButtonCommand
        {
            get
            {
                // This follows the same lazy, cached pattern, wrapping DoHandleSignIn.
                _signInButtonCommand = _signInButtonCommand ?? new MvxAsyncCommand(DoHandleSignIn);
                return _signInButtonCommand;
            }
        }

        #endregion

        #region Constructors

        public IntroViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            // Subscribing at construction means connectivity changes are handled even before Start
            // runs.
            SubscribeForMessage<ConnectivityChangedMessage>(OnConnectivityChanged);
        }

        #endregion

        #region Public Methods

        public override void Start()
        {
            base.Start();

            TitleText = Solvonix.Core.Resources.Localization.strings.intro_view_title;
            // ToLower uses the current culture, so both button titles appear in lowercase whatever
            // casing the resources use.
            CreateAccountButtonTitle = Solvonix.Core.Resources.Localization.strings.Create_Account.ToLower();
            SignInButtonTitle = Solvonix.Core.Resources.Localization.strings.Sign_In.ToLower();
            SkipButtonTitle = Solvonix.Core.Resources.Localization.strings.maybe_later;
            EarnText = Solvonix.Core.Resources.Localization.strings.earn;
            PercentText = Solvonix.Core.Resources.Localization.strings.five_percent;
            BackInRewardsText = Solvonix.Core.Resources.Localization.strings.back_in_rewards;
            FreeText = Solvonix.Core.Resources.Localization.strings.free;
            ValueProp2Text = Solvonix.Core.Resources.Localization.strings.intro_value_prop_2;
            ValueProp3Text = Solvonix.Core.Resources.Localization.strings.intro_value_prop_3;
            // The flag is cleared as soon as the screen starts, so it is false whichever command
            // the user then picks, or none.
            Settings.ShouldShowIntroScreen = false;
            // This subscribes to the same message again with isSingleSub set to true. The
            // constructor's call leaves that argument at its default.
            SubscribeForMessage<ConnectivityChangedMessage>(OnConnectivityChanged, isSingleSub: true);

            // The current state is checked once here, because the message handler only runs when
            // connectivity changes.
            if (!ConnectivityHelper.IsConnected)
            {
                NavigationService.Navigate<NoConnectionViewModel>();
            }
        }
        #endregion

        #region Event Listeners

        protected void OnConnectivityChanged(ConnectivityChangedMessage msg)
        {
            // Any access level other than full Internet, for example Local or ConstrainedInternet,
            // is treated as offline. Otherwise the hint closes the full-screen presentation.
            if (msg.Parameter.NetworkAccess != Xamarin.Essentials.NetworkAccess.Internet)
                NavigationService.Navigate<NoConnectionViewModel>();
            else
                NavigationService.ChangePresentation(new CloseFullScreenPresentationHint());
        }

        #endregion

        #region Task Definitions
        private Task DoSkip()
        {
            // Logged-in users land on the Shop tab and everyone else on the Account tab.
            return NavigationService.Navigate<MainViewModel, TabParameter>(new TabParameter(Settings.UserHasLoggedIn? Tab.Shop : Tab.Account));
        }

        private Task DoHandleSignIn()
        {
            // LoginSource.Intro tells the login screen that it was opened from the intro.
            return NavigationService.Navigate<LoginViewModel,LoginParameter>(new LoginParameter(LoginSource.Intro));
        }

        private Task DoCreateAccount()
        {
            // These flags ask registration to go on to the main screen and the add-pet step rather
            // than return to login.
            return NavigationService.Navigate<UserRequestViewModel, UserRegistrationParameter>(new UserRegistrationParameter()
            {
                ShouldShowMainViewModel = true,
                ShouldShowAddPet = true,
                NavigatesBackToLogin = false
            });
        }


        #endregion
    }
}
