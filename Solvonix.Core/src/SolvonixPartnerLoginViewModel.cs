/*
 * Partner sign-in form with Employee ID and password entries. LoginCommand checks the entries,
 * then inside GetFromApi calls PartnerLoginAsync and GetUserAccountAsync and closes the screen on
 * success. A not-found or bad-request SALException shows an alert and keeps the screen open.
 * CancelCommand clears the password and closes, or leaves through CloseModal when the flow started
 * from the account profile.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Acr.UserDialogs;
using FluentValidation;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using MvvmCross.Plugin.Messenger;
using Solvonix.Core.Resources.Localization;
using Solvonix.SAL;
using Polly;
using Polly.Retry;
using Migration.Core.Attributes;

namespace Solvonix.Core
{
	public class SolvonixPartnerLoginViewModel : BaseViewModel<SolvonixPartnerLoginParameter>
	{
		IAccountService _acctSvc;
		IMvxCommand _cancelCommand;
		IMvxCommand _loginCommand;
		IMvxCommand _forgotPasswordCommand;

		/// <summary>
		/// Each read builds a fresh retry policy from RequestPolicyHelper.Retry(3).
		/// </summary>
		protected override AsyncRetryPolicy Policy => RequestPolicyHelper.Retry(3);

		public EntryCellViewModel EmployeeIdEntry { get; set; }
		public EntryCellViewModel PasswordEntry { get; set; }

		public IMvxCommand CancelCommand =>
			_cancelCommand ?? (_cancelCommand = new MvxAsyncCommand(DoCancel));

		public IMvxCommand ForgotPasswordCommand =>
			_forgotPasswordCommand ?? (_forgotPasswordCommand = new MvxAsyncCommand(DoShowForgotPassword));

		public IMvxCommand LoginCommand =>
			 _loginCommand ?? (_loginCommand = new MvxAsyncCommand(DoLoginAsync));

		public SolvonixPartnerLoginViewModel(IAggregatedServices aggregatesServices)
			: base(aggregatesServices)
		{
			ViewTitle = "Partner Sign In";

			_acctSvc = aggregatesServices.AccountService;
			// Reading LoginCommand here creates the command before the entries are built, so both
			// entries get the same instance.
			EmployeeIdEntry = new EntryCellViewModel("Employee ID*", "", r => EmployeeIdRule(r), LoginCommand)
			{
				InputType = TextInputType.Email,
			};

			PasswordEntry = new EntryCellViewModel(string.Concat(strings.Password.ToUpper(), "*"), "", r => NotNullRule(r), LoginCommand)
			{
				InputType = TextInputType.Password,
			};
		}

		protected override Task Init(SolvonixPartnerLoginParameter parameter)
		{
			RefreshView();
			return Task.FromResult(0);
		}

		void RefreshView()
		{
		}

		async Task DoCancel()
		{
			PasswordEntry.Value = string.Empty;

			// Only a flow started from the account profile goes through CloseModal; every other
			// source just closes this screen.
			if (Parameter.StartOfLoginFlow == PartnerLoginSource.AccountProfile)
			{
				await CloseModal<ProfileViewModel>();
			}
			else
			{
				await Close();
			}
		}

		private Task CloseModal<TPopTo>() where TPopTo : BaseViewModel
		{
			return CloseModal<TPopTo>(false);
		}

		private async Task CloseModal<TPopTo>(bool wasClosed) where TPopTo : BaseViewModel
		{

			// On iOS the screen is closed; elsewhere navigation pops back to the TPopTo view
			// model.
			if (GetCurrentPlatform() == Platform.iOS)
			{
				await Close();
				wasClosed = true;
			}
			else
			{
				await NavigationService.ChangePresentation(new PopToViewModelPresentationHint(this, typeof(TPopTo)));
				wasClosed = false;
			}
		}

		/// <summary>
		/// Static, so the platform is looked up once and shared by all instances. If
		/// IPlatformService cannot be resolved, the cache stays empty, the lookup is retried on the
		/// next call, and the enum's default value is returned.
		/// </summary>
		private static Platform? _currentPlatform;
		Platform GetCurrentPlatform()
		{
			if (!_currentPlatform.HasValue)
			{
				Mvx.IoCProvider.TryResolve(out IPlatformService platformService);
				_currentPlatform = platformService?.GetDeviceInfo().Platform;
			}

			return _currentPlatform.GetValueOrDefault();
		}

		async Task DoLoginAsync()
		{
			if (!this.HasValidEntries())
			{
				await ShowInvalidEntriesAlert();
				return;
			}
			// The password is captured before the request because refreshAction blanks the entry
			// first.
			var pw = PasswordEntry.Value;

			await GetFromApi(refreshAction, null, true, nameof(DoLoginAsync));

			async Task refreshAction()
			{
				PasswordEntry.Value = string.Empty;
				
				try
				{
					await _acctSvc.PartnerLoginAsync(EmployeeIdEntry.Value, pw);
					await AccountService.GetUserAccountAsync(false, false);
				}
				catch (SALException e)
				{
					// Only these two status codes mean bad credentials here; any other
					// SALException is rethrown to GetFromApi.
					if (e.StatusCode == HttpStatusCode.NotFound || e.StatusCode == HttpStatusCode.BadRequest)
					{
						IsBusy = false;

						var alert = new AlertConfig()
							.SetTitle(strings.Error)
							.SetMessage("The specified Employee ID or password is not correct. Verify the information provided and log in again.")
							.SetOkText(strings.OK);

						// The alert is shown between ForceNotBusy and
						// ForceBusyIfPreviouslyWasBusy; the finally block still sets IsBusy false
						// after the return.
						ForceNotBusy();
						await UserDialogs.AlertAsync(alert);
						ForceBusyIfPreviouslyWasBusy();
						return;
					}
					throw;
				}
				finally
				{
					IsBusy = false;
				}
				pw = string.Empty;


				await Close();
			}
		}

		Task DoShowForgotPassword()
		{
			// A valid Employee ID is passed on as the email for the reset screen; otherwise an
			// empty string is passed.
			var email = EmployeeIdEntry.IsValid ? EmployeeIdEntry.Value : string.Empty;
			var parameter = new ForgotPasswordParameter(email);
			return NavigationService.Navigate<Solvonix.Core.ForgotPasswordViewModel, ForgotPasswordParameter>(parameter);
		}

		IRuleBuilderOptions<EntryCellViewModel, string> NotNullRule(IRuleBuilder<EntryCellViewModel, string> arg)
		{
			return arg.NotEmpty().NotNull();
		}

		IRuleBuilderOptions<EntryCellViewModel, string> PasswordRule(IRuleBuilder<EntryCellViewModel, string> arg)
		{
			return arg.NotNull().NotEmpty().IsValidPassword();
		}

		IRuleBuilderOptions<EntryCellViewModel, string> EmployeeIdRule(IRuleBuilder<EntryCellViewModel, string> arg)
		{
			return arg.NotNull().NotEmpty();
		}

	}
}
