/*
 * Drives the pet selector: it lists the account's pets sorted by name below an Edit/Add header
 * row. A tap on a pet is handled in one of two modes chosen by PetSelectorParameter. With
 * NavigateToPet set, the tap opens that pet's detail screen. Otherwise it makes the pet current by
 * writing Settings.CurrentPetId, publishes MyPetChanged if the Id changed, and closes. The header
 * row's commands open the edit list or start the add-pet flow.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class PetSelectorListViewModel : BaseListViewModel<PetSelectorParameter>
    {
        #region Fields
        private IMvxCommand _doEditPetCommand;
        private IMvxCommand _doAddPetCommand;
        #endregion

        #region Properties
        public IMvxCommand DoEditPetCommand
        {
            // Both commands are created on first read and cached, so repeated refreshes hand the
            // same instances to each new header row.
            get { return _doEditPetCommand ?? (_doEditPetCommand = new MvxAsyncCommand(DoEditPet)); }
        }

        public IMvxCommand DoAddPetCommand
        {
            get { return _doAddPetCommand ?? (_doAddPetCommand = new MvxAsyncCommand(DoAddPet)); }
        }
        #endregion

        public PetSelectorListViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {

        }


        public override bool HandleSelection
        {
            get { return true; }
        }

        public override bool HandleNavigation
        {
            get { return false; }
        }

        public Task RefreshDataAsync()
        {
            return GetFromApi(async () =>
            {
                // Unlike the edit list, this refresh does not close the screen on an empty result.
                // Pets are sorted by name.
                var pets = (await AccountService.GetPetsAsync())?.OrderBy(p => p.Name).ToList();

                // setup list
                ListItems = new MvxObservableCollection<BaseCellViewModel>();

                // add Edit button
                ListItems.Add(new PetSelectorControlsCellViewModel(DoEditPetCommand, "Edit", DoAddPetCommand, "Add Pet"));

                foreach (var pet in pets)
                {
                    // The flag is inverted for the cell, so rows highlight the current pet only
                    // when tapping selects rather than navigates. Positions are 1-based from
                    // IndexOf; the second of three pets gets 2 and 3.
                    ListItems.Add(new PetSelectorCellViewModel(pet, !Parameter.NavigateToPet, pets.IndexOf(pet) + 1, pets.Count));
                }
            }, () => RefreshDataAsync());
        }

        public override async Task ItemSelectedAsync(BaseCellViewModel item)
        {
           await base.ItemSelectedAsync(item);

            // This is an exact type check, so only pet rows react and the header row is ignored.
            if (item.GetType() == typeof(PetSelectorCellViewModel))
            {
                Pet selectedPet = (item as PetSelectorCellViewModel)?.ParameterValue as Pet;
                if (Parameter.NavigateToPet)
                {
                    await NavigationService.Navigate<PetDetailViewModel, PetParameter>(new PetParameter { Pet = selectedPet, ShouldShowMainViewModel = false, IsOnBoarding = false, IsCompleteCare = Parameter.IsCompleteCare });
                }
                else
                {
                    //update current pet store
                    string currentPetId = Settings.CurrentPetId;

                    // A null pet stores "-1" as the current Id; the Id saved above is used to
                    // detect whether the choice changed.
                    if(selectedPet != null)
                    {
                        Settings.CurrentPetId = selectedPet.Id;
                    }
                    else
                    {
                        Settings.CurrentPetId = "-1";
                    }

                    //publish message to reload content based on selected pet only if they selected a different pet than they already had
                    if (currentPetId != Settings.CurrentPetId)
                    {
                        Messenger.Publish(
                            new MyPetChanged(
                                this,
                                Settings.CurrentPetId
                               )
                        );
                    }
                    // The selector closes after any pick in this mode, even when the same pet is
                    // chosen again.
                    await Close();
                }
            }
        }

        private Task DoEditPet()
        {
            return NavigationService.Navigate<PetSelectorListEditViewModel>();
        }

        private Task DoAddPet()
        {
            // Tracking is skipped when no tracking service is available.
            TrackingService?.PostTrackingEvent("pet-selector-add-pet-clicked");
            // Adding starts the intro flow with an empty Pet, flagged as coming from the pet
            // selector and not from onboarding.
            return NavigationService.Navigate<IntroStep1ViewModel, PetParameter>(new PetParameter() { Pet = new Pet(), IsOnBoarding = false, IsPetSelector = true });
        }

        protected override Task Init(PetSelectorParameter parameter)
        {
            // Init does no work of its own; the parameter is read later through Parameter.
            return Task.FromResult(0);
        }
    }
}
