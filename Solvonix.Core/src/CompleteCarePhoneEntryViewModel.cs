/*
 * Drives a form that collects a phone number and first and last names, each checked by its own
 * FluentValidation rule chain. On submit it loads the current user account, replaces its name and
 * phone number with the entered values, and sends the account back as a patch. It then invalidates
 * the user cache, posts a tracking event, and closes while publishing an authenticated status
 * change.
 */
using Xamarin.Forms;
using FluentValidation;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class CompleteCarePhoneEntryViewModel : BaseViewModel
    {
        public EntryCellViewModel PhoneEntry { get; set; }
        public EntryCellViewModel FirstNameEntry { get; set; }
        public EntryCellViewModel LastNameEntry { get; set; }

        private MvxAsyncCommand _submitCommand;
        public MvxAsyncCommand SubmitCommand
        {
            // Built on first access and then reused, so the binding always gets the same command
            // instance.
            get => _submitCommand ?? (_submitCommand = new MvxAsyncCommand(DoSubmitAsync));
        }

        private MvxCommand _closeCommand;
        public MvxCommand CloseCommand
        {
            get => _closeCommand ?? (_closeCommand = new MvxCommand(() => Close()));
        }

        public CompleteCarePhoneEntryViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            // Labels are uppercased and hints lowercased from the same localized string; both name
            // fields share NotNullRule.
            FirstNameEntry = new EntryCellViewModel(Resources.Localization.strings.First_Name.ToUpper(), NotNullRule)
            {
                InputType = TextInputType.Default,
                HintText = Resources.Localization.strings.First_Name.ToLower(),
            };

            LastNameEntry = new EntryCellViewModel(Resources.Localization.strings.Last_Name.ToUpper(), NotNullRule)
            {
                InputType = TextInputType.Default,
                HintText = Resources.Localization.strings.Last_Name.ToLower(),
            };

            PhoneEntry = new EntryCellViewModel(Resources.Localization.strings.Phone.ToUpper(), ValidPhoneRule)
            {
                InputType = TextInputType.Phone,
                HintText = Resources.Localization.strings.phone_hint,
            };
        }

        private Task DoSubmitAsync()
        {
            User user = null;

            // If any entry fails validation, this returns an already-completed task and makes no
            // API call.
            if (!this.HasValidEntries(null))
            {
                return Task.Delay(0);
            }

            // The second callback is DoSubmitAsync itself, so invoking it repeats validation and
            // the whole submission.
            return GetFromApi(async () =>
            {
                user = await AccountService.GetUserAccountAsync();

                // Name and PhoneNumber are replaced with new objects, not edited in place.
                user.Name = new Name
                {
                    FirstName = FirstNameEntry.Value,
                    LastName = LastNameEntry.Value
                };

                user.PhoneNumber = new PhoneNumber
                {
                    Number = PhoneEntry.Value
                };

                // If the user has no loyalty card, a null card number is passed.
                await AccountService.PatchUserAccountAsync(user, user.LoyaltyCard?.CardNumber, PatchUserContext.CompleteCare.ToString());
                await AccountService.InvalidateUserCache();

                TrackingService.PostTrackingEvent("cc-add-phone-number-submitted");

                CloseAndPublish(new AuthenticatedStatusChanged(this, true));
            }, () => DoSubmitAsync());
        }


        IRuleBuilder<EntryCellViewModel, string> ValidPhoneRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            // Phone must be non-null and non-empty, and must also pass IsPhoneNumber.
            return arg.NotNull().NotEmpty().IsPhoneNumber();
        }

        IRuleBuilder<EntryCellViewModel, string> NotNullRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            return arg.NotNull().NotEmpty();
        }
    }
}
