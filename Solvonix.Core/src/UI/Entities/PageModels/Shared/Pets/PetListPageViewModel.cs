/*
 * Lists the user's pets in two groups, living pets and deceased pets in memorial mode, and opens
 * the detail or add-pet pages modally. Load and pull-to-refresh both go through
 * LoadDataInternalAsync, which calls the pet service only when NeedsToRefresh, given the
 * AppSettings interval, returns true. Refresh and the handled broadcast messages set
 * LastRefreshTime to DateTime.MinValue so that the next pass fetches again. The fetched list is
 * kept in _petList so that detail navigation can hand over the full Pet matching a tapped row.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Implementations.Configuration;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.Models.Pets;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Entities.PageModels.Shared.Pets
{
    public class PetListPageViewModel : NavigatingViewModel
    {
        #region private fields
        
        private readonly IPetService _petService;
        /// <summary>
        /// Holds the last fetched pets and is the lookup source for NavigateToPetDetailAsync. It
        /// stays null until the first fetch.
        /// </summary>
        private System.Collections.Generic.List<Pet> _petList;
        private bool _isEmptyViewVisible;
        private bool _isDeceasedPetsVisible;
        private bool _isActivePetsVisible;
        private string _deceasedDescriptionText;

        #endregion

        #region constructor
        
        public PetListPageViewModel(INavigatingViewModelHelper navigatingViewModelHelper,
            IPetService petService)
            : base(navigatingViewModelHelper)
        {
            _petService = petService;

            Load = new AsyncCommand(LoadDataAsync);

            ActivePetList = new ObservableRangeCollection<PetListDisplayModel>();
            DeceasedPetList = new ObservableRangeCollection<PetListDisplayModel>();
            RefreshCommand = new AsyncCommand(RefreshAsync);

            NavigateToAddPetAsyncCommand = new AsyncCommand(NavigateToAddPetAsync);
            NavigateToPetDetailAsyncCommand = new AsyncCommand<PetListDisplayModel>(NavigateToPetDetailAsync);
        }

        #endregion
        

        #region public properties

        public ObservableRangeCollection<PetListDisplayModel> ActivePetList { get; }

        public ObservableRangeCollection<PetListDisplayModel> DeceasedPetList { get; }
        
        #endregion
        

        #region public properties Commands
        
        public IAsyncCommand NavigateToAddPetAsyncCommand { get; }
        public IAsyncCommand<PetListDisplayModel> NavigateToPetDetailAsyncCommand { get; }
        
        #endregion        
        
        
        #region public properties
        public bool IsEmptyViewVisible
        {
            get => _isEmptyViewVisible;
            set => SetProperty(ref _isEmptyViewVisible, value);
        }

        public bool IsDeceasedPetsVisible
        {
            get => _isDeceasedPetsVisible;
            set => SetProperty(ref _isDeceasedPetsVisible, value);
        }
        
        public bool IsActivePetsVisible
        {
            get => _isActivePetsVisible;
            set => SetProperty(ref _isActivePetsVisible, value);
        }

        public string DeceasedDescriptionText
        {
            get => _deceasedDescriptionText;
            set => SetProperty(ref _deceasedDescriptionText, value);
        }
        #endregion
        
        
        private async Task LoadDataAsync()
        {
            IsBusy = true;
            await LoadDataInternalAsync();
            // LoadDataInternalAsync catches its own exceptions, so this reset still runs after a
            // failed load.
            IsBusy = false;
        }

        private async Task RefreshAsync()
        {
            IsRefreshing = true;
            // This clears the last refresh time so that NeedsToRefresh treats the data as stale
            // and the service is called.
            LastRefreshTime = DateTime.MinValue;
            await LoadDataInternalAsync();
            IsRefreshing = false;
        }

        private async Task LoadDataInternalAsync()
        {
            try
            {
                var refreshRequired = NeedsToRefresh(TimeSpan.FromSeconds(AppSettings.NeedsToRefreshTimeInSeconds));
                // call api call only if needed
                if (refreshRequired)
                {
                    _petList = await _petService.GetPetsAsync();
                    // The empty view depends on the whole fetched list, so it stays hidden when
                    // only deceased pets exist.
                    IsEmptyViewVisible = _petList.IsNull() || _petList.Count == 0;

                    // Blank image URLs become the "NoImage" placeholder. The accessibility text
                    // uses the name, a position taken from ActivePetList.Count + 1 at the moment
                    // each item is created, and the total number of living pets.
                    ActivePetList.ReplaceRange(_petList
                        .Where(p => p.Deceased == false)
                        .Select(i => new PetListDisplayModel
                        {
                            Id = i.Id,
                            ImageUrl = i.ImageUrl.IsBlank() ? "NoImage" : i.ImageUrl,
                            Name = i.Name,
                            AccessibilityText = string.Format(AppResources.PetListItemsAccessibilityText, i.Name,
                                ActivePetList.Count + 1,
                                _petList.Where(p => p.Deceased == false).ToList().Count),
                        }));

                    IsActivePetsVisible = !ActivePetList.IsNull() && ActivePetList.Count > 0;

                    // A deceased pet is listed only if IsMemorialMode is also set. A deceased pet
                    // without it appears in neither list.
                    DeceasedPetList.ReplaceRange(_petList
                        .Where(p => p.Deceased && p.IsMemorialMode)
                        .Select(i => new PetListDisplayModel
                        {
                            Id = i.Id,
                            ImageUrl = i.ImageUrl.IsBlank() ? "NoImage" : i.ImageUrl,
                            Name = i.Name,
                            AccessibilityText = string.Format(AppResources.PetListItemsAccessibilityText, i.Name,
                                DeceasedPetList.Count + 1,
                                _petList.Where(p => p.Deceased && p.IsMemorialMode).ToList().Count),
                        }));

                    IsDeceasedPetsVisible = !DeceasedPetList.IsNull() && DeceasedPetList.Count > 0;

                    // When no memorial pets remain, DeceasedDescriptionText keeps its previous
                    // value and is only hidden through IsDeceasedPetsVisible.
                    if (IsDeceasedPetsVisible)
                    {
                        DeceasedDescriptionText = string.Format(AppResources.InLovingMemoryDescription,
                            ConcatenatePetNames(DeceasedPetList));
                    }
                    LoadCompleted = true;
                    ShowErrorScreen = false;
                    // The refresh time is stamped only after a successful fetch, so a failed pass
                    // is retried on the next load.
                    LastRefreshTime = DateTime.UtcNow;

                }
            }
            catch (Exception exception)
            {
                ErrorHappened(exception);
            }
        }

        private async Task NavigateToAddPetAsync()
        {
            try
            {
                await NavigationHelper.NavigateModalAsync<AddPetPageViewModel>(
                    Navigation, null, false, null, true);

            }
            catch (Exception exception)
            {
                LogException(exception);
            }
        }

        private async Task NavigateToPetDetailAsync(PetListDisplayModel pet)
        {
            try
            {
                if(pet == null)
                    return;
                
                // The full Pet is looked up by id in the last fetched list. A null row or an
                // unknown id ends the method quietly.
                var transferData = _petList
                    .FirstOrDefault(i => i.Id == pet.Id);
                
                if (transferData == null)
                    return;

                await NavigationHelper.NavigateModalAsync<PetDetailPageViewModel>(Navigation, transferData, false, null, true);
            }
            catch (Exception exception)
            {
                LogException(exception);
            }
        }
        
        
        /// <summary>
        /// Joins the names for the memorial text. For [A, B, C] the loop gives "A, " then "A, B "
        /// then "A, B " + And + " C". One pet gives just "A", two give "A " + And + " B", and null
        /// or empty input gives an empty string.
        /// </summary>
        private string ConcatenatePetNames(ObservableRangeCollection<PetListDisplayModel> pets)
        {
            if (pets == null || pets.Count == 0) return string.Empty;
            var descriptionText = "";
            if (pets.Count == 1)
            {
                descriptionText = pets[0].Name;
            }
            else
            {
                foreach (var pet in pets)
                {
                    if (pets.IndexOf(pet) == pets.Count - 1)
                        descriptionText += AppResources.And + " " + pet.Name;
                    else if (pets.IndexOf(pet) == pets.Count - 2)
                        descriptionText += pet.Name + " ";
                    else
                        descriptionText += pet.Name + ", ";
                }
            }

            return descriptionText;
        }

        /// <summary>
        /// Only the two collections are emptied. The visibility flags, _petList and LastRefreshTime
        /// are left as they are, so whether the next load refills the lists depends on
        /// NeedsToRefresh.
        /// </summary>
        protected override Task ClearModelData()
        {
            ActivePetList.Clear();
            DeceasedPetList.Clear();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Any of these four pet-change messages marks the data as stale, and the actual reload
        /// waits for the next Load or refresh. Other messages are ignored.
        /// </summary>
        public override Task ReceiveBroadcastMessageAsync(string message)
        {
            if (message == "MarkPetPassedChanged" ||
                message == "HidePetProfileChanged" || 
                message == "RemovePetProfileChanged" ||
                message == "PetProfileChanged")
            {
                LastRefreshTime = DateTime.MinValue;
            }

            return Task.CompletedTask;
        }
    }
}
