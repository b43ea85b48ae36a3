/*
 * Lets a user who signed in with Google or Apple link that identity to an existing account by
 * entering its password. Init stores the token, account type and email from the navigation
 * parameter. ConnectAccountsCommand validates the password entry, calls the connect method of the
 * service matching the account type, then logs in with the stored token and merges the cart. A
 * BadRequest from the service is shown as an alert and ends the flow; otherwise ContinueAfterLogin
 * routes navigation by where the login flow started. ForgotPasswordCommand opens the password
 * reset screen prefilled with the email.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Acr.UserDialogs;
using FluentValidation;
using MvvmCross.Commands;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
	public class ThirdPartyConnectAccountViewModel : BaseViewModel<ThirdPartyConnectAccountParameter>
	{
		private readonly IGoogleSignInService _googleSignInSvc;
		private readonly IAppleSignInCoordinatorService _appleSignInCoordinator;

		/// <summary>
		/// Third-party token from the navigation parameter; it is never shown and is only passed to
		/// LoginAndMergeCartAsync after the accounts are connected.
		/// </summary>
		private string _authToken;
		private string _email;
		private AuthTokenType _accountType;

		private IMvxCommand _connectAccountsCommand;
		private IMvxCommand _forgotPasswordCommand;

		public string Email
		{
			get => _email;
			set => SetProperty(ref _email, value);
		}

		public AuthTokenType AccountType
		{
			get => _accountType;
			set => SetProperty(ref _accountType, value);
		}

		public EntryCellViewModel PasswordEntry { get; }
		public ThirdPartyTermsAndConditionViewModel ThirdPartyTermsAndConditionViewModel { get; set; }

		/// <summary>
		/// Created lazily and cached, so the instance handed to PasswordEntry in the constructor is
		/// the same one the view binds to.
		/// </summary>
		public IMvxCommand ConnectAccountsCommand => _connectAccountsCommand ?? (_connectAccountsCommand = new MvxAsyncCommand(DoConnectAccountsAsync));
		public IMvxCommand ForgotPasswordCommand => _forgotPasswordCommand ?? (_forgotPasswordCommand = new MvxAsyncCommand(DoShowForgotPassword));

		public ThirdPartyConnectAccountViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
		{
			_googleSignInSvc = aggregatedServices.GoogleSignInService;
			_appleSignInCoordinator = aggregatedServices.AppleSignInCoordinatorService;
			ThirdPartyTermsAndConditionViewModel = new ThirdPartyTermsAndConditionViewModel(aggregatedServices);
			// NotNullRule makes an empty password fail HasValidEntries, and the entry is given
			// ConnectAccountsCommand as its command.
			PasswordEntry = new EntryCellViewModel(strings.Solvonix_com_Password.ToUpper(), strings.Solvonix_com_Password.ToLower(), NotNullRule, ConnectAccountsCommand)
			{
				InputType = TextInputType.Password
			};
		}

		/// <summary>
		/// DoConnectAccountsAsync reads the token, account type and email copied here, so Init must
		/// run before the command is used.
		/// </summary>
		protected override Task Init(ThirdPartyConnectAccountParameter parameter)
		{
			_authToken = parameter.Token;
			AccountType = parameter.AccountType;
			Email = parameter.Email;

			return Task.FromResult(0);
		}

		private Task DoShowForgotPassword()
		{
			return NavigationService.Navigate<ForgotPasswordViewModel, ForgotPasswordParameter>(new ForgotPasswordParameter(Email));
		}

		private async Task DoConnectAccountsAsync()
		{
			// Stops before any service call when the password entry fails its rule, showing the
			// shared invalid-entries alert instead.
			if (!this.HasValidEntries())
			{
				await ShowInvalidEntriesAlert();
				return;
			}

			await GetFromApi(async () =>
			{
				bool success = false;
				try
				{
					// Chooses the connect call by the account type set in Init. Any value other
					// than Google or Apple throws NotSupportedException, which the SALException
					// handler below does not catch.
					switch (_accountType)
					{
						case AuthTokenType.Google:
							await _googleSignInSvc.ConnectAccount(Email, PasswordEntry.Value);
							break;
						case AuthTokenType.Apple:
							await _appleSignInCoordinator.ConnectAccountAsync(Email, PasswordEntry.Value);
							break;
						default:
							throw new NotSupportedException("Only apple and google sign in is available");
					}

					// Login runs only after the connect call returns without throwing.
					await LoginAndMergeCartAsync(Email, _authToken, _accountType, true);
					success = true;
				}
				catch (Solvonix.SAL.SALException ex)
				{
					// A BadRequest is treated as a failed connect: the alert is shown with the
					// busy state cleared, and the lambda returns without reaching
					// ContinueAfterLogin. Any other status code is rethrown to GetFromApi.
					if (ex.StatusCode == HttpStatusCode.BadRequest)
					{
						IsBusy = false;
						var config = new AlertConfig().SetTitle(strings.Error).SetMessage(strings.Connect_Failure).SetOkText(strings.OK);
						ForceNotBusy();
						await UserDialogs.AlertAsync(config);
						ForceBusyIfPreviouslyWasBusy();
						return;
					}

					throw ex;
				}
				finally
				{
					// Runs on every path, including the early return and the rethrow, so the busy
					// flag is cleared before navigation starts.
					IsBusy = false;
				}

				// Reached only when no exception escaped and the BadRequest branch did not return,
				// so success is true here.
				await ContinueAfterLogin(success);
			});
		}

		/// <summary>
		/// Tests Parameter.StartOfLoginFlow in order, and the first match wins. For example, Intro
		/// pushes IntroStep1ViewModel with ShouldShowMainViewModel true, while TabShowAccount
		/// pushes it with false. A source matching no branch either closes with a
		/// ModalClosedMessage when ShouldRaiseResultEvent is set, or just closes.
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
				var introStyle = Parameter.StartOfLoginFlow == LoginSource.Intro;
				TrackingService?.PostTrackingEvent("third-party-connect-show-intro-add-pet");
				await NavigationService.Navigate<IntroStep1ViewModel, PetParameter>(new PetParameter { Pet = new Pet(), IsUserSignup = true, IsOnBoarding = false, ShouldShowMainViewModel = introStyle });
			}
			else if (Parameter.StartOfLoginFlow == LoginSource.GroomingShop || Parameter.StartOfLoginFlow == LoginSource.GroomingStoreDetail)
			{
				await Close();
			}
			else if (Parameter.StartOfLoginFlow == LoginSource.StoreDetails)
			{
				// Closes this screen first, then pops back to StoreDetailViewModel.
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
				// A true success maps to ModalResult.Success and a false one to ModalResult.None.
				await CloseAndPublish(new ModalClosedMessage(this, success ? ModalResult.Success : ModalResult.None));
			}
			else
			{
				await Close();
			}
		}

		/// <summary>
		/// Password rule: fails on null or empty text.
		/// </summary>
		private IRuleBuilderOptions<EntryCellViewModel, string> NotNullRule(IRuleBuilder<EntryCellViewModel, string> arg)
		{
			return arg.NotEmpty().NotNull();
		}
	}
}
