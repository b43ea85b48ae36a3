/*
 * Completes sign-up for a user who arrives from Google or Apple sign-in without an account yet.
 * Init copies the names, email, token and account type from the parameter. The user may add a
 * phone number and a Pals number and tick a checkbox. CreateAccountCommand validates both entries,
 * posts a third-party registration request, logs in with the stored token and merges the cart,
 * then ContinueAfterLogin routes navigation by where the login flow started. ToggleExpandedCommand
 * only flips IsExpanded for the view.
 */
using System.Threading.Tasks;
using FluentValidation;
using MvvmCross.Commands;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
	public class ThirdPartyCreateAccountViewModel : BaseViewModel<ThirdPartyCreateAccountParameter>
	{
		private IGoogleSignInService _googleSignInSvc;
		private IAppleSignInCoordinatorService _appleSignInCoordinator;

		/// <summary>
		/// First and last name are kept only for the registration request; Name holds the display
		/// name shown on screen.
		/// </summary>
		private string _firstName;
		private string _lastName;
		private string _authToken;
		private string _name;
		private string _email;
		private bool _isExpanded;
		/// <summary>
		/// Bound to the checkbox and sent as the last argument of CreateThirdPartyRequest.
		/// </summary>
		private bool _isChecked;
		private AuthTokenType _accountType;

		private IMvxCommand _createAccountCommand;
		private IMvxCommand _toggleExpandedCommand;

		public string Name
		{
			get => _name;
			set => SetProperty(ref _name, value);
		}

		public string Email
		{
			get => _email;
			set => SetProperty(ref _email, value);
		}

		public bool IsExpanded
		{
			get => _isExpanded;
			set => SetProperty(ref _isExpanded, value);
		}

		public bool IsChecked
		{
			get => _isChecked;
			set => SetProperty(ref _isChecked, value);
		}

		public AuthTokenType AccountType
		{
			get => _accountType;
			set => SetProperty(ref _accountType, value);
		}

		/// <summary>
		/// Recomputed from Email on each read; setting Email raises a change for Email only, not
		/// for this property.
		/// </summary>
		public bool IsAppleRelayAddress => Email.IsAppleRelayAddress();

		public EntryCellViewModel PhoneEntry { get; }
		public EntryCellViewModel PalsEntry { get; }
		public ThirdPartyTermsAndConditionViewModel ThirdPartyTermsAndConditionViewModel { get; set; }

		public IMvxCommand CreateAccountCommand => _createAccountCommand ?? (_createAccountCommand = new MvxAsyncCommand(DoCreateAccountAsync));
		public IMvxCommand ToggleExpandedCommand => _toggleExpandedCommand ?? (_toggleExpandedCommand = new MvxCommand(DoToggleExpanded));

		public ThirdPartyCreateAccountViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
		{
			_googleSignInSvc = aggregatedServices.GoogleSignInService;
			_appleSignInCoordinator = aggregatedServices.AppleSignInCoordinatorService;
			ThirdPartyTermsAndConditionViewModel = new ThirdPartyTermsAndConditionViewModel(aggregatedServices);
			// Both entries are numeric and share CreateAccountCommand. Their rules accept empty
			// input, so only values the user filled in are checked.
			PhoneEntry = new EntryCellViewModel(strings.Phone_Number.ToUpper(), strings.Phone_Number.ToLower(), ValidPhoneRule, CreateAccountCommand)
			{
				InputType = TextInputType.Numeric,
			};
			PalsEntry = new EntryCellViewModel(strings.PALS_REWARDS_NUMBER.ToUpper(), strings.PALS_REWARDS_NUMBER.ToLower(), ValidPalsRule, CreateAccountCommand)
			{
				InputType = TextInputType.Numeric
			};
		}

		/// <summary>
		/// CreateAccountCommand reads the fields set here, so Init must run before it.
		/// </summary>
		protected override Task Init(ThirdPartyCreateAccountParameter parameter)
		{
			_firstName = parameter.FirstName;
			_lastName = parameter.LastName;
			AccountType = parameter.AccountType;
			_authToken = parameter.Token;
			Name = parameter.DisplayName;
			Email = parameter.Email;
			return Task.FromResult(0);
		}

		private void DoToggleExpanded()
		{
			IsExpanded = !IsExpanded;
		}

		private async Task DoCreateAccountAsync()
		{
			// Fails only when a filled-in phone or Pals value is invalid; empty entries pass.
			if (!this.HasValidEntries())
			{
				await ShowInvalidEntriesAlert();
				return;
			}

			await GetFromApi(async () =>
			{
				// Phone and Pals values go in as entered, which may be null or empty since both
				// fields are optional.
				var request = new UserRegistrationRequest().CreateThirdPartyRequest(_firstName, _lastName, Email, PhoneEntry.Value, PalsEntry.Value, IsChecked);

				// Registration, login and navigation run in sequence. If either service call
				// throws, ContinueAfterLogin is skipped and the exception goes to GetFromApi.
				await AccessManagementService.PostRegistationRequestAsync(request, true);
				await LoginAndMergeCartAsync(Email, _authToken, AccountType, true);

				// Always passes true, so the ShouldRaiseResultEvent branch reports
				// ModalResult.Success.
				await ContinueAfterLogin(true);
			});
		}

		/// <summary>
		/// Branches are tested in order and the first matching StartOfLoginFlow wins. For example,
		/// GroomingShop only closes, while StoreDetails closes and then pops back to
		/// StoreDetailViewModel.
		/// </summary>
		protected override async Task ContinueAfterLogin(bool success)
		{
			if (Parameter.StartOfLoginFlow == LoginSource.RxInfoMain)
			{
				await NavigationService.ChangePresentation(new PopToViewModelPresentationHint(this, typeof(RxInfoMainViewModel)));
				Messenger.Publish(new LoginFromPDPMessage(this));
			}
			else if (Parameter.StartOfLoginFlow == LoginSource.TabShowAccount || Parameter.StartOfLoginFlow == LoginSource.Intro)
			{
				// True only for Intro; TabShowAccount also lands here but pushes the pet intro
				// with ShouldShowMainViewModel false.
				var introStyle = Parameter.StartOfLoginFlow == LoginSource.Intro;
				TrackingService?.PostTrackingEvent("third-party-create-account-show-intro-add-pet");
				await NavigationService.Navigate<IntroStep1ViewModel, PetParameter>(new PetParameter { Pet = new Pet(), IsUserSignup = true, IsOnBoarding = false, ShouldShowMainViewModel = introStyle });
			}
			else if (Parameter.StartOfLoginFlow == LoginSource.GroomingShop || Parameter.StartOfLoginFlow == LoginSource.GroomingStoreDetail)
			{
				await Close();
			}
			else if (Parameter.StartOfLoginFlow == LoginSource.StoreDetails)
			{
				await Close();
				await NavigationService.ChangePresentation(new PopToViewModelPresentationHint(this, typeof(StoreDetailViewModel)));
			}
			else if (Parameter.StartOfLoginFlow == LoginSource.CompleteCare)
			{
				TrackingService.PostTrackingEvent("cc-user-signed-in", new System.Collections.Generic.Dictionary<string, string>
				{
					{ "Username", Email },
					{ "Is New Account", "Yes" }
				});
				await NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(CompleteCareViewModel)));
				await Close();
			}
			else if (Parameter?.ShouldRaiseResultEvent ?? false)
			{
				await CloseAndPublish(new ModalClosedMessage(this, success ? ModalResult.Success : ModalResult.None));
			}
			else
			{
				await Close();
			}
		}

		private IRuleBuilderOptions<EntryCellViewModel, string> ValidPhoneRule(IRuleBuilder<EntryCellViewModel, string> arg)
		{
			// Unless skips the phone check when the entry is null or empty, which makes the field
			// optional.
			return arg.IsPhoneNumber().Unless(x => string.IsNullOrEmpty(x.Value));
		}

		private IRuleBuilderOptions<EntryCellViewModel, string> ValidPalsRule(IRuleBuilder<EntryCellViewModel, string> arg)
		{
			// A Pals number is checked only when one was entered.
			return arg.IsPalsNumber().Unless(x => string.IsNullOrEmpty(x.Value));
		}
	}
}
