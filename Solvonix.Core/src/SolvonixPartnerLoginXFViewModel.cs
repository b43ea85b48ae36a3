/*
 * Runs the partner sign-in screen. The Employee ID and password entries share LoginCommand, which
 * validates them, signs in with PartnerLoginAsync, reloads the user account and closes. Bad
 * credentials, reported as a not-found or bad-request SALException, produce an alert instead.
 * CancelCommand blanks the password, then closes, or leaves through CloseModal when sign-in began
 * on the account profile. Both entries are flagged IsFromXFView during construction.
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
	public class SolvonixPartnerLoginXFViewModel : BaseViewModel<SolvonixPartnerLoginParameter>
	{
		IAccountService _acctSvc;
		IMvxCommand _cancelCommand;
		IMvxCommand _loginCommand;
		IMvxCommand _forgotPasswordCommand;

		/// <summary>
		/// A new policy from RequestPolicyHelper.Retry(3) is built each time this is read.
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

		public SolvonixPartnerLoginXFViewModel(IAggregatedServices aggregatesServices)
			: base(aggregatesServices)
		{
			ViewTitle = "Partner Sign In";

			_acctSvc = aggregatesServices.AccountService;
			// LoginCommand is created on this first read and handed to both entries.
			EmployeeIdEntry = new EntryCellViewModel("Employee ID*", "", r => EmployeeIdRule(r), LoginCommand)
			{
				InputType = TextInputType.Email,
			};

			PasswordEntry = new EntryCellViewModel(string.Concat(strings.Password.ToUpper(), "*"), "", r => NotNullRule(r), LoginCommand)
			{
				InputType = TextInputType.Password,
            };

			// Runs after both entries exist, since it sets a flag on each.
			SetEditBoxAccessibility();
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

			// iOS closes this screen; other platforms pop the navigation stack back to TPopTo
			// through a presentation hint.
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
		/// Shared across instances and filled on the first successful lookup. When no
		/// IPlatformService resolves, the value stays unset, the next call tries again, and
		/// GetValueOrDefault returns the enum's default.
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
			// Kept in a local because refreshAction clears PasswordEntry before the sign-in call.
			var pw = PasswordEntry.Value;

			await GetFromApi(refreshAction, null, true, nameof(DoLoginAsync));

			async Task refreshAction()
			{
				// The field is blanked before the request, so it is empty whatever the outcome.
				PasswordEntry.Value = string.Empty;

				try
				{
					await _acctSvc.PartnerLoginAsync(EmployeeIdEntry.Value, pw);
					await AccountService.GetUserAccountAsync(false, false);
				}
				catch (SALException e)
				{
					// Only 404 and 400 are read as wrong credentials; other SALExceptions
					// propagate to GetFromApi.
					if (e.StatusCode == HttpStatusCode.NotFound || e.StatusCode == HttpStatusCode.BadRequest)
					{
						IsBusy = false;

						var alert = new AlertConfig()
							.SetTitle(strings.Error)
							.SetMessage("The specified Employee ID or password is not correct. Verify the information provided and log in again.")
							.SetOkText(strings.OK);

						ForceNotBusy();
						await UserDialogs.AlertAsync(alert);
						ForceBusyIfPreviouslyWasBusy();
						return;
					}
					throw;
				}
				finally
				{
					// Runs on every exit, including after the alert path returns, so IsBusy ends
					// false.
					IsBusy = false;
				}
				pw = string.Empty;


				await Close();
			}
		}

		private void SetEditBoxAccessibility()
		{
			EmployeeIdEntry.IsFromXFView = true;
			PasswordEntry.IsFromXFView = true;
		}

		Task DoShowForgotPassword()
		{
			// The Employee ID is passed as the forgot-password email only when its entry
			// validates; otherwise it is empty.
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
