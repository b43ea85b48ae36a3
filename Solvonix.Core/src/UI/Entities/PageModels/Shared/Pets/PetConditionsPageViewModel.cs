/*
 * Lets the user pick pet medications, medical conditions or allergies from options found in the
 * shopping cart's prescription products. TransferredData must run before Load, because it supplies
 * the list type, the pet and a callback. The list type both chooses the pet field and acts as the
 * cart template field id. Loading fills a full list and a visible list from the same built
 * entries, and searching replaces the visible list with matching entries from the full list.
 * Saving writes the selected ids back to the pet as comma-separated text, invokes the callback and
 * navigates back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Exceptions;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.Entities.Models.Shop.Cart;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.Models.Pets;
using Solvonix.Core.UI.Entities.TransferData;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms.Internals;

namespace Solvonix.Core.UI.Entities.PageModels.Shared.Pets
{
    public class PetConditionsPageViewModel : NavigatingViewModel
    {
        readonly ICartService _cartService;

        Cart _currentCart;
        PetRxConditionsDisplayModel _petRxConditionsDisplayModel;
        string _viewTitle;
        string _listType;
        string _searchQuery;
        readonly ObservableRangeCollection<PetRxConditionsDisplayModel> _petRxConditionsFilterListItems;
        Pet _pet;
        Func<Pet, Task> _petConditionsCallBack;

        public PetConditionsPageViewModel(INavigatingViewModelHelper navigatingViewModelHelper, ICartService cartService)
            : base(navigatingViewModelHelper)
        {
            _cartService = cartService;

            Load = new AsyncCommand(LoadDataAsync);
            // Retry re-runs the same load, which clears both lists before it fetches the cart
            // again.
            Retry = new AsyncCommand(LoadDataAsync);
            SaveCommand = new AsyncCommand(SaveAsync);
            SearchCommand = new AsyncCommand<string>(DoSearchAsync);
            SelectCommand = new AsyncCommand<PetRxConditionsDisplayModel>(DoSelect);

            PetRxConditionsListItems = new ObservableRangeCollection<PetRxConditionsDisplayModel>();
            _petRxConditionsFilterListItems = new ObservableRangeCollection<PetRxConditionsDisplayModel>();
        }

        public IAsyncCommand SaveCommand { get; set; }
        
        public IAsyncCommand<string> SearchCommand { get; private set; }

        public IAsyncCommand<PetRxConditionsDisplayModel> SelectCommand { get; set; }
        
        public ObservableRangeCollection<PetRxConditionsDisplayModel> PetRxConditionsListItems { get; set; }
        public PetRxConditionsDisplayModel PetRxCondition
        {
            get => _petRxConditionsDisplayModel;
            set => SetProperty(ref _petRxConditionsDisplayModel, value);
        }

        public string ViewTitle
        {
            get => _viewTitle;
            set => SetProperty(ref _viewTitle, value);
        }
        
        public string SearchQuery
        {
            get => _searchQuery;
            set
            {
                SetProperty(ref _searchQuery, value);

                // Runs the filter on the calling thread on every change, so searches apply in order.
                DoSearchAsync(value);
            }
        }

        async Task LoadDataAsync()
        {
            try
            {
                IsBusy = true;

                await LoadListsAsync();

                // Setting the property rather than the field also resets the visible list through
                // the search setter, so an old query does not filter the reloaded list.
                SearchQuery = null;

                LoadCompleted = true;
                ShowErrorScreen = false;

                await Task.CompletedTask;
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
        
        async Task SaveAsync()
        {
            // Items from the full list are joined, so selections hidden by an active search filter
            // are kept in the saved list.
            var selectedOptions = string.Join(",", _petRxConditionsFilterListItems.Where(x => x.IsSelected).Select(x => x.ItemId));

            // For example, selected entries with ids "12" and "40" are stored as "12,40". An
            // unknown list type writes nothing to the pet, but the callback still runs and
            // navigation still happens.
            switch (_listType)
            {
                case "rxMedicinePetMedications":
                    _pet.MedicationsList = selectedOptions;
                    break;

                case "rxMedicinePetMedicalConditions":
                    _pet.MedicalConditionsList = selectedOptions;
                    break;

                case "rxMedicinePetAllergic":
                    _pet.AllergiesList = selectedOptions;
                    break;
            }
            
            _petConditionsCallBack?.Invoke(_pet);

            await GoBackAsync();
        }

        async Task LoadListsAsync()
        {
            PetRxConditionsListItems.Clear();
            _petRxConditionsFilterListItems.Clear();

            try
            {
                //Get data from cart
                _currentCart = await _cartService.GetCartAsync();

                // Only cart and Shipments are null-checked. The query keeps products flagged as Rx
                // diet or Rx medicine, takes their template fields whose FieldId equals the list
                // type and flattens those fields' options. The same option can therefore appear
                // once for each matching product.
                var fieldOptions = _currentCart?.Shipments?.SelectMany(a => a.Products).Where(x => x.IsRxDiet || x.IsRxMedicine).SelectMany(a => a.TemplateFields).Where(x => x.FieldId == _listType).SelectMany(x => x.FieldOptions);

                //Populate list
                var tempFilterList = new ObservableRangeCollection<PetRxConditionsDisplayModel>();
                // If the list type matches no case, this stays empty and no option starts
                // selected.
                var selectedItemsCsv = "";

                switch (_listType)
                {
                    case "rxMedicinePetMedications":
                        selectedItemsCsv = _pet.MedicationsList;
                        break;

                    case "rxMedicinePetMedicalConditions":
                        selectedItemsCsv = _pet.MedicalConditionsList;
                        break;

                    case "rxMedicinePetAllergic":
                        selectedItemsCsv = _pet.AllergiesList;
                        break;
                }

                // An option starts selected only when its Id exactly equals one entry of the pet's
                // CSV after splitting on commas. A CSV of "12,40" selects options 12 and 40, and a
                // null CSV leaves every option unselected.
                if (fieldOptions != null)
                {
                    foreach (var option in fieldOptions)
                    {
                        tempFilterList.Add(new PetRxConditionsDisplayModel
                        {
                            ItemId = option.Id,
                            ItemTitle = option.Name.ToTitleCase(),
                            IsSelected = selectedItemsCsv?.Split(',').Contains(option.Id) ?? false
                        });
                    }
                }

                PetRxConditionsListItems.AddRange(tempFilterList);
                _petRxConditionsFilterListItems.AddRange(tempFilterList);
            }
            catch (RestException rex)
            {
                await DisplayMessage(rex.Title, rex.ApiErrorResponseMessage, null);
            }
            catch (Exception ex)
            {
                LogException(ex);

                await DisplayMessage();
            }
        }
        
        /// <summary>
        /// Matching is a case-insensitive substring test on the title-cased ItemTitle, so "ear"
        /// matches "Fear" as well as "Ear Infection".
        /// </summary>
        Task DoSearchAsync(string search)
        {
            if (search.IsEmpty())
            {
                PetRxConditionsListItems.ReplaceRange(_petRxConditionsFilterListItems);

                return Task.CompletedTask;
            }

            PetRxConditionsListItems.ReplaceRange(_petRxConditionsFilterListItems.Where(x => x.ItemTitle.Contains(search, StringComparison.InvariantCultureIgnoreCase)));
            
            return Task.CompletedTask;
        }
        
        Task DoSelect(PetRxConditionsDisplayModel petRxConditionsDisplayModel)
        {
            // The new state comes from the tapped entry. It is then applied to every visible entry
            // with the same ItemId, which keeps duplicate options from several cart products in
            // step.
            var selectState = !petRxConditionsDisplayModel.IsSelected;

            PetRxConditionsListItems
                .Where(x => x.ItemId == petRxConditionsDisplayModel.ItemId)
                .ForEach(x => x.IsSelected = selectState);

            return Task.CompletedTask;
        }

        protected override Task ClearModelData()
        {
            return Task.CompletedTask;
        }
        
        public override object TransferredData
        {
            set
            {
                if (value is AddPetTransferData addPetTransferData)
                {
                    _listType = addPetTransferData.RxListType;

                    // The title comes from comparing the list type with resource strings, and any
                    // value other than medications or medical conditions falls through to the
                    // allergies title.
                    ViewTitle = _listType.Equals(AppResources.RxMedicinePetMedicationsText) 
                        ? AppResources.MedicationsText
                        : _listType.Equals(AppResources.RxMedicinePetMedicalConditionsText) 
                            ? AppResources.MedicalConditionsText 
                            : AppResources.AllergiesText;

                    // The callback receives the same pet object that SaveAsync changes, after the
                    // selected ids are written to it.
                    _petConditionsCallBack = addPetTransferData.PetSelectedFunc;
                    _pet = addPetTransferData.Pet;
                }
            }
        }
    }
}
