/*
 * Builds the list for the prescription review screen from the shared RxInfoParameter: a pet
 * section, a vet and clinic section, and sign-in cells for guests. ReloadDataAsync rebuilds the
 * whole list from Parameter each time it runs. It runs on Init, on a login message, on a
 * pet-updated message, and whenever a picker screen returns a new parameter. ToggleExpanded
 * inserts or removes the pet picker cells in place, next to the add/edit cell. Submit is enabled
 * only when the pet passes IsValidRx and a clinic is set; it closes with Parameter, while Cancel
 * closes with null.
 */
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;
using Solvonix.SAL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Migration.Core.Attributes;
using System.Text;
using Acr.UserDialogs;

namespace Solvonix.Core
{
    [MvxViewWithXamarinForms]
    public class RxInfoMainViewXFViewModel : BaseListViewModel<RxInfoParameter, RxInfoParameter>
    {
        public IMvxCommand _submitCommand;
        public IMvxCommand _cancelCommand;
        bool _isInfoComplete;

        /// <summary>
        /// The can-execute check reads IsInfoComplete, so the command is created on first access
        /// and re-queried by the IsInfoComplete setter.
        /// </summary>
        public IMvxCommand SubmitCommand => _submitCommand ?? (_submitCommand = new MvxAsyncCommand(DoSubmit, () => IsInfoComplete));
        public IMvxCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new MvxAsyncCommand(DoCancel));
        public bool IsInfoComplete
        {
            get => _isInfoComplete;
            set
            {
                SetProperty(ref _isInfoComplete, value);
                // Reading SubmitCommand here creates the command if needed. Raising
                // CanExecuteChanged after every set keeps the submit button in step with the flag,
                // even when the value is unchanged.
                SubmitCommand.RaiseCanExecuteChanged();
            }
        }

        public override bool HandleSelection => true;

        VeterinarianClinic _selectedClinic;
        Veterinarian _selectedVet;
        List<Pet> _usersPets;
        /// <summary>
        /// Holds a pet without an Id passed in at Init. Every pet fetch replaces _usersPets, so
        /// this pet is appended again after each fetch.
        /// </summary>
        Pet _guestPet;

        public override bool HandleNavigation => false;

        public RxInfoMainViewXFViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = "Review Prescription";
            // When a PetUpdatedMessage arrives, OnPetUpdated adopts the message's pet and rebuilds
            // the list.
            SubscribeForMessage<PetUpdatedMessage>(OnPetUpdated, false, false);
        }

        private async void OnPetUpdated(PetUpdatedMessage obj)
        {
            Parameter.Pet = obj.AddedPet;
            await ReloadDataAsync();
        }

        protected override Task Init(RxInfoParameter parameter)
        {
            // A pet whose Id is null is treated as an unsaved guest pet and is kept apart from the
            // fetched pets.
            if(parameter.Pet != null && parameter.Pet.Id == null)
            {
                _guestPet = parameter.Pet;
            }
            // The login subscription is made only for guests, so that signing in mid-flow triggers
            // a rebuild with the user's saved pets.
            if(!AccountService.IsUserLoggedIn)
            {
                SubscribeForMessage<LoginFromPDPMessage>(HandleLogin, true, true);
            }
            return ReloadDataAsync();
        }

        private async void HandleLogin(LoginFromPDPMessage obj)
        {
            await ReloadDataAsync();
        }

        protected override async Task ReloadDataAsync()
        {
            // Guests on a login-required product see only a sign-in cell. This branch returns
            // before IsInfoComplete is assigned, so Submit keeps its previous state, which is
            // false on a fresh screen.
            if(!AccountService.IsUserLoggedIn && Parameter.Product.RxRequiresLogin)
            {
                ListItems = new MvxObservableCollection<BaseCellViewModel>
                {
                    new RxSignInCellViewModel(new MvxAsyncCommand(DoSignIn))
                };
                return;
            }

            if(AccountService.IsUserLoggedIn)
            {
                // This has to run before the pet section is built, because LoadUsersPetsAsync may
                // set Parameter.Pet to a default pet.
                await LoadUsersPetsAsync();
            }

            var isPetComplete = false;
            var cells = new List<BaseCellViewModel>();
            if(Parameter.Pet != null)
            {
                // An invalid pet shows an error cell in place of the header. The info cell and the
                // add/edit toggle cell are added in both cases.
                if(!Parameter.Pet.IsValidRx())
                {
                    cells.Add(new RxPetErrorCellViewModel());
                }
                else
                {
                    cells.Add(new HeaderTitleCellViewModel(strings.pet_information.ToTitleCase()));
                }
                cells.Add(new RxPetInfoCellViewModel(Parameter.Pet, SolvonixStaticDataService.StaticData.ListOfPetTypes));
                cells.Add(new RxAddEditPetCellViewModel(ToggleExpanded));
                isPetComplete = Parameter.Pet.IsValidRx();
            }
            else
            {
                cells.Add(new HeaderTitleCellViewModel(strings.pet_information.ToTitleCase()));
                // With no pet selected, the section offers a single navigation cell that opens the
                // pet editor in Rx mode with a new Pet.
                cells.Add(new IconDetailNavigationCellViewModel("Add your pet information", string.Empty, string.Empty,
                    true, true,
                    typeof(EditPetProfileViewModel),
                    new PetParameter { Pet = new Pet { TypeId = "-1" }, HasExactWeight=true, IsRx = true, Product = Parameter.Product}));
            }

            var isVetComplete = false;
            cells.Add(new HeaderTitleCellViewModel(strings.vet_information.ToTitleCase()));
            var vetTitle = "";
            var vetSubtitle = new StringBuilder();
            if(Parameter.Clinic != null)
            {
                // A vet counts as selected only if it exists and has a non-empty full name;
                // otherwise the clinic name becomes the title.
                var isVetSelected = Parameter.Veterinarian != null && !string.IsNullOrEmpty(Parameter.Veterinarian.Name?.FullName);
                if(!isVetSelected)
                {
                    if (!string.IsNullOrWhiteSpace(Parameter.Clinic.Name))
                    {
                        vetTitle = Parameter.Clinic.Name;
                    }
                }
                else
                {
                    vetTitle = Parameter.Veterinarian.Name.FullName;
                    // With a vet, the title is the vet's name and the subtitle lines are clinic
                    // name, address, a blank line, then the phone. Without a vet, the title is the
                    // clinic name and the subtitle is the address then the phone, with no blank
                    // line.
                    if (!string.IsNullOrWhiteSpace(Parameter.Clinic.Name))
                    {
                        vetSubtitle.AppendLine(Parameter.Clinic.Name);
                    }
                }
                var address = Parameter.Clinic.FullAddress?.GetStreetCityStateZip(false, false);
                // Commas are stripped before the blank check, so an address made only of
                // separators, such as ", , ", is left out.
                if (!string.IsNullOrWhiteSpace(address?.Replace(",", "")))
                {
                    vetSubtitle.AppendLine(address ?? "");
                }
                if (!string.IsNullOrWhiteSpace(Parameter.Clinic.Phone))
                {
                    if (isVetSelected)
                    {
                        vetSubtitle.AppendLine("");
                    }
                    vetSubtitle.AppendLine("Phone Number: " + Parameter.Clinic.Phone);
                }
                // Logged-in users pick from saved vets through a VetListParameter that wraps
                // Parameter. Guests get the clinic search with Parameter itself, and
                // ItemSelectedAsync tells the two apart by parameter type.
                if (AccountService.IsUserLoggedIn)
                {
                    cells.Add(new RxVetClinicCellViewModel(vetTitle, vetSubtitle.ToString(), string.Empty, true, true, typeof(VetListViewModel), new VetListParameter { Mode = VetListViewModelMode.Selection, RxInfoParameter = Parameter }));
                }
                else
                {
                    cells.Add(new RxVetClinicCellViewModel(vetTitle, vetSubtitle.ToString(), string.Empty, true, true, typeof(RxInfoVetSearchViewModel), Parameter));
                }
                // The vet section counts as complete whenever a clinic is present, whether or not
                // a vet is chosen.
                isVetComplete = true;
            }
            else
            {
                vetTitle = "Add your vet information";
                if (AccountService.IsUserLoggedIn)
                {
                    cells.Add(new IconDetailNavigationCellViewModel(vetTitle, vetSubtitle.ToString(), string.Empty, true, true, typeof(VetListViewModel), new VetListParameter { Mode = VetListViewModelMode.Selection, RxInfoParameter = Parameter }));
                }
                else
                {
                    cells.Add(new IconDetailNavigationCellViewModel(vetTitle, vetSubtitle.ToString(), string.Empty, true, true, typeof(RxInfoVetSearchViewModel), Parameter));
                }
            }

            IsInfoComplete = isPetComplete && isVetComplete;

            if(!AccountService.IsUserLoggedIn)
            {
                // Guests also get a sign-in cell at the bottom of the full list.
                cells.Add(new RxSignInCellViewModel(new MvxAsyncCommand(DoSignIn)));
            }

            ListItems = new MvxObservableCollection<BaseCellViewModel>(cells);
            _selectedClinic = Parameter.Clinic;
            _selectedVet = Parameter.Veterinarian;
        }


        private async Task LoadUsersPetsAsync()
        {
            // The pet list is replaced on every call and the guest pet is appended again.
            await GetFromApi(async() => 
            {
                _usersPets = await AccountService.GetPetsAsync();
                if(_guestPet != null)
                {
                    _usersPets.Add(_guestPet);
                }

                // A default pet is chosen only when none is selected. A selected saved pet
                // replaces its fetched copy, so the list holds the same object as Parameter.Pet,
                // with any local edits. A guest pet with no Id skips both branches.
                if(Parameter.Pet == null && _usersPets != null && _usersPets.Any())
                {
                    SetDefaultPet();
                }
                else if (Parameter.Pet != null && !string.IsNullOrEmpty(Parameter.Pet.Id))
                {
                    var currentPet = _usersPets.FirstOrDefault(x => x.Id == Parameter.Pet.Id);
                    if(currentPet != null)
                    {
                        _usersPets.Remove(currentPet);
                        _usersPets.Add(Parameter.Pet);
                    }
                }
            });
        }

        private void SetDefaultPet()
        {
            var pet = GetCurrentPet(_usersPets);
            // The pet is the same object held in _usersPets, so clearing its weight here also
            // changes that list entry before it becomes the selection.
            pet.WeightId = string.Empty;
            pet.WeightInLbs = null;
            Parameter.Pet = pet;
        }

        /// <summary>
        /// Prefers the pet whose Id equals Settings.CurrentPetId unless that setting is "-1".
        /// Otherwise it falls back to the first pet and stores its Id in Settings. Example: setting
        /// "7", pets with Ids "3" and "5": no match, so the setting becomes "3" and pet "3" is
        /// returned. It returns null for a null or empty list.
        /// </summary>
        internal Pet GetCurrentPet(List<Pet> pets)
        {
            Pet currentPet = null;
            if (pets != null && (pets.Count() > 0))
            {
                if (Settings.CurrentPetId != "-1")
                {
                    currentPet = pets.Where(p => p.Id.Equals(Settings.CurrentPetId)).FirstOrDefault();
                }
                if (currentPet == null)
                {
                    Settings.CurrentPetId = pets[0].Id;
                    currentPet = pets.Where(p => p.Id.Equals(Settings.CurrentPetId)).FirstOrDefault();
                }
            }
            return currentPet;
        }

        private void ToggleExpanded(bool isExpanded)
        {
            // Everything is placed relative to the add/edit toggle cell.
            var index = ListItems.IndexOf(ListItems.OfType<RxAddEditPetCellViewModel>().FirstOrDefault());
            if(isExpanded)
            {
                // Example: toggle cell at index 3, pets A (current) and B. A goes to 4, B to 5,
                // and "Add New Pet" to 6.
                if(AccountService.IsUserLoggedIn && _usersPets != null && _usersPets.Any())
                {
                    index++;
                    // Moves the current pet to the front of _usersPets so that it is listed first.
                    var currentPet = _usersPets.FirstOrDefault(x => x.Id == Parameter.Pet.Id);
                    _usersPets.Remove(currentPet);
                    _usersPets.Insert(0, currentPet);
                    foreach(var pet in _usersPets)
                    {
                        var isSelected = Parameter.Pet.Id == pet.Id;
                        // Each cell gets its own RxInfoParameter copy that carries that pet plus
                        // the current clinic, vet and product. Its action opens the pet editor for
                        // that pet, and only the current pet is marked selected.
                        ListItems.Insert(index, new RxSmallPetInfoCellViewModel(CreateRxParameterFromPet(pet), async () => await NavigationService.Navigate<PetParameter>(typeof(EditPetProfileViewModel), new PetParameter { Pet = pet, HasExactWeight = true, IsRx = true, Product = Parameter.Product }), isSelected));
                        index++;
                    }
                    ListItems.Insert(index, new AddCellViewModel("Add New Pet", typeof(EditPetProfileViewModel), new PetParameter { Pet = new Pet { TypeId = "-1" }, NewPetImageData = null, HasExactWeight = true, IsRx = true, Product = Parameter.Product }));
                }
                else
                {
                    // Guests, or users without saved pets, get one small cell for the current
                    // Parameter.
                    ListItems.Insert(index + 1, new RxSmallPetInfoCellViewModel(Parameter, async () => await NavigationService.Navigate<PetParameter>(typeof(EditPetProfileViewModel), new PetParameter { Pet = Parameter.Pet, HasExactWeight = true, IsRx = true, Product = Parameter.Product }), true));
                }
            }
            else
            {
                // Collapsing removes every small pet cell but only the first AddCellViewModel,
                // which is the one expansion inserts.
                foreach(var cell in ListItems.OfType<RxSmallPetInfoCellViewModel>().ToList())
                {
                    ListItems.Remove(cell);
                }
                if(ListItems.OfType<AddCellViewModel>().Any())
                {
                    ListItems.Remove(ListItems.OfType<AddCellViewModel>().First());
                }
            }
        }

        public override async Task ItemSelectedAsync(BaseCellViewModel item)
        {
            // Choosing a different pet switches the selection and rebuilds the list. The rebuilt
            // list contains no small pet cells, so the picker collapses.
            if(item is RxSmallPetInfoCellViewModel petItem && petItem.Parameter.Pet.Id != Parameter.Pet.Id)
            {
                Parameter.Pet = petItem.Parameter.Pet;
                await ReloadDataAsync();
            }

            if (item is IconDetailNavigationCellViewModel iconCell)
            {
                // A non-null result replaces Parameter through SetParameter and rebuilds the list.
                // A null result, such as a cancel, leaves everything unchanged.
                if (iconCell.ViewModelDestination == typeof(VetListViewModel))
                {
                    var result = await NavigationService.Navigate<VetListViewModel, VetListParameter, RxInfoParameter>(iconCell.ParameterValue as VetListParameter);
                    if (result != null)
                    {
                        SetParameter(result);
                        await ReloadDataAsync();
                        return;
                    }
                }
                else if (iconCell.ViewModelDestination == typeof(RxInfoVetSearchViewModel))
                {
                    var result = await NavigationService.Navigate<RxInfoVetSearchViewModel, RxInfoParameter, RxInfoParameter>(iconCell.ParameterValue as RxInfoParameter);
                    if (result != null)
                    {
                        SetParameter(result);
                        await ReloadDataAsync();
                        return;
                    }
                }
                if(iconCell.ViewModelDestination == typeof(EditPetProfileViewModel))
                {
                    // No result is read from the pet editor. Changes come back only through
                    // OnPetUpdated when a PetUpdatedMessage arrives.
                    await NavigationService.Navigate<PetParameter>(typeof(EditPetProfileViewModel), iconCell.ParameterValue as PetParameter);
                }
            }
            // The guest clinic cell also routes here; its parameter is the order itself, so it
            // opens the clinic search instead of the saved-vet list.
            if (item is RxVetClinicCellViewModel vetCell)
            {
                // Logged-in clinic cells carry a VetListParameter and open the saved-vet list.
                // Both screens return the updated RxInfoParameter.
                var result = vetCell.ParameterValue is RxInfoParameter rxParameter
                    ? await NavigationService.Navigate<RxInfoVetSearchViewModel, RxInfoParameter, RxInfoParameter>(rxParameter)
                    : await NavigationService.Navigate<VetListViewModel, VetListParameter, RxInfoParameter>(vetCell.ParameterValue as VetListParameter);
                if(result != null)
                {
                    SetParameter(result);
                    await ReloadDataAsync();
                }
            }
        }

        /// <summary>
        /// Copies Clinic, ParameterType, Product and Veterinarian with the given pet.
        /// VeterinarianRequired is not copied.
        /// </summary>
        private RxInfoParameter CreateRxParameterFromPet(Pet pet)
        {
            return new RxInfoParameter
            {
                Pet = pet,
                Clinic = Parameter.Clinic,
                ParameterType = Parameter.ParameterType,
                Product = Parameter.Product,
                Veterinarian = Parameter.Veterinarian
            };
        }

        protected override Task DoSignIn()
        {
            // The screen is rebuilt after a login only through the LoginFromPDPMessage
            // subscription made in Init.
            return NavigationService.Navigate<LoginViewModel, LoginParameter>(new LoginParameter(LoginSource.RxInfoMain) { IsContinueAsGuestVisible = true });
        }

        private Task DoSubmit()
        {
            // Submit hands the edited Parameter back to the caller, while Cancel returns null, so
            // the caller can tell the two apart.
            return NavigationService.Close(this, Parameter);
        }

        private Task DoCancel()
        {
            return NavigationService.Close<RxInfoParameter>(this, null);
        }
    }
}
