/*
 * Builds the prescription review list from the incoming RxInfoParameter: a pet section, a vet or
 * clinic section and, for guests, a sign-in cell. ReloadDataAsync rebuilds every cell from
 * Parameter and sets IsInfoComplete, which gates SubmitCommand. It runs again after init, login,
 * pet updates, pet selection and vet selection. Selection handlers open child screens, and when
 * one returns an RxInfoParameter it goes through SetParameter and the list is reloaded. Submit
 * closes the screen with Parameter as its result; Cancel closes it with null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.Core.Resources;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class RxInfoMainViewModel : BaseListViewModel<RxInfoParameter, RxInfoParameter>
    {
        public IMvxCommand _submitCommand;
        public IMvxCommand _cancelCommand;
        bool _isInfoComplete;
        VeterinarianClinic _selectedClinic;
        Veterinarian _selectedVet;
        List<Pet> _usersPets;
        Pet _guestPet;

        /// <summary>
        /// The command is created on first access, and its can-execute check reads IsInfoComplete,
        /// so the enabled state only updates when the setter below raises the change.
        /// </summary>
        public IMvxCommand SubmitCommand => _submitCommand ?? (_submitCommand = new MvxAsyncCommand(DoSubmit, () => { return IsInfoComplete; }));

        public IMvxCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new MvxAsyncCommand(DoCancel));

        public bool IsInfoComplete
        {
            get => _isInfoComplete;
            set
            {
                SetProperty(ref _isInfoComplete, value);
                // Raised on every assignment, even when the value is unchanged, so a bound submit
                // button is re-evaluated after each reload.
                SubmitCommand.RaiseCanExecuteChanged();
            }
        }

        public override bool HandleSelection => true;

        public override bool HandleNavigation => false;

        public RxInfoMainViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = "Review Prescription";

            // When a PetUpdatedMessage arrives, its AddedPet becomes the selected pet and the
            // whole list is rebuilt.
            SubscribeForMessage<PetUpdatedMessage>(OnPetUpdated);
        }

        async void OnPetUpdated(PetUpdatedMessage obj)
        {
            Parameter.Pet = obj.AddedPet;
            await ReloadDataAsync();
        }

        protected override Task Init(RxInfoParameter parameter)
        {
            // A pet with no Id is kept as a guest pet so that LoadUsersPetsAsync can append it to
            // the account's pets once the user is signed in.
            if (parameter.Pet != null && parameter.Pet.Id == null)
                _guestPet = parameter.Pet;

            if (!AccountService.IsUserLoggedIn)
            {
                // Only guests subscribe, so signing in from this flow rebuilds the list with the
                // account's pets and the signed-in navigation targets.
                SubscribeForMessage<LoginFromPDPMessage>(HandleLogin, true, true);
            }
            return ReloadDataAsync();
        }

        async void HandleLogin(LoginFromPDPMessage obj)
        {
            await ReloadDataAsync();
        }

        protected override async Task ReloadDataAsync()
        {
            // For a guest whose product requires login, the list is only a sign-in cell;
            // IsInfoComplete keeps its previous value.
            if (!AccountService.IsUserLoggedIn && Parameter.Product.RxRequiresLogin)
            {
                var listItems = new MvxObservableCollection<BaseCellViewModel>();
                listItems.Add(new RxSignInCellViewModel(new MvxAsyncCommand(DoSignIn)));
                ListItems = listItems;
                return;
            }

            // Pets load before the pet section is built because LoadUsersPetsAsync may assign a
            // default Parameter.Pet.
            if (AccountService.IsUserLoggedIn)
                await LoadUsersPetsAsync();

            bool isValid = false;
            var cells = new List<BaseCellViewModel>();

            if (Parameter.Pet != null)
            {
                // An invalid pet gets an error cell in place of the header, but its info and
                // add/edit cells are still shown.
                if (!Parameter.Pet.IsValidRx())
                {
                    cells.Add(new RxPetErrorCellViewModel());
                }
                else
                {
                    cells.Add(new HeaderTitleCellViewModel(strings.pet_information.ToTitleCase()));
                }

                cells.Add(new RxPetInfoCellViewModel(Parameter.Pet, SolvonixStaticDataService.StaticData.ListOfPetTypes));
                // ToggleExpanded is handed to this cell, and it inserts or removes the pet choice
                // rows directly after it.
                cells.Add(new RxAddEditPetCellViewModel(ToggleExpanded));

                isValid = Parameter.Pet.IsValidRx();
            }
            else
            {
                cells.Add(new HeaderTitleCellViewModel(strings.pet_information.ToTitleCase()));
                // With no pet, isValid stays false, so submit stays disabled until a pet is added
                // through EditPetProfileViewModel.
                cells.Add(new IconDetailNavigationCellViewModel("Add your pet information", string.Empty, string.Empty, true, true, typeof(EditPetProfileViewModel), new PetParameter { Pet = new Pet { TypeId = "-1" }, HasExactWeight = true, IsRx = true, Product = Parameter.Product }));
            }

            var hasVetInformation = false;
            cells.Add(new HeaderTitleCellViewModel(strings.vet_information.ToTitleCase()));

            string label = "";
            var sbDetail = new StringBuilder();

            if (Parameter.Clinic != null)
            {
                // With a vet name, the label is the vet's full name and the clinic name moves into
                // the detail; without one, the label is the clinic name, or empty if that is
                // blank. Example: vet "A B" at clinic "C" gives label "A B" and a detail starting
                // "C".
                var hasVetName = Parameter.Veterinarian != null && !string.IsNullOrEmpty(Parameter.Veterinarian.Name?.FullName);
                if (!hasVetName)
                {
                    if (!string.IsNullOrWhiteSpace(Parameter.Clinic.Name))
                    {
                        label = Parameter.Clinic.Name;
                    }
                }
                else
                {
                    label = Parameter.Veterinarian.Name.FullName;
                    if (!string.IsNullOrWhiteSpace(Parameter.Clinic.Name))
                    {
                        sbDetail.AppendLine(Parameter.Clinic.Name);
                    }
                }

                var streetCityStateZip = Parameter.Clinic.FullAddress?.GetStreetCityStateZip();
                // Commas are stripped before the blank test, so an address string made only of
                // commas and spaces is left out.
                if (!string.IsNullOrWhiteSpace(streetCityStateZip?.Replace(",", "")))
                    sbDetail.AppendLine(streetCityStateZip);

                if (!string.IsNullOrWhiteSpace(Parameter.Clinic.Phone))
                {
                    // The extra blank line before the phone is added only when a vet name took the
                    // label.
                    if (hasVetName)
                        sbDetail.AppendLine("");

                    sbDetail.AppendLine($"Phone Number: {Parameter.Clinic.Phone}");
                }

                // Signed-in users get a VetListParameter in Selection mode that wraps Parameter;
                // guests get Parameter itself. ItemSelectedAsync tells the two apart by the
                // parameter's type.
                if (AccountService.IsUserLoggedIn)
                {
                    cells.Add(new RxVetClinicCellViewModel(label, sbDetail.ToString(), "", true, true, typeof(VetListViewModel), new VetListParameter { Mode = VetListViewModelMode.Selection, RxInfoParameter = Parameter }));
                }
                else
                {
                    cells.Add(new RxVetClinicCellViewModel(label, sbDetail.ToString(), "", true, true, typeof(RxInfoVetSearchViewModel), Parameter));
                }
                // Any clinic counts as vet information, even one with no vet and no name.
                hasVetInformation = true;
            }
            else
            {
                label = "Add your vet information";
                if (AccountService.IsUserLoggedIn)
                {
                    cells.Add(new IconDetailNavigationCellViewModel(label, sbDetail.ToString(), "", true, true, typeof(VetListViewModel), new VetListParameter { Mode = VetListViewModelMode.Selection, RxInfoParameter = Parameter }));
                }
                else
                {
                    cells.Add(new IconDetailNavigationCellViewModel(label, sbDetail.ToString(), "", true, true, typeof(RxInfoVetSearchViewModel), Parameter));
                }
            }

            // Example: a valid pet with no clinic gives true && false, so submit stays disabled.
            IsInfoComplete = isValid && hasVetInformation;
            if (!AccountService.IsUserLoggedIn)
            {
                cells.Add(new RxSignInCellViewModel(new MvxAsyncCommand(DoSignIn)));
            }
            // Replacing the collection drops any pet rows that ToggleExpanded inserted, so a
            // reload always shows the list collapsed.
            ListItems = new MvxObservableCollection<BaseCellViewModel>(cells);

            _selectedClinic = Parameter.Clinic;
            _selectedVet = Parameter.Veterinarian;
        }

        /// <summary>
        /// Runs inside GetFromApi: it fetches the account's pets, appends the guest pet, then
        /// either picks a default pet or swaps in the current one.
        /// </summary>
        Task LoadUsersPetsAsync() => GetFromApi(async () =>
        {
            _usersPets = await AccountService.GetPetsAsync();

            if (_guestPet != null)
                _usersPets.Add(_guestPet);

            if (Parameter.Pet == null && _usersPets != null && _usersPets.Any())
            {
                SetDefaultPet();
            }
            else if (Parameter.Pet != null && !string.IsNullOrEmpty(Parameter.Pet.Id))
            {
                // The account's copy of the selected pet is replaced by Parameter's instance, so
                // later rows show its edited values; that pet moves to the end of the list.
                var pet = _usersPets.FirstOrDefault(x=> x.Id == Parameter.Pet.Id);
                if(pet != null)
                {
                    _usersPets.Remove(pet);
                    _usersPets.Add(Parameter.Pet);
                }    
            }
        });

        void SetDefaultPet()
        {
            var pet = GetCurrentPet(_usersPets);
            //validate for rx
            pet.WeightId = string.Empty;
            pet.WeightInLbs = null;
            Parameter.Pet = pet;
        }

        /// <summary>
        /// Returns the pet whose Id matches Settings.CurrentPetId, unless that is "-1". Otherwise
        /// it falls back to the first pet and stores that pet's Id in settings. Returns null for a
        /// null or empty list. Example: with "-1" and pets [p1, p2], settings become p1.Id and p1
        /// is returned.
        /// </summary>
        internal Pet GetCurrentPet(List<Pet> pets)
        {
            Pet pet = null;
            if (pets != null && pets.Count() > 0)
            {
                if (Settings.CurrentPetId != "-1")
                {
                    pet = pets.Where(p => p.Id.Equals(Settings.CurrentPetId)).FirstOrDefault();
                }

                if (pet == null)
                {
                    Settings.CurrentPetId = pets[0].Id;
                    pet = pets.Where(p => p.Id.Equals(Settings.CurrentPetId)).FirstOrDefault();
                }
            }

            return pet;
        }

        void ToggleExpanded(bool isExpanded)
        {
            // New rows go right after the add/edit cell, so its position is the insertion anchor.
            var index = ListItems.IndexOf(ListItems.OfType<RxAddEditPetCellViewModel>().FirstOrDefault());
            if (isExpanded == true)
            {
                if (AccountService.IsUserLoggedIn && _usersPets != null && _usersPets.Any())
                {
                    index++;
                    // The selected pet is moved to the front so it becomes the first, checked row.
                    var pet = _usersPets.FirstOrDefault(x => x.Id == Parameter.Pet.Id);
                    _usersPets.Remove(pet);
                    _usersPets.Insert(0, pet);

                    foreach (var usersPet in _usersPets)
                    {
                        bool isChecked = Parameter.Pet.Id == usersPet.Id;
                        ListItems.Insert(index, new RxSmallPetInfoCellViewModel(CreateRxParameterFromPet(usersPet), async () =>
                        {
                            await NavigationService.Navigate<PetParameter>(typeof(EditPetProfileViewModel), new PetParameter { Pet = usersPet, HasExactWeight = true, IsRx = true, Product = Parameter.Product });
                        }, isChecked));

                        // The index advances so rows keep their order. Example: with the add/edit
                        // cell at 4 and three pets, the rows land at 5, 6 and 7 and the Add New
                        // Pet cell at 8.
                        index++;
                    }
                    ListItems.Insert(index, new AddCellViewModel("Add New Pet", typeof(EditPetProfileViewModel), new PetParameter { Pet = new Pet { TypeId = "-1" }, NewPetImageData = null, HasExactWeight = true, IsRx = true, Product = Parameter.Product }));
                }
                else
                {
                    // For guests, or users with no pets, a single checked row is built from
                    // Parameter itself.
                    ListItems.Insert(index + 1, new RxSmallPetInfoCellViewModel(Parameter, async () =>
                    {
                        await NavigationService.Navigate<PetParameter>(typeof(EditPetProfileViewModel), new PetParameter { Pet = Parameter.Pet, HasExactWeight = true, IsRx = true, Product = Parameter.Product });
                    }, true));
                }
            }
            else
            {
                // ToList copies the matches first, because removing items while enumerating
                // ListItems would throw.
                foreach (var item in ListItems.OfType<RxSmallPetInfoCellViewModel>().ToList())
                {
                    ListItems.Remove(item);
                }
                if (ListItems.OfType<AddCellViewModel>().Any())
                {
                    // Only one AddCellViewModel is inserted on expand, so removing the first one
                    // is enough.
                    ListItems.Remove(ListItems.OfType<AddCellViewModel>().First());
                }
            }
        }

        public override async Task ItemSelectedAsync(BaseCellViewModel item)
        {
            if (item is RxSmallPetInfoCellViewModel cell)
            {
                // The list reloads only when a pet with a different Id is picked.
                if (cell.Parameter.Pet.Id != Parameter.Pet.Id)
                {
                    Parameter.Pet = cell.Parameter.Pet;
                    await ReloadDataAsync();
                }
            }

            if (item is IconDetailNavigationCellViewModel iconCell)
            {
                if (iconCell.ViewModelDestination == typeof(VetListViewModel))
                {
                    try
                    {
                        // A non-null result replaces Parameter and triggers a reload. Any
                        // exception from this navigation is caught, which leaves the list as it
                        // was.
                        var result = await NavigationService.Navigate<VetListViewModel, VetListParameter, RxInfoParameter>(iconCell.ParameterValue as VetListParameter);
                        if (result != null)
                        {
                            SetParameter(result);
                            await ReloadDataAsync();
                            return;
                        }
                    }
                    catch (Exception)
                    {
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
                else if (iconCell.ViewModelDestination == typeof(EditPetProfileViewModel))
                {
                    // No result comes back from this navigation; the list changes only if a
                    // PetUpdatedMessage arrives later.
                    await NavigationService.Navigate<PetParameter>(typeof(EditPetProfileViewModel), iconCell.ParameterValue as PetParameter);
                }
            }

            // Clinic cells navigate to VetListViewModel for signed-in users. For a guest the cell's
            // parameter is an RxInfoParameter, so the vet search screen is opened instead.
            if (item is RxVetClinicCellViewModel cellClinic)
            {
                RxInfoParameter result;
                if (cellClinic.ParameterValue is RxInfoParameter rxParameter)
                    result = await NavigationService.Navigate<RxInfoVetSearchViewModel, RxInfoParameter, RxInfoParameter>(rxParameter);
                else
                    result = await NavigationService.Navigate<VetListViewModel, VetListParameter, RxInfoParameter>(cellClinic.ParameterValue as VetListParameter);
                if (result != null)
                {
                    SetParameter(result);
                    await ReloadDataAsync();
                }
            }
        }

        /// <summary>
        /// Each pet row gets a full parameter carrying the current clinic, vet, product and type,
        /// and ItemSelectedAsync later reads its Pet.
        /// </summary>
        private RxInfoParameter CreateRxParameterFromPet(Pet pet)
        {
            var rxInfoParameter = new RxInfoParameter
            {
                Pet = pet,
                Clinic = Parameter.Clinic,
                ParameterType = Parameter.ParameterType,
                Product = Parameter.Product,
                Veterinarian = Parameter.Veterinarian
            };

            return rxInfoParameter;
        }

        protected override Task DoSignIn()
        {
            // Opens login with the continue-as-guest option visible, tagged with RxInfoMain as the
            // source.
            return NavigationService.Navigate<LoginViewModel, LoginParameter>(new LoginParameter(LoginSource.RxInfoMain) { IsContinueAsGuestVisible = true });
        }

        /// <summary>
        /// The caller receives Parameter with the chosen pet and vet as its result.
        /// </summary>
        private Task DoSubmit() => NavigationService.Close<RxInfoParameter>(this, Parameter);

        /// <summary>
        /// A null result tells the caller that nothing was confirmed.
        /// </summary>
        private Task DoCancel() => NavigationService.Close<RxInfoParameter>(this, null);
    }
}
