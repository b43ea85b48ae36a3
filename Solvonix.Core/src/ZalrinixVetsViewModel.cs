/*
 * Lets the user pick one of two vet services, then a store, and then opens that service's booking
 * web view. Both commands run ChooseStoreAndNavigate with their own tracking tag. That method
 * posts a choose-store event, opens the matching store locator and waits for its
 * StoreSelectedResult. Only when a store with an Id comes back does it post the service's own
 * event and navigate, passing the store number and Vetspire location in a ZalrinixWebParameter. A
 * null result, store or Id ends the flow after the first event.
 */
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class ZalrinixVetsViewModel : BaseViewModel
    {
        private string _headerText;
        private string _accessibilityTextZalrinix;
        private string _accessibilityTextHospital;

        public string HeaderText
        {
            get => _headerText;
            set => SetProperty(ref _headerText, value);
        }

        public string AccessibilityTextZalrinix
        {
            get => _accessibilityTextZalrinix;
            set => SetProperty(ref _accessibilityTextZalrinix, value);
        }

        public string AccessibilityTextHospital
        {
            get => _accessibilityTextHospital;
            set => SetProperty(ref _accessibilityTextHospital, value);
        }

        public IMvxCommand ZalrinixSelectedCommand { get; private set; }

        public IMvxCommand HospitalSelectedCommand { get; private set; }

        public ZalrinixVetsViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            UseBusyCount = true;

            ViewTitle = "Services";
            // These texts are fixed here and not localized.
            HeaderText = "Select a Solvonix Veterinary Service:";
            AccessibilityTextZalrinix = "Zalrinix Clinic. Affordable preventative care, including vaccinations, microchipping, deworming, and more!";
            AccessibilityTextHospital = "Full service hospitals. Complete range of quality, affordable care, conveniently located inside your local Solvonix.";

            ZalrinixSelectedCommand = new MvxAsyncCommand(DoShowZalrinixAsync);
            HospitalSelectedCommand = new MvxAsyncCommand(DoShowHospitalAsync);
        }

        private async Task DoShowZalrinixAsync()
        {
            // Uses the default vetSpireSearch of false, so the Zalrinix store locator opens.
            await ChooseStoreAndNavigate<ZalrinixWebViewViewModel>("services-zalrinix");
        }

        private async Task DoShowHospitalAsync()
        {
            // true selects HospitalStoreLocatorViewModel as the locator.
            await ChooseStoreAndNavigate<HospitalWebViewViewModel>("services-vet-total-care", true);
        }

        /// <summary>
        /// Shared flow for both services. TViewModel must accept ZalrinixWebParameter so the chosen
        /// store can be passed on.
        /// </summary>
        private async Task ChooseStoreAndNavigate<TViewModel>(string trackingTag, bool vetSpireSearch = false)
            where TViewModel : IMvxViewModel<ZalrinixWebParameter>
        {
            // For the hospital flow this posts "services-vet-total-care-choose-store", before any
            // store is chosen.
            TrackingService.PostTrackingEvent($"{trackingTag}-choose-store");

            // vetSpireSearch picks the hospital locator; otherwise the Zalrinix locator is shown.
            var result = await NavigationService.Navigate<StoreInventoryParameter, StoreSelectedResult>(vetSpireSearch ?  typeof(HospitalStoreLocatorViewModel) : typeof(ZalrinixStoreLocatorViewModel), new StoreInventoryParameter());
            // If the locator returns without a store, or the store has no Id, nothing else is
            // tracked or opened.
            if (result?.Store?.Id != null)
            {
                // Waits 250 ms between the locator closing and the next navigation.
                await Task.Delay(250);

                var parameter = new ZalrinixWebParameter
                {
                    StoreNumber = result.Store.Id,
                    VetspireLocationType = result.Store.VetspireLocationType,
                    VetspireLocationId = result.Store.VetspireLocationId
                };

                // The bare tag is posted only once a store has been chosen, so the two events can
                // be compared.
                TrackingService.PostTrackingEvent(trackingTag);
                // TViewModel is limited to view models that take a ZalrinixWebParameter, so both
                // web views accept this parameter.
                await NavigationService.Navigate<TViewModel, ZalrinixWebParameter>(parameter);
            }
        }
    }
}
