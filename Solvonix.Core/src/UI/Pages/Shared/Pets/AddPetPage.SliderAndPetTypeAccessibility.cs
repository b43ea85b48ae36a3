/*
 * Sets up the add-pet page: binds a new view model and adds accessibility labels to the pet-type
 * collection view and the weight slider. Slider changes are sent to the main thread, where the
 * slider value is copied into the view model's weight and the weight entry is revalidated. A
 * pet-type tap finds its list item from the tapped type's id and toggles its selection only if
 * that item passes the checks.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FFImageLoading.Svg.Forms;
using Solvonix.Core.UI.Entities.PageModels.Shared.Pets;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using SolvonixRes = Solvonix.Core.Resources.Languages.App;

namespace Solvonix.Core.UI.Pages.Shared.Pets
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddPetPage : BaseAppPage<AddPetPageViewModel>
    {
        #region Properties

        public AddPetPageViewModel AddPetContentPageViewModel => ViewModel;

        #endregion Properties

        #region Constructors

        public AddPetPage()
        {
            InitializeComponent();

            // The view model is assigned before the handlers are attached, because the click and
            // slider handlers read it.
            this.AddPetContentPage.BindingContext = ViewModel = new AddPetPageViewModel();

            HandleCollectionViewAccessibility();
            HandleSliderAccessibility();
        }

        #endregion Constructors

        #region Methods

        void HandleChangeBreedSelectionEvent(object sender, EventArgs e) => MessagingService.BreedSelectionChanged();

        void HandleSliderAccessibility()
        {
            // PropertyChanged fires for every slider property, not just Value, so the weight is
            // copied again on any of them.
            SliderWeight.PropertyChanged += HandleSliceValueProgressChange;
            SliderWeight.SetSliderAccessibility($"{SolvonixRes.Onboarding_SliderWeightPicker_LabelAccessibility}");
        }

        void HandleCollectionViewAccessibility()
        {
            // The accessibility extension works on a list, so the single view is wrapped in one.
            List<CollectionView> collectionView = new()
            {
                PetTypeCollectionView
            };

            collectionView.SetCollectionViewAccessibility($"{SolvonixRes.Onboarding_PetTypeSelection_Label}", $"{SolvonixRes.Onboarding_PetTypeCollectionView_LabelAccessibility}");
        }

        async Task HandleClickEvent(ExtendedCellData<AddPetPageViewModel> extCellData)
        {
            // Relies on ids starting at 1 and following list order: a tapped item whose type id is
            // 3 resolves to index 2.
            int selectedPetTypeId = ViewModel.PetsTypeListItems[extCellData.SelectedItemIndex].PetType.Id - 1;
            var petTypeSelectionDisplayModel = ViewModel.PetsTypeListItems[selectedPetTypeId];

            // The toggle command runs only for a non-null item whose PetType is non-null and
            // allows collection view accessibility changes.
            bool isPetTypeValid = false;
            if (petTypeSelectionDisplayModel is not null &&
                petTypeSelectionDisplayModel.PetType is not null and
                {
                    CanModifyCollectionViewAccessibility: true
                })
                isPetTypeValid = true;

            if (isPetTypeValid)
                await ViewModel.TogglePetPickerSelectionCommand.ExecuteAsync(petTypeSelectionDisplayModel);
        }

        void HandlePetWeightInLbsSliderValueProgress()
        {
            // The value is stored as text, so 12.5 becomes "12.5".
            ViewModel.ExactWeightInLbs.Value = SliderWeight.Value.ToString();
            PetWeightEntry.IsCustomEntryValidUpdated(ViewModel);

            AccessibilityHelper.AccessibilityAndFocusChanged(SliderWeight, isWithinSelection: false, isShowingDash: false);
        }

        /// <summary>
        /// Moves the update onto the main thread, since it changes view model and UI state.
        /// </summary>
        async void HandleSliceValueProgressChange(object sender, EventArgs e) => await Device.InvokeOnMainThreadAsync(() => HandlePetWeightInLbsSliderValueProgress());

        #endregion Methods
    }
}
