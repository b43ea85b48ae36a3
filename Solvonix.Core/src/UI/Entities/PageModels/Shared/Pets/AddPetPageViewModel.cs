/*
 * Drives a two-step add-pet flow: step one lists pet types from static data, and step two lists
 * weight options picked with a slider or by tapping an icon. Setting TransferredData starts the
 * pet-type load on the main thread, while the Load command only posts tracking and enables
 * buttons. NextCommand copies the chosen type onto CurrentPet, wiping the pet's details when the
 * type changed, then builds the weight list and flips the page flag. Weight selection keeps
 * SliderValue, CurrentPet.WeightInLbs, SizeType, SizeRange and the icon images in step with each
 * other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms.Internals;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Interfaces.Data;
using Solvonix.Core.Entities.Interfaces.Repositories;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.Models.Pets;
using Solvonix.Core.UI.Entities.TransferData;
using Solvonix.Core.UI.Resources.Strings;
using Solvonix.Core.UI.Resources.Utils;

namespace Solvonix.Core.UI.Entities.PageModels.Shared.Pets
{
    public class AddPetPageViewModel : MainPetPageViewModel
    {
        /// <summary>
        /// Held here as well as passed to the base, so the pet-type list can be fetched from this
        /// class.
        /// </summary>
        private readonly IStaticDataRepository _staticDataRepository;

        public AddPetPageViewModel(INavigatingViewModelHelper navigatingViewModelHelper,
            IStaticDataRepository staticDataRepository,
            ICachedSettingsHelper cachedSettingsHelper,
            IPetService petService,
            IAuthServiceRepository authServiceRepository)
            : base(navigatingViewModelHelper, staticDataRepository, cachedSettingsHelper, petService,
                authServiceRepository)
        {
            _staticDataRepository = staticDataRepository;

            // Starts with a blank pet on page one, with the slider at index 0, which is the first
            // weight option once the list exists.
            CurrentPet = new Pet();
            AddValidations();
            SliderValue = 0;
            IsPageOneVisible = true;

            NavigateToSelectPetPictureCommand = new AsyncCommand(() => NavigateToSelectPetPictureAsync(false));
            PetTypeSelectedCommand = new AsyncCommand<PetTypeSelectionDisplayModel>(PetTypeSelectAsync);
            SliderValueChangedCommand = new AsyncCommand(UpdateWeightSelection);
            ChangeSliderCommand = new AsyncCommand<PetWeightSelectionDisplayModel>(UpdateWeightSelectionByImage);
            NextCommand = new AsyncCommand(NextButtonSelectionAsync);
            Load = new AsyncCommand(LoadDataAsync);
        }

        #region Bindable properities

        public IAsyncCommand NextCommand { get; }
        public ICommand PetTypeSelectedCommand { get; }
        public ICommand SliderValueChangedCommand { get; }
        public ICommand ChangeSliderCommand { get; }

        #endregion

        #region Data/Logic

        /// <summary>
        /// Posts the page-view event for whichever page is showing, even when the rest is skipped.
        /// </summary>
        private async Task LoadDataAsync()
        {
            try
            {
                PostTracking(IsPageOneVisible
                        ? "add-pet-type-select-viewed"
                        : "add-pet-pet-info-viewed");

                // The block flag suppresses one run: it is cleared and the method returns, so the
                // next appearance runs in full; the finally still resets IsBusy.
                if (BlockExecutingAppearingCommand)
                {
                    BlockExecutingAppearingCommand = false;
                    return;
                }

                IsBusy = true;
                IsBirthdayValid = true;

                SetButtonsEnablers();

                LoadCompleted = true;
                ShowErrorScreen = false;

                await Task.CompletedTask;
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

        /// <summary>
        /// Clears the type list before fetching, so every rebuild starts from empty.
        /// </summary>
        private async Task GetPetTypesAsync()
        {
            ResetUI();
            var topPetTypes = await _staticDataRepository.GetPetTypesListAsync();

            // Returns early only for a null result while the list still holds items; otherwise a
            // null result flows through the null-conditional chains and adds nothing.
            if (topPetTypes == null && PetsTypeListItems?.Any() == true)
            {
                return;
            }

            var items = new ObservableRangeCollection<PetTypeSelectionDisplayModel>();

            // Keeps only the ids in this fixed set, so every remaining Id parses as an int in the
            // ordering below.
            topPetTypes = topPetTypes
                ?.Where(x => new List<string> {"1", "2", "3", "4", "6", "7"}.Contains(x.Id)).ToList();

            // Sorts by position in petOrder rather than by id: "7" gets index 3, so it comes
            // before "6" (index 4) and "4" (index 5).
            var petOrder = new List<int> { 1, 2, 3, 7, 6, 4 };
            topPetTypes = topPetTypes
                ?.OrderBy(t => petOrder.IndexOf(int.Parse(t.Id))).ToList();

            foreach (var pt in topPetTypes ?? new List<StaticDataObject>())
            {
                // "Animal" becomes "Pet" in the title and in the icon name, with spaces removed; a
                // text of "Small Animal" would give the title "Small Pet" and the file
                // "AddSmallPetIcon.svg".
                items.Add(new PetTypeSelectionDisplayModel
                {
                    PetTypeId = pt.Id,
                    PetTypeTitle = pt.Text.Replace("Animal", "Pet"),
                    ImageLocation = $"Add{pt.Text.Replace("Animal", "Pet").Replace(" ", "")}Icon.svg".ToSVGImageSource(),
                    AccessibilityText = AppResources.PetTypeAccessibilityText + " " + pt.Text
                });
            }

            PetsTypeListItems?.AddRange(items);

            // Restores the highlight on the previously chosen type after the list has been
            // rebuilt.
            if (!PetTypeSelected.IsNull())
            {
                PetsTypeListItems?.Where(x => x.PetTypeId == PetTypeSelected.PetTypeId)
                    .ForEach(x => x.TypeSelected = true);
            }
        }

        private async Task GetPetWeightsAsync()
        {
            // The options are chosen only while unset: dog options if the pet's type is a dog,
            // otherwise cat options. Once set, later calls reuse them even if the type changes.
            if (WeightOptions.IsNull())
                WeightOptions = StaticDataPetTypes.IsDog(CurrentPet?.TypeId)
                    ? StaticDataObjectExtensions.DogWeightOptions
                    : StaticDataObjectExtensions.CatWeightOptions;

            PetsWeightListItems.Clear();

            var petWeights = WeightOptions;
            var items = new List<PetWeightSelectionDisplayModel>();

            foreach (var pw in petWeights)
            {
                // Order matters here: "Extra Small" and "Extra Large" also contain "Small" and
                // "Large", so the longer names are tested first, and any text that matches none of
                // them gets "L". For example, "Medium (21-50 lbs)" becomes PetSizeIconM.
                var imageName = "PetSizeIcon" + (pw.Text.Contains("Extra Small") ? "XS" :
                                                 pw.Text.Contains("Small") ? "S" :
                                                 pw.Text.Contains("Medium") ? "M" :
                                                 pw.Text.Contains("Extra Large") ? "XL" : "L");

                items.Add(new PetWeightSelectionDisplayModel
                {
                    WeightId = pw.Id,
                    WeightText = pw.Text,
                    ImageName = imageName,
                    ImageLocation = $"{imageName}Inactive.svg".ToSVGImageSource()
                });
            }

            // Swaps the whole list in one step, and then the current SliderValue is applied to it.
            PetsWeightListItems.ReplaceRange(items);

            await UpdateWeightSelection();
        }

        private async Task PetTypeSelectAsync(PetTypeSelectionDisplayModel petTypeSelectionDisplayModel)
        {
            if (petTypeSelectionDisplayModel is null)
            {
                return;
            }

            PetTypeSelected = petTypeSelectionDisplayModel;
            SelectedPetTypeImage = petTypeSelectionDisplayModel.ImageLocation;

            PetsTypeListItems.ForEach(x => x.TypeSelected = false);
            PetTypeSelected.TypeSelected = true;

            // A type id of "0" leaves Next disabled.
            IsNextButtonEnabled = PetTypeSelected.PetTypeId != "0";
            await Task.CompletedTask;
        }

        private Task UpdateWeightSelection()
        {
            // SliderValue is an index into the weight list, so ElementAt throws if it falls
            // outside the list.
            var petWeightSelectionDisplayModel = PetsWeightListItems.ElementAt(SliderValue);
            return UpdateWeightSelectionByImage(petWeightSelectionDisplayModel);
        }

        private Task UpdateWeightSelectionByImage(PetWeightSelectionDisplayModel petWeightSelectionDisplayModel)
        {
            // WeightText must contain " (": for "Small (11-25 lbs)", SizeType is "Small" and
            // SizeRange is "(11-25 lbs)". Without that separator, index [1] throws.
            CurrentPet.WeightInLbs = int.Parse(petWeightSelectionDisplayModel.WeightId);
            SizeType = petWeightSelectionDisplayModel.WeightText.Split(" (")[0];
            SizeRange = "(" + petWeightSelectionDisplayModel.WeightText.Split(" (")[1];

            // Compares the ids as numbers: icons with a larger id than the chosen one turn
            // inactive, while the chosen one and all smaller ones turn active, filling the scale
            // up to the selection.
            PetsWeightListItems
                .Where(x => int.Parse(x.WeightId) > int.Parse(petWeightSelectionDisplayModel.WeightId))
                .ForEach(x => { x.ImageLocation = $"{x.ImageName}Inactive.svg".ToSVGImageSource(); });

            PetsWeightListItems
                .Where(x => int.Parse(x.WeightId) <= int.Parse(petWeightSelectionDisplayModel.WeightId))
                .ForEach(x => { x.ImageLocation = $"{x.ImageName}.svg".ToSVGImageSource(); });

            // Moves the slider to match the tapped icon, so the slider and the icon paths end in
            // the same state.
            SliderValue = PetsWeightListItems.IndexOf(petWeightSelectionDisplayModel);

            return Task.CompletedTask;
        }

        private async Task NextButtonSelectionAsync()
        {
            try
            {
                IsTransparentBusy = true;

                // A changed type wipes the name, birthday, breeds, gender and weight, since they
                // were entered for the old type.
                if (CurrentPet.TypeId != PetTypeSelected.PetTypeId)
                {
                    ResetPetInfo();
                }

                CurrentPet.TypeId = PetTypeSelected.PetTypeId;

                await SetPetValuesAsync();

                #region (PAGE 2 OF 2)

                await GetPetWeightsAsync();

                #endregion

                // When the toggle lands back on page one, ResetData runs and the type is selected
                // again, which restores its highlight and the Next button state.
                IsPageOneVisible = !IsPageOneVisible;

                if (IsPageOneVisible)
                {
                    ResetData();
                    await PetTypeSelectAsync(PetTypeSelected);
                }

                PostTracking(IsPageOneVisible
                        ? "add-pet-type-select-viewed"
                        : "add-pet-pet-info-viewed"
                );

                // Sets the birthday to today as an invariant-culture string after each successful
                // Next.
                PetEdit.Birthday = DateTime.Today.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                // Failures here are only logged and do not raise the error screen, unlike load
                // failures.
                LogException(ex);
            }
            finally
            {
                IsTransparentBusy = false;
            }
        }

        private void ResetPetInfo()
        {
            PetName.Value = null;

            if (PetEdit?.Birthday != null)
                PetEdit.Birthday = null;

            CurrentPet.BreedId = "0";
            CurrentPet.SecondaryBreedId = "0";
            CurrentPet.WeightInLbs = default;
            IsFemalePetGenderChecked = false;
            IsMalePetGenderChecked = false;
            SliderValue = 0;

            // UpdateWeightSelection finishes its work synchronously, so not awaiting it still
            // resets the weight to index 0 before this method returns.
            if (!PetsWeightListItems.IsEmpty())
                UpdateWeightSelection();
        }

        private void ResetUI()
        {
            PetsTypeListItems.Clear();
        }

        protected override Task ClearModelData()
        {
            return Task.CompletedTask;
        }

        public override object TransferredData
        {
            set
            {
                // Each new transfer marks the add as in progress and forces the flow back to page
                // one.
                IsAddPetInProgress = true;
                IsPageOneVisible = true;

                // Type loading runs on the main thread and is not awaited. The flag is read only
                // after the list load has finished, and when no transfer data is passed the flag keeps
                // its value.
                Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                {
                    try
                    {
                        await GetPetTypesAsync();
                    }
                    catch (Exception e)
                    {
                        ErrorHappened(e);
                    }

                    // The value is captured by the lambda, so it is read only after the list load
                    // has finished or failed.
                    var data = value as AddPetTransferData;
                    if (data == null)
                        return;

                    IsRxAddEditPet = data.IsRxAddEditPet;
                });
            }
        }

        #endregion
    }
}
