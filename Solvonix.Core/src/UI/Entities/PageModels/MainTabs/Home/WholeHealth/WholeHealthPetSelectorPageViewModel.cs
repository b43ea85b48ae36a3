/*
 * Shows the owner's pets so one can be picked, then hands the pick to a callback that arrives with
 * the transferred data. TransferredData should be set before Load runs, because the source it
 * stores sets the title, whether the header text shows, and which pets are listed. Each load
 * fetches pet types and pets, builds one display row per pet, appends an Add pet row and swaps the
 * whole list in at once. Picking a pet posts tracking, awaits the callback and then goes back.
 * Picking the Add pet row instead opens the add-pet page modally and leaves the selector open.
 */
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Interfaces.Repositories;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.UI.Entities.Constants;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.Models.WholeHealth;
using Solvonix.Core.UI.Entities.PageModels.Shared.Pets;
using Solvonix.Core.UI.Entities.TransferData;
using Solvonix.Core.UI.Resources.Strings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.PageModels.MainTabs.Home.WholeHealth
{
    /// <summary>
    /// Lists the owner's living pets to pick from, plus a trailing Add pet row, and hands the
    /// chosen pet to the caller's callback.
    /// </summary>
    public class WholeHealthPetSelectorPageViewModel : NavigatingViewModel
    {
        #region Private Variables
        private readonly IStaticDataRepository _staticDataRepository;
        /// <summary>
        /// Refreshed on every load; the WholeHealth filter uses it to decide which type ids count
        /// as dog or cat.
        /// </summary>
        private List<StaticDataObject> _staticDataPetTypes;
        private readonly IPetService _petService;
        private Func<WholeHealthPetSelectorDisplayModel, Task> _wholeHealthPetSelectedFunc;
        /// <summary>
        /// Keeps its default enum value until a WholeHealthPetTransferData arrives, and
        /// LoadDataAsync throws for any value other than WholeHealth or Shop.
        /// </summary>
        private PetSelectorSource _source;
        private bool _isHeaderTextVisible;
        #endregion

        #region Properties
        /// <summary>
        /// Rebuilt in full on each load rather than updated row by row.
        /// </summary>
        public ObservableRangeCollection<WholeHealthPetSelectorDisplayModel> WholeHealthPetSelectorList { get; } = new();
        public bool IsHeaderTextVisible
        {
            get => _isHeaderTextVisible;
            set => SetProperty(ref _isHeaderTextVisible, value, nameof(IsHeaderTextVisible));
        }
        public ICommand WholeHealthPetSelectedCommand { get; }
        #endregion

        #region Constructor
        public WholeHealthPetSelectorPageViewModel(INavigatingViewModelHelper navigatingViewModelHelper, IPetService petService, IStaticDataRepository staticDataRepository) : base(navigatingViewModelHelper)
        {
            _petService = petService;
            _staticDataRepository = staticDataRepository;

            Load = new AsyncCommand(LoadDataAsync);
            // Exposed as a plain ICommand, but it is built as an AsyncCommand whose parameter is
            // the tapped display model.
            WholeHealthPetSelectedCommand = new AsyncCommand<WholeHealthPetSelectorDisplayModel>(HandleWholeHealthPetSelectedAsync);
        }
        #endregion

        #region Common Functions
        protected override Task ClearModelData()
        {
            WholeHealthPetSelectorList.Clear();
            return Task.CompletedTask;
        }
        #endregion

        #region TransferData
        public override object TransferredData
        {
            set
            {
                // The base setter runs first for every payload, including payloads this class then
                // ignores.
                base.TransferredData = value;
                // Other payloads leave the source and callback unchanged; a
                // WholeHealthPetTransferData without a callback throws at once.
                if (value is not WholeHealthPetTransferData wholeHealthPetTransferData)
                {
                    return;
                }
                _source = wholeHealthPetTransferData.Source;
                _wholeHealthPetSelectedFunc = wholeHealthPetTransferData.WholeHealthPetSelectedFunc ?? throw new Exception("You must set a WholeHealthPetSelectedFunc");
            }
        }
        #endregion

        #region Private Mehtods

        private async Task HandleWholeHealthPetSelectedAsync(WholeHealthPetSelectorDisplayModel wholeHealthPetSelectorDisplayModel)
        {
            // A null parameter does nothing: no tracking and no navigation.
            if (wholeHealthPetSelectorDisplayModel == null)
            {
                return;
            }

            //Add pet
            if (wholeHealthPetSelectorDisplayModel.IsAddPet)
            {
                PostTracking("home-whd-add-pet");
                // The selector is not closed here, so it is still on the stack under the modal
                // add-pet page.
                await NavigationHelper.NavigateModalAsync<AddPetPageViewModel>(Navigation, null, false);
            }
            //Selected pet
            else
            {
                var dict = new Dictionary<string, string>
                {
                    { "Pet Name", wholeHealthPetSelectorDisplayModel.Name },
                };

                // A pet with a null name is still tracked, with a null value under the Pet Name
                // key.
                PostTracking("home-whd-pet-selected", dict);

                // After the callback completes, the selector closes itself; a null callback skips
                // straight to going back.
                await (_wholeHealthPetSelectedFunc?.Invoke(wholeHealthPetSelectorDisplayModel) ?? Task.CompletedTask);
                // Runs only after the callback's task has finished, so whatever the callback does
                // with the pet completes before the selector closes.
                await GoBackAsync();
            }

        }

        private async Task LoadDataAsync()
        {
            // Tracked on every load, before any data is fetched.
            PostTracking("home-whd-select-pet-viewed");

            try
            {
                // Set inside the try, so the finally clears it even when the source is rejected or
                // a fetch throws.
                IsBusy = true;

                // Only WholeHealth and Shop are accepted; any other source throws and is shown
                // through ErrorHappened.
                switch (_source)
                {
                    case PetSelectorSource.WholeHealth:
                        Title = AppResources.SelectDogCatText;
                        IsHeaderTextVisible = true;
                        break;
                    case PetSelectorSource.Shop:
                        Title = AppResources.SelectAPetText;
                        IsHeaderTextVisible = false;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                await LoadDataInternalAsync();
                // Reached only if the whole internal load succeeds; any failure goes to
                // ErrorHappened instead.
                LoadCompleted = true;
                ShowErrorScreen = false;
            }
            catch (Exception e)
            {
                ErrorHappened(e);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task LoadDataInternalAsync()
        {
            // Pet types are fetched before the pets, because the WholeHealth filter reads them
            // while filtering.
            _staticDataPetTypes = await _staticDataRepository.GetPetTypesListAsync();
            var petsList = await _petService.GetPetsAsync();

            // The WholeHealth branch tolerates a null list and null entries. Other sources call
            // Where directly on petsList, so a null list throws there and ends in ErrorHappened.
            var petsToDisplay = _source switch
            {
                PetSelectorSource.WholeHealth => petsList?.Where(a => a is not null && !a.Deceased && _staticDataPetTypes.IsDogOrCat(a.TypeId)),
                _ => petsList.Where(a => !a.Deceased)
            };

            // A null sequence becomes an empty list, so WholeHealth with no pets list shows only
            // the Add pet row. HasImage tests IsBlank, but ImageUrl falls back only on null, so an
            // empty URL gives HasImage false and keeps the empty string. TypeId "1" reads as dog,
            // "2" as cat and anything else as pet.
            var wholeHealthPetSelectorList = petsToDisplay?
            .Select(a => new WholeHealthPetSelectorDisplayModel()
            {
                PetReltioMasterId = a.PetReltioMasterId?.ToString(),
                PetId = a.Id,
                Name = a.Name,
                HasImage = !a.ImageUrl.IsBlank(),
                ImageUrl = a.ImageUrl ?? "resource://Solvonix.Core.UI.Resources.Images.DefaultPetFallBackIcon.svg",
                PetType = a.TypeId switch
                {
                    "1" => AppResources.DogText,
                    "2" => AppResources.CatText,
                    _ => AppResources.PetText
                },
            })
            .ToList() ?? new List<WholeHealthPetSelectorDisplayModel>();


            // Added last, so the Add pet row is always at the end, even when there are no pets.
            wholeHealthPetSelectorList.Add(new WholeHealthPetSelectorDisplayModel() { Name = AppResources.AddPetText, IsAddPet = true, HasImage = true, ImageUrl = "resource://Solvonix.Core.UI.Resources.Images.Plus.svg" });

            // One ReplaceRange gives the bound list a single change notification instead of one
            // per row.
            WholeHealthPetSelectorList.ReplaceRange(wholeHealthPetSelectorList);
        }
        #endregion
    }
}
