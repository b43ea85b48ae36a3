/*
 * Drives the pet edit screen: it loads the account's pets and lists them sorted by name below a
 * Done row. The user can open or delete each pet from its row. The list is rebuilt when the view
 * starts, when a MyPetListNeedsRefresh message arrives, and after a successful delete. Each row
 * gets closures bound to its own pet, so its commands call DoShowPetDetail or DoDeletePet for that
 * pet. A delete publishes MyPetListNeedsRefresh, which also reaches this class's own subscription.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;
using Solvonix.SAL;

namespace Solvonix.Core
{
    public class PetSelectorListEditViewModel : BaseListViewModel
    {
        #region Fields
        private MvxCommand _doCancelEditCommand;
        #endregion

        #region Properties

        public override bool HandleSelection
        {
            get { return true; }
        }

        public override bool HandleNavigation
        {
            get { return false; }
        }

        public MvxCommand DoCancelEditCommand
        {
            // The command is created on first read and cached, so every Done row built here shares
            // one instance.
            get { return _doCancelEditCommand ?? (_doCancelEditCommand = new MvxCommand(DoCancelEditPet)); }
        }
        #endregion

        public PetSelectorListEditViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            // Any publisher of MyPetListNeedsRefresh triggers a reload, including this class after
            // a delete.
            SubscribeForMessage<MyPetListNeedsRefresh>(OnPetListChanged, onMainThread: false);
        }

        private void OnPetListChanged(MyPetListNeedsRefresh message)
        {
            // The reload task is discarded, so the handler returns before the list is rebuilt.
            ReloadDataAsync();
        }

        public override void Start()
        {
            base.Start();
            ReloadDataAsync();
        }

        protected override Task ReloadDataAsync()
        {
            return RefreshDataAsync();
        }

        protected Task RefreshDataAsync()
        {
            // The second delegate passed to GetFromApi calls this same refresh again.
            return GetFromApi(async () =>
            {
                // The null-conditional keeps a null result from GetPetsAsync as null instead of
                // throwing at OrderBy. Pets are sorted by Name with the default comparer.
                var pets = (await AccountService.GetPetsAsync())?.OrderBy(p => p.Name).ToList();

                // When the account has no pets there is nothing to edit, so the screen closes.
                if (pets == null || pets?.Count() == 0)
                {
                    await Close();
                }

                // setup list
                ListItems = new MvxObservableCollection<BaseCellViewModel>();

                // add Done button
                ListItems.Add(new CancelCellViewModel("Done", DoCancelEditCommand));

                // Pet rows follow the sorted order, after the Done row at index 0.
                for (int i = 0; i < pets.Count(); i++)
                {
                    // This local is fresh on each iteration, so each pair of closures below acts
                    // on its own pet rather than on the last one.
                    var pet = pets[i];

                    var del = new Action(() => { DoDeletePet(pet); });
                    var show = new Action(() => { DoShowPetDetail(pet); });
                    var cell = new PetSelectorEditCellViewModel(pet, del, show);

                    ListItems.Add(cell);
                
            }
            }, () => RefreshDataAsync());
        }

        private Task DoShowPetDetail(Pet pet)
        {
            if (pet != null)
            {
                return NavigationService.Navigate<EditPetProfileViewModel, PetParameter>(new PetParameter() { Pet = pet, ShouldShowMainViewModel = false, IsOnBoarding = false });
            }

            return Task.CompletedTask;
        }

        private async void DoDeletePet(Pet pet)
        {
            if (pet != null)
            {
                AlertConfig alert = null;
                // Nothing is deleted unless the user confirms the dialog.
                if (await UserDialogs.ConfirmAsync($"Are you sure you want to delete {pet.Name}'s profile from your account?  This cannot be undone."))
                {
                    try
                    {
                        await AccountService.DeletePetAsync(pet.Id);
                    }
                    catch (Exception ex)
                    {
                        // A failed delete becomes an alert; the list is then left as it is and no
                        // message is published.
                        alert = await CreateAlertConfig(ex);
                    }

                    if (alert != null)
                    {
                        await UserDialogs.AlertAsync(alert);
                    }
                    else
                    {
                        // On success, other screens are told to refresh their pet lists before
                        // this list reloads itself.
                        Messenger.Publish(new MyPetListNeedsRefresh(this, new NullParam()));
                        await ReloadDataAsync();
                    }
                }
            }
        }

        private void DoCancelEditPet()
        {
            // The task from Close is not awaited.
            Close();
        }
    }
}
