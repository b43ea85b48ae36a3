/*
 * Lets the user confirm that a pet has died. The pet arrives through TransferredData, which also
 * builds two messages from the pet's name. The save command flags the pet as deceased and in
 * memorial mode, persists it through the pet service, records a tracking event and makes an
 * accessibility announcement. It then passes the updated pet to PetDetailPageViewModel, broadcasts
 * "MarkPetPassedChanged" to all models and pops back to the detail page. Loading fetches nothing;
 * it only waits briefly and then marks the page as loaded.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Solvonix.Core.Entities.Interfaces.Platform;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.TransferData;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.PageModels.Shared.Pets
{
    using IPlatformService = Solvonix.Core.Entities.Interfaces.Platform.IPlatformService;
    public class MarkPetPassedPageViewModel : NavigatingViewModel
    {
        string _petNameDescription;
        Pet _pet;
        string _petPassedSubDescription;
        
        readonly IPetService _petService;
        readonly IPlatformService _platformService;

        public MarkPetPassedPageViewModel(INavigatingViewModelHelper navigatingViewModelHelper, IPetService petService, IPlatformService platformService)
            : base(navigatingViewModelHelper)
        {
            _petService = petService;
            _platformService = platformService;
            
            Load = new AsyncCommand(LoadDataAsync);
            SaveMarkPetPassedCommand = new AsyncCommand(HandleSaveMarkPetPassedCommandAsync);
        }

        public string PetNameDescription
        {
            get => _petNameDescription;
            set => SetProperty(ref _petNameDescription, value);
        }

        public Pet Pet
        {
            get => _pet;
            set => SetProperty(ref _pet, value);
        }
        
        public string PetPassedSubDescription
        {
            get => _petPassedSubDescription;
            private set => SetProperty(ref _petPassedSubDescription, value);
        }
        
        public ICommand SaveMarkPetPassedCommand { get; }

        /// <summary>
        /// The flags are set on the same Pet instance that is later sent to the detail view model,
        /// so that model receives the changed object. Any exception is passed to
        /// LogExceptionAndConfirmAsync together with this method as its callback.
        /// </summary>
        async Task HandleSaveMarkPetPassedCommandAsync()
        {
            try
            {
                // The finally block resets this even when the service call or navigation throws.
                IsTransparentBusy = true;

                Pet.Deceased = true;
                Pet.IsMemorialMode = true;

                await _petService.MarkPetPassedAsync(Pet);
                
                PostTracking("pet-profile-pet-passed-saved", null, null, true);
                
                _platformService.AccessibilityAnnouncement(AppResources.PetDetailsUpdatedSuccessfullyText);

                // The pet is sent and the broadcast awaited before the pop, so both happen while
                // this page is still on the stack.
                NavigationHelper.SendDataToModel<MarkPetPassedPageViewModel, PetDetailPageViewModel>(Pet);

                await NavigationHelper.BroadcastToAllModels("MarkPetPassedChanged");

                await NavigationHelper.PopToAsync<PetDetailPageViewModel>(Navigation, false);
            }
            catch (Exception ex)
            {
                await LogExceptionAndConfirmAsync(ex, null, HandleSaveMarkPetPassedCommandAsync);
            }
            finally
            {
                IsTransparentBusy = false;
            }
        }

        async Task LoadDataAsync()
        {
            try
            {
                IsBusy = true;

                // No data is requested here; after the short delay the page is marked complete and
                // any error screen is hidden.
                await Task.Delay(100);

                LoadCompleted = true;
                ShowErrorScreen = false;
            }
            catch (Exception ex)
            {
                ErrorHappened(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }

        public override object TransferredData
        {
            set
            {
                // Only a PetTransferData payload is unpacked; any other value leaves Pet and both
                // descriptions unchanged. The payload's Pet must be non-null, because Pet.Name is
                // read right away.
                base.TransferredData = value;

                if (value is PetTransferData petTransferData)
                {
                    Pet = petTransferData.Pet;
                    PetNameDescription = string.Format(AppResources.SorryToHearAboutText, Pet.Name);
                    PetPassedSubDescription = string.Format(AppResources.StillAbleToSeePetProfileText, Pet.Name);
                }
            }
        }

        /// <summary>
        /// Only Pet is cleared; the two description strings keep their last values until new data
        /// arrives.
        /// </summary>
        protected override Task ClearModelData()
        {
            Pet = null;

            return Task.CompletedTask;
        }
    }
}
