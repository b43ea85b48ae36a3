/*
 * Shows which loyalty account the user is signed in with and lets them change that account's
 * address. Start reads the cached user and fills PalsString only when a card number exists.
 * UpdatePalsCommand fetches the user and opens the address details screen, flagged as a PALs
 * address change. When an AddressUpdatedMessage arrives, this screen closes and publishes a
 * SpaClubPunchNeedsRefreshMessage.
 */
using System.Linq.Expressions;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class NotSeeingPunchesViewModel : BaseViewModel
    {
        private string _palsString;

        public IMvxCommand UpdatePalsCommand { get; private set; }

        public string PalsString { get => _palsString; set { _palsString = value; RaisePropertyChanged(() => PalsString); } }

        public NotSeeingPunchesViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            UpdatePalsCommand = new MvxAsyncCommand(DoUpdatePals);
            SubscribeForMessage<AddressUpdatedMessage>(OnAddressUpdated);
        }

        private async void OnAddressUpdated(AddressUpdatedMessage obj)
        {
            // The address has changed, so this screen is closed and a refresh of the punch data is
            // requested in the same step.
            await CloseAndPublish(new SpaClubPunchNeedsRefreshMessage(this, new NullParam()));
        }

        public override async void Start()
        {
            base.Start();

            try
            {
                // Cached account data is enough here because it only feeds a display string.
                var user = await AccountService.GetUserAccountAsync(usePreviouslyCachedData: true);
                // Any missing link leaves PalsString null. An exception is swallowed by the catch
                // below, with the same result.
                if (user != null &&
                    user.LoyaltyCard != null &&
                    !string.IsNullOrEmpty(user.LoyaltyCard.CardNumber))
                {
                    PalsString = $"You’re currently logged into the Solvonix App with PALs account #{user.LoyaltyCard.CardNumber}";
                }
            }
            catch (System.Exception) { }
        }

        private Task DoUpdatePals()
        {
            return GetFromApi(async () =>
            {
                // Called without the cache flag that Start passes, so the address shown for
                // editing comes from this call.
                var user = await AccountService.GetUserAccountAsync();
                var address = user.GetPalsAddress();
                // The name edit flags and help text come straight from the user, so the address
                // screen enforces the account's own rules.
                await NavigationService.Navigate<AddressDetailViewModel, AddressParameter>(new AddressParameter
                {
                    Address = address,
                    CameFrom = PatchUserContext.SpaClub,
                    IsPalsAddressChange = true,
                    CanEditFirstName = user.CanEditFirstName,
                    CanEditLastName = user.CanEditLastName,
                    ExtraInfoText =  user.EditableNameHelpText
                });
            });
        }
    }
}
