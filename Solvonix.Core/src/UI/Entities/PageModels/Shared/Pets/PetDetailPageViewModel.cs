/*
 * Shows one pet's details, including memorial state for a deceased pet, and offers commands to
 * edit or hide the profile. The Pet handed over through TransferredData, or later through
 * ReceiveData, becomes the current pet. Load then fetches breed and pet-type static data, builds
 * the display model and weight accessibility text, and sets the memorial flags. Hiding asks for
 * confirmation, deletes the pet through the service, broadcasts HidePetProfileChanged to other
 * models and goes back. When ReceiveData gets a deceased pet, it sets
 * BlockExecutingAppearingCommand, so the next Load only clears that flag instead of reloading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Implementations.Configuration;
using Solvonix.Core.Entities.Interfaces.Repositories;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.UI.Entities.Helpers;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.Models.Pets;
using Solvonix.Core.UI.Entities.TransferData;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.PageModels.Shared.Pets
{
    public class PetDetailPageViewModel : NavigatingViewModel
    {
        #region private variables

        private readonly IPetService _petService;
        private readonly IStaticDataRepository _staticDataRepository;
        private bool _canShowMemorialMode;
        private bool _petDeceased;
        /// <summary>
        /// Source pet for loading, editing and hiding. ClearModelData replaces it with an empty Pet
        /// rather than null.
        /// </summary>
        private Pet _currentPet;
        private PetDisplayModel _petDetail;
        private List<StaticDataObject> _staticDataBreeds;
        private List<StaticDataObject> _staticDataPetList;
        private string _weightLevelAccessibilityText;
        private string _petMemorialDescription;

        #endregion

        #region constructor

        public PetDetailPageViewModel(INavigatingViewModelHelper navigatingViewModelHelper,
            IStaticDataRepository staticDataRepository, IPetService petService)
            : base(
                  navigatingViewModelHelper)
        {
            _staticDataRepository = staticDataRepository;
            _petService = petService;

            Load = new AsyncCommand(LoadDataAsync);
            NavigateToEditPetPageCommand = new AsyncCommand(NavigateToEditPetPageAsync);
            HideProfileCommand = new AsyncCommand(SelectHideProfileAsync);
        }

        #endregion
        #region public Properties

        public override object TransferredData
        {
            set
            {
                // The base setter is not called here, so only a Pet payload is kept. Anything else
                // leaves the current pet unchanged.
                if (value is not Pet pet) return;
                _currentPet = pet;
            }
        }

        public string PetMemorialDescription
        {
            get => _petMemorialDescription;
            set => SetProperty(ref _petMemorialDescription, value);
        }

        public bool CanShowMemorialMode
        {
            get => _canShowMemorialMode;
            set => SetProperty(ref _canShowMemorialMode, value);
        }

        public bool PetDeceased
        {
            get => _petDeceased;
            set => SetProperty(ref _petDeceased, value);
        }

        public PetDisplayModel Pet
        {
            get => _petDetail;
            set => SetProperty(ref _petDetail, value);
        }

        public string WeightLevelAccessibilityText
        {
            get => _weightLevelAccessibilityText;
            set => SetProperty(ref _weightLevelAccessibilityText, value);
        }

    

        #endregion

        #region public properties Commands

        public IAsyncCommand NavigateToEditPetPageCommand { get; }


        public IAsyncCommand HideProfileCommand { get; }

        #endregion

        #region private methods

        private async Task LoadDataAsync()
        {
            try
            {
                // This flag is set by ReceiveData for a deceased pet. The first load after that
                // consumes the flag and returns, so it neither fetches static data nor rebuilds
                // the display model.
                if (BlockExecutingAppearingCommand)
                {
                    BlockExecutingAppearingCommand = false;
                    return;
                }

                IsBusy = true;

                _staticDataBreeds = await _staticDataRepository.GetBreedsAsync();
                _staticDataPetList = await _staticDataRepository.GetPetTypesListAsync();

                // The breed lookups tolerate a null breed list and unmatched ids. In either case a
                // null name is passed to the display helper.
                var breed = _staticDataBreeds?.FirstOrDefault(p => p.Id == _currentPet.BreedId);
                var secondaryBreed = _staticDataBreeds?.FirstOrDefault(p => p.Id == _currentPet.SecondaryBreedId);
                Pet = PetUIHelper.GetPetDisplayModel(_staticDataPetList, _currentPet, breed?.Text, secondaryBreed?.Text);
                // This reads the Pet built on the line above. If any step throws, control goes to
                // ErrorHappened, and IsBusy is still reset in finally.
                WeightLevelAccessibilityText = PetUIHelper.GetWeightLevelAccessibilityText(Pet.WeightText);
                
                SetPetMemorialInfo(_currentPet);
               
                // These three are set only after every earlier step has succeeded.
                LastRefreshTime = DateTime.UtcNow;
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

        private async Task SelectHideProfileAsync()
        {
            
            // This first tracking event is posted as soon as the command runs, even if the user
            // then cancels the dialog.
            PostTracking("pet-profile-passed-pet-hidden", null, null, true);
            
            var proceed = await ConfirmAsync(string.Empty,
                string.Format(AppResources.PetMemorialHideConfirmationText, _currentPet.Name),
                AppResources.OkText, AppResources.CancelText);

            if (!proceed) return;

            try
            {
                IsTransparentBusy = true;
                await _petService.DeletePetAsync(_currentPet.Id);
                PostTracking("pet-profile-passed-pet-hidden-confirmed", null, null, true);
                // Models that handle HidePetProfileChanged, such as PetListPageViewModel, mark
                // their data as stale before this page closes.
                await NavigationHelper.BroadcastToAllModels("HidePetProfileChanged");
                await GoBackAsync();
            }
            catch (Exception exception)
            {
                // The retry action is this same method. If the retry is taken, it starts again
                // from the top, so the first tracking event and the confirmation dialog repeat.
                await LogExceptionAndConfirmAsync(exception, retryMethod: SelectHideProfileAsync);
            }
            finally
            {
                IsTransparentBusy = false;
            }
        }
        
        private async Task NavigateToEditPetPageAsync()
        {
            try
            {
                // Example: with a tab name of "Home", the Navigation entry becomes "Home>Pet
                // Detail>Pet Edit".
                var category = await NavigationHelper.GetCurrentTabName();
                var eventDictionary = new Dictionary<string, string>
                {
                    { "Page Category", category },
                    { "Navigation", category + ">Pet Detail>Pet Edit" }
                };
                
                PostTracking("edit-pet-profile-clicked", eventDictionary, null, true);

                var transferData = new AddPetTransferData
                {
                    Pet = _currentPet.Clone(),
                    IsRxAddEditPet = false,
                };
                await NavigationHelper.NavigateAsync<EditPetPageViewModel>(
                    Navigation, transferData, false, null, false);
            }
            catch (Exception exception)
            {
                // Failures while building tracking data or navigating are only logged, and the
                // page stays where it is.
                LogException(exception);
            }
        }
        
        /// <summary>
        /// Used by ReceiveData for deceased pets, and only forwards to SetPetMemorialInfo.
        /// </summary>
        private void UpdatePetDeceased(Pet pet)
        {
            SetPetMemorialInfo(pet);
        }

        private void SetPetMemorialInfo(Pet pet)
        {
            // Each flag falls back to false for a null pet. With a null pet the name argument is
            // also null, which string.Format renders as empty text.
            PetDeceased = pet?.Deceased ?? false;
            CanShowMemorialMode = pet?.CanShowMemorialMode ?? false;
            PetMemorialDescription = string.Format(AppResources.YouWillStillAbleToViewText, pet?.Name);
        }
        

        protected override Task ClearModelData()
        {
            // Non-null empty objects are used here, so later reads such as _currentPet.BreedId in
            // LoadDataAsync do not hit a null reference.
            _currentPet = new Pet();
            Pet = new PetDisplayModel();
            PetDeceased = false;
            CanShowMemorialMode = false;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Anything that is not a Pet is ignored. A living pet just replaces _currentPet for the
        /// next load. A deceased pet also updates the memorial state at once and blocks the next
        /// load, so the existing display model is kept as it is.
        /// </summary>
        public override void ReceiveData<T>(object dataToReceive)
        {
            var pet = dataToReceive as Pet;
            if (pet == null)
                return;

            if (pet.Deceased)
            {
                BlockExecutingAppearingCommand = true;
                UpdatePetDeceased(pet);
            }

            _currentPet = pet;
        }

        #endregion
    }
}
