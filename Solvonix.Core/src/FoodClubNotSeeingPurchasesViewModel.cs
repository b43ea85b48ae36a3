/*
 * Fills a help screen that explains why purchases may not appear in the Nutrition Perk, and opens
 * the loyalty address editor. Init copies a title, loyalty number, three icon URLs and up to two,
 * two and five text lines from the parameter's Reason. It uses GetIfExists, so short or missing
 * lists give null lines. ShowEditAddressCommand loads the user, picks or builds the loyalty
 * address, fills gaps from the account and navigates to the address detail screen.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Solvonix.DataObjects;
using Xamarin.CommunityToolkit.Helpers;

namespace Solvonix.Core
{
    public class FoodClubNotSeeingPurchasesViewModel : BaseViewModel<FoodClubNotSeeingPurchasesParameter>
    {
        private string _title;
        private string _palsId;

        private string _reasonOneIconName;
        private string _reasonOneLine2;
        private string _reasonOneLine3;

        private string _reasonTwoIconName;
        private string _reasonTwoLine2;
        private string _reasonTwoLine3;

        private string _reasonThreeIconName;
        private string _reasonThreeLine2;
        private string _reasonThreeLine3;
        private string _reasonThreeLine4;
        private string _reasonThreeLine5;
        private string _reasonThreeLine6;

        public IMvxCommand CloseCommand { get; private set; }
        public IMvxCommand ShowEditAddressCommand { get; private set; }

        public string PalsNumber { get => _palsId; set => SetProperty(ref _palsId, value); }
        public string Title { get => _title; set => SetProperty(ref _title, value); }

        public string ReasonOneIconName { get => _reasonOneIconName; set => SetProperty(ref _reasonOneIconName, value); }
        public string ReasonOneLine2 { get => _reasonOneLine2; set => SetProperty(ref _reasonOneLine2, value); }
        public string ReasonOneLine3 { get => _reasonOneLine3; set => SetProperty(ref _reasonOneLine3, value); }

        public string ReasonTwoIconName { get => _reasonTwoIconName; set => SetProperty(ref _reasonTwoIconName, value); }
        public string ReasonTwoLine2 { get => _reasonTwoLine2; set => SetProperty(ref _reasonTwoLine2, value); }
        public string ReasonTwoLine3 { get => _reasonTwoLine3; set => SetProperty(ref _reasonTwoLine3, value); }

        public string ReasonThreeIconName { get => _reasonThreeIconName; set => SetProperty(ref _reasonThreeIconName, value); }
        public string ReasonThreeLine2 { get => _reasonThreeLine2; set => SetProperty(ref _reasonThreeLine2, value); }
        public string ReasonThreeLine3 { get => _reasonThreeLine3; set => SetProperty(ref _reasonThreeLine3, value); }
        public string ReasonThreeLine4 { get => _reasonThreeLine4; set => SetProperty(ref _reasonThreeLine4, value); }
        public string ReasonThreeLine5 { get => _reasonThreeLine5; set => SetProperty(ref _reasonThreeLine5, value); }
        public string ReasonThreeLine6 { get => _reasonThreeLine6; set => SetProperty(ref _reasonThreeLine6, value); }

        public FoodClubNotSeeingPurchasesViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = "Nutrition Perk";
            CloseCommand = new MvxAsyncCommand(DoCloseAsync);
            ShowEditAddressCommand = new MvxAsyncCommand(DoShowEditAddress);
        }

        protected override Task Init(FoodClubNotSeeingPurchasesParameter parameter)
        {
            // The parameter and its Reason are dereferenced without checks, so both must be
            // non-null.
            var reason = parameter.Reason;

            Title = reason.Title;
            PalsNumber = parameter.Reason.PalsNumber;

            ReasonOneIconName = reason.ReasonOneImageUrl;
            ReasonOneLine2 = GetIfExists(reason.ReasonOneText, 0);
            ReasonOneLine3 = GetIfExists(reason.ReasonOneText, 1);

            ReasonTwoIconName = reason.ReasonTwoImageUrl;
            ReasonTwoLine2 = GetIfExists(reason.ReasonTwoText, 0);
            ReasonTwoLine3 = GetIfExists(reason.ReasonTwoText, 1);

            ReasonThreeIconName = reason.ReasonThreeImageUrl;
            ReasonThreeLine2 = GetIfExists(reason.ReasonThreeText, 0);
            ReasonThreeLine3 = GetIfExists(reason.ReasonThreeText, 1);
            ReasonThreeLine4 = GetIfExists(reason.ReasonThreeText, 2);
            ReasonThreeLine5 = GetIfExists(reason.ReasonThreeText, 3);
            ReasonThreeLine6 = GetIfExists(reason.ReasonThreeText, 4);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns null instead of throwing for a null list or an index outside 0..Count-1. For
        /// example, a two-item list gives items at 0 and 1 and null at 2.
        /// </summary>
        private string GetIfExists(System.Collections.Generic.List<string> list, int index)
        {
            string result = null;
           
            if ( list != null && index >= 0 && index <= (list.Count - 1) )
            {
                result = list[index];
            }
            return result;
        }

        private Task DoCloseAsync()
        {
            return Close();
        }

        private Task DoShowEditAddress()
        {
            return GetFromApi(async () =>
            {
                var user = await AccountService.GetUserAccountAsync(usePreviouslyCachedData: true);

                // Uses the first shipping address flagged IsPalsAddress. When there is none, or
                // the list is null, it builds a new flagged address, so the editor always receives
                // one.
                Address address = user.ListOfShippingAddresses?.FirstOrDefault(a => a.IsPalsAddress);

                if (address == null)
                    address = new Address() { IsPalsAddress = true };

                // A loyalty card number, when present, overwrites the address PalsId; otherwise
                // PalsId keeps whatever the address already had.
                if (user.LoyaltyCard != null && !String.IsNullOrEmpty(user.LoyaltyCard.CardNumber))
                    address.PalsId = user.LoyaltyCard.CardNumber;

                // If the first name, last name or phone number is empty, Name and PhoneNumber are
                // both replaced from the account, including fields that were already filled. An
                // address with both names but no phone gets the account's names and phone.
                if (String.IsNullOrEmpty(address.Name?.FirstName) || String.IsNullOrEmpty(address.Name?.LastName) || String.IsNullOrEmpty(address.PhoneNumber?.Number))
                {
                    address.Name = new Name()
                    {
                        FirstName = user.Name?.FirstName,
                        LastName = user.Name?.LastName
                    };

                    address.PhoneNumber = new PhoneNumber()
                    {
                        Number = user.PhoneNumber?.Number
                    };
                }

                // The editor opens in the FoodClub context as a loyalty address change, with the
                // account's name-edit permissions and help text.
                await NavigationService.Navigate<AddressDetailViewModel,AddressParameter>(
                        new AddressParameter()
                        {
                            Address = address,
                            CameFrom = PatchUserContext.FoodClub,
                            IsPalsAddressChange = true,
                            CanEditFirstName = user.CanEditFirstName,
                            CanEditLastName = user.CanEditLastName,
                            ExtraInfoText = user.EditableNameHelpText
                        });
            });
        }
    }
}
