/*
 * Lists the account's veterinarians as cell view models loaded from AccountService, and lets the
 * user add, remove or pick one. RefreshViewAsync does the loading and swaps in a new ListItems
 * collection. It runs on Start, on pull-to-refresh, on each VetChangedMessage and after each
 * removal. Parameter.Mode decides whether cells are built for editing and whether a tap returns a
 * choice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;

namespace Solvonix.Core
{

    [Migration.Core.Attributes.MvxViewWithXamarinForms]
    public class VetListViewXFViewModel : BaseListViewModel<VetListParameter, RxInfoParameter>, IMenuAddViewModel
    {
        public IMvxCommand AddCommand { get; private set; }

        public override bool HandleSelection => true;

        public VetListViewXFViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = strings.Veterinarians;
            AddCommand = new MvxAsyncCommand(DoAddVet);

            // Any VetChangedMessage reloads the whole list, so changes made on other screens show
            // up here.
            SubscribeForMessage<VetChangedMessage>(async a =>
            {
                await RefreshViewAsync();
            });
        }

        public override bool SupportPullRefresh => true;

        public override void Start()
        {
            base.Start();
            // The load is not awaited, so Start returns before the vets arrive.
            _ = RefreshViewAsync();
        }

        protected override Task ReloadDataAsync()
        {
            return RefreshViewAsync();
        }

        private Task RefreshViewAsync()
        {
            return GetFromApi(async () =>
            {
                var listItems = new List<BaseCellViewModel>();

                var vets = await AccountService.GetVetsAsync();

                listItems.AddRange(vets.Select(x =>
                {
                    // Vets flagged IsVetSource get their own cell type. Both cell types get
                    // RemoveVetAsync as their delete callback and an editing flag that is true
                    // only in Editing mode.
                    if (!x.IsVetSource)
                    {
                        return new VetCellViewModel(x, RemoveVetAsync, Parameter.Mode == VetListViewModelMode.Editing);
                    }

                    return new VetSourceVetCellViewModel(x, RemoveVetAsync, Parameter.Mode == VetListViewModelMode.Editing);
                }).ToList());

                ListItems = new MvxObservableCollection<BaseCellViewModel>(listItems);

            }, RefreshViewAsync);
        }

        private async Task RemoveVetAsync(string vetId)
        {
            await GetFromApi(async () =>
            {
                await AccountService.DeleteVetAsync(vetId);
            }, null, true, "", false);

            // Reloading after the delete removes the deleted vet from ListItems.
            await RefreshViewAsync();
        }

        private Task DoAddVet()
        {
            // Reuses the caller's RxInfoParameter when there is one, so its data carries on to the
            // search screen.
            var rxParameter = Parameter.RxInfoParameter ?? new RxInfoParameter();
            rxParameter.ParameterType = RxInfoParameterType.VetList;

            return NavigationService.Navigate<RxInfoParameter>(
                typeof(RxInfoVetSearchViewModel),
                rxParameter);
        }

        /// <summary>
        /// Does no setup; the parameter is read later through Parameter.
        /// </summary>
        protected override Task Init(VetListParameter parameter)
        {
            return Task.CompletedTask;
        }

        public override Task ItemSelectedAsync(BaseCellViewModel item)
        {
            if (Parameter.Mode == VetListViewModelMode.Selection)
            {
                // In Selection mode, Parameter.RxInfoParameter must not be null here. Other item
                // types and modes return without doing anything.
                if (item is VetCellViewModel vvm)
                {
                    Parameter.RxInfoParameter.Veterinarian     = vvm.VetInfo.Veterinarian;
                    Parameter.RxInfoParameter.Clinic = vvm.VetInfo.VeterinarianClinic;
                    return NavigationService.Close(this, Parameter.RxInfoParameter);
                }
            }

            return Task.CompletedTask;
        }

    }
}
