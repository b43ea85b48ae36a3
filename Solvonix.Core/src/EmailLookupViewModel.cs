/*
 * Asks for an email address and routes the user by whether an account with that address exists.
 * After the entry's email rule passes, AccessManagementService.EmailExists decides the route. An
 * unknown address goes to checkout as a guest with that email. A known address goes to login,
 * prefilled with the email and marked as coming from the cart, with the guest option hidden and
 * ShouldPushCheckout set.
 */
using System;
using System.Threading.Tasks;
using Solvonix.Core.Resources.Localization;
using FluentValidation;
using MvvmCross.Commands;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class EmailLookupViewModel : BaseViewModel
    {
        #region private instance variables

        IMvxCommand _continueCommand;
        public IMvxCommand _cancelCommand;

        #endregion

        public IMvxCommand ContinueCommand =>
            _continueCommand ?? (_continueCommand = new MvxAsyncCommand(LookupEmail));
        
        public IMvxCommand CancelCommand =>
            _cancelCommand ?? (_cancelCommand = new MvxAsyncCommand(DoCancel));

        public EntryCellViewModel EmailEntry { get; set; }
        
        public EmailLookupViewModel(IAggregatedServices aggregatesServices) : base(aggregatesServices)
        {
            ViewTitle = strings.enter_email;

            // ContinueCommand is passed to the entry cell as well, so both the entry and the
            // view's continue button run the same lookup.
            EmailEntry = new EntryCellViewModel(strings.email.ToUpper(), strings.email.ToUpper(), EmailRule, ContinueCommand)
            { 
                InputType = TextInputType.Email
            };

            // Starts the field with no value, so the NotNull and NotEmpty rules fail until the
            // user types something.
            EmailEntry.Value = null;
        }

        private IRuleBuilder<EntryCellViewModel, string> EmailRule(IRuleBuilder<EntryCellViewModel, string> arg)
	    {
		    return arg.NotNull().NotEmpty().IsEmail();
	    }

        private async Task LookupEmail()
        {
            // Invalid input shows an alert and stops before any service call is made.
            if (!this.HasValidEntries())
            {
               await this.ShowInvalidEntriesAlert();
               return; 
            }
            
            await GetFromApi(async () =>
            {
                var emailExists = await AccessManagementService.EmailExists(EmailEntry.Value);

                if (!emailExists)
                {
                    await NavigationService.Navigate<CheckoutViewModel, CheckoutParameter>(new CheckoutParameter()
                    {
                        GuestEmail = EmailEntry.Value
                    });
                }
                else
                {
                    await NavigationService.Navigate<LoginViewModel, LoginParameter>(new LoginParameter(new User()
                    {
                        Email = EmailEntry.Value
                    }, LoginSource.Cart)
                    {
                        IsContinueAsGuestVisible = false,
                        ShouldPushCheckout = true
                    });
                }
            });
        }
        /// <summary>
        /// Cancel closes the view without navigating anywhere.
        /// </summary>
        Task DoCancel() => Close();
    }
}
