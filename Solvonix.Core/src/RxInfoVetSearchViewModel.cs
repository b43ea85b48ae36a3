/*
 * Searches for vet clinics during the prescription flow and returns the chosen clinic, and
 * optionally a vet, to the caller. FindClinicsCommand sends SearchText to the clinic service and
 * turns the results into one navigation cell per clinic. Each cell carries a copy of the incoming
 * parameter with that clinic set. Selecting a cell either opens the vet picker, when the search
 * response requires a vet, or saves the clinic for logged-in users and closes. Both paths close
 * with the chosen parameter and publish a VetChangedMessage.
 */
using Acr.UserDialogs;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;
using System.Linq;
using System.Threading.Tasks;

namespace Solvonix.Core
{
    public class RxInfoVetSearchViewModel : BaseListViewModel<RxInfoParameter, RxInfoParameter>
    {
        IMvxCommand _findClinicsCommand;
        IMvxCommand _searchToolTipCommand;

        string _searchText;
        string _searchLabel;

        public IMvxCommand FindClinicsCommand => _findClinicsCommand ?? (_findClinicsCommand = new MvxAsyncCommand(DoFindClinicsAsync));
        public IMvxCommand SearchToolTipCommand => _searchToolTipCommand ?? (_searchToolTipCommand = new MvxCommand(DoShowToolTipAlert));
      
        public string SearchText
        {
            get => _searchText;
            set => SetProperty(ref _searchText, value);
        }

        public bool IsFromPdP { get; set; }

        public string SearchLabel
        {
            get => _searchLabel;
            set => SetProperty(ref _searchLabel, value);
        }

        public override bool HandleNavigation => false;
        public override bool HandleSelection => true;

        public RxInfoVetSearchViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = "Vet Information";
        }

        protected override Task Init(RxInfoParameter parameter)
        {
            SearchLabel = "Search by Clinic Name or Zip Code*";
            // Searches started from the product page send includeAll=false, and all other entry
            // points send true.
            IsFromPdP = parameter.ParameterType == RxInfoParameterType.Pdp;
            return Task.FromResult(0);
        }

        private async Task DoFindClinicsAsync()
        {
            // A blank search does nothing and leaves the current results in place.
            if (string.IsNullOrWhiteSpace(SearchText))
            {
                return;
            }

            await GetFromApi(async () =>
            {
                var includeAll = !IsFromPdP;
                // The text goes out under the "zip_code" key whatever the user typed, and the
                // request asks for the first page of 20 clinics within radius 30.
                var response = await VeterinarianService.GetClinicsAsync(new QueryParameters
                {
                    { "zip_code", SearchText },
                    { "page", 1 },
                    { "limit", 20 },
                    { "radius", 30 },
                    { "includeAll", includeAll }
                });
                // A null item list clears the results and is announced as no results, before any
                // cells are built.
                if (response.Items == null)
                {
                    PlatformService.AccessibilityAnnouncement("No results found");
                    ListItems = new MvxObservableCollection<BaseCellViewModel>();
                }
                else
                {
                    int totalSearchResults = 0;
                    if ((response != null) && (response.Items != null))
                    {
                       totalSearchResults =  response.Items.Count();
                    }

                    if (totalSearchResults > 0)
                    {
                        PlatformService.AccessibilityAnnouncement(string.Format("{0} results found", totalSearchResults));
                    }
                    else
                    {
                        PlatformService.AccessibilityAnnouncement("No results found");
                    }
                    ListItems = new MvxObservableCollection<BaseCellViewModel>(response.Items.Select(c =>
                    {
                        var item = new IconDetailNavigationCellViewModel(
                            c.Name,
                            c.FullAddress.GetStreetCityStateZip(false, true),
                            string.Empty,
                            true, true,
                            typeof(RxInfoVetSelectViewModel),
                            GetParameterWithClinicSet(response.VeterinarianRequired, c)
                        );
                        // Example: the third of 12 clinics reads "Name, address, 3 of 12 in list
                        // 12 items".
                        item.AccessibilityText = string.Format("{0}, {1}, {2} of {3} in list {4} items",
                            c.Name,
                            c.FullAddress.GetStreetCityStateZip(false, true),
                            response.Items.IndexOf(c)+1,
                            totalSearchResults,
                            totalSearchResults );
                        return item;
                    }));
                    // The list is assigned first, then after a one-second wait the message is
                    // sent, and only when there were results.
                    await Task.Delay(1000);
                    if (totalSearchResults > 0)
                    { 
                        Xamarin.Forms.MessagingCenter.Send<object>(this, "RxInfoVetSearchViewModel");
                    }
                }
            }, () => { return DoFindClinicsAsync(); }, true, "", true);
        }

        private void DoShowToolTipAlert()
        {
            UserDialogs.Alert(new AlertConfig()
            {
                Message = "Search by Clinic Name, Vet Name, Zip Code, or Phone Number",
                Title = "Search Options"
            });
        }

        private RxInfoParameter GetParameterWithClinicSet(bool veterinarianRequired, VeterinarianClinic clinic)
        {
            return new RxInfoParameter
            {
                VeterinarianRequired = veterinarianRequired,
                Pet = Parameter.Pet,
                Clinic = clinic,
                Product = Parameter.Product,
                Veterinarian = Parameter.Veterinarian,
                ParameterType = Parameter.ParameterType
            };
        }

        public override async Task ItemSelectedAsync(BaseCellViewModel item)
        {
            if(item is IconDetailNavigationCellViewModel iconCell)
            {
                var parameter = iconCell.ParameterValue as RxInfoParameter;
                // When a vet is required, the vet picker opens. A null result, such as a cancel,
                // keeps this screen open with its results.
                if(parameter != null && parameter.VeterinarianRequired)
                {
                    var vetResult = await NavigationService.Navigate<RxInfoVetSelectViewModel, RxInfoParameter, RxInfoParameter>(parameter);
                    if (vetResult != null)
                    {
                        // Closing happens before VetChangedMessage is published, in both selection
                        // paths.
                        await NavigationService.Close(this, vetResult);
                        Mvx.IoCProvider.Resolve<IMvxMessenger>().Publish(new VetChangedMessage(this));
                    }
                }
                else
                {
                    // Clinics that need no vet skip the picker and are saved and returned at once.
                    await SaveVetClinicAsync(parameter);
                }
            }

            // The base selection handler runs after either path, including after this screen has
            // closed.
            await base.ItemSelectedAsync(item);
        }

        private async Task SaveVetClinicAsync(RxInfoParameter param)
        {
            // Only logged-in users save the clinic to their account, by its Id with an empty first
            // argument. Guests just get the parameter back.
            if (AccountService.IsUserLoggedIn)
            {
                await GetFromApi(async () =>
                {
                    await AccountService.SaveVetAsync(string.Empty, param.Clinic.Id.ToString());
                });
            }
            await NavigationService.Close(this, param);
            Mvx.IoCProvider.Resolve<IMvxMessenger>().Publish(new VetChangedMessage(this));
        }
    }
}
