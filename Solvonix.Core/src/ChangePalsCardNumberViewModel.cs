/*
 * Lets the user type a loyalty card number in a one-row list and hands it back in a
 * DefaultPalsCardNumberMessage; no request is sent from here. The entry cell is built in Start, so
 * CurrentPalsCardNumber stays null until Start runs.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FluentValidation;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core
{
    public class ChangePalsCardNumberViewModel : BaseListViewModel
    {
        public override bool HandleSelection => false;

        public override bool HandleNavigation => false;

        public EntryCellViewModel CurrentPalsCardNumber { get; set; }

        public IMvxCommand SaveCommand
        {
            // Created on first read; Start passes this same instance to the entry cell.
            get => _saveCommand ?? (_saveCommand = new MvxAsyncCommand(DoSaveAsync));
        }
        IMvxCommand _saveCommand;

        public ChangePalsCardNumberViewModel(IAggregatedServices aggregatesServices) : base(aggregatesServices)
        {
            ViewTitle = "change pals card number";
        }

        public override void Start()
        {
            base.Start();
            var text = "Pals Card Number";
            // The same lowercased text serves as both the label and the hint.
            CurrentPalsCardNumber = new PaddedEntryCellViewModel(text.ToLower(), text.ToLower(), (arg) => NotNullRule(arg), SaveCommand)
            {
                InputType = TextInputType.Numeric,
            };
            var list = new List<BaseCellViewModel>
            {
                CurrentPalsCardNumber,
            };
            ListItems = new MvxObservableCollection<BaseCellViewModel>(list);
        }

        public async Task DoSaveAsync()
        {
            if (!this.HasValidEntries())
            {
                await ShowInvalidEntriesAlert();
                return;
            }

            await GetFromApi(
                async () =>
                {
                    var value = CurrentPalsCardNumber.Value;
                    // The field is cleared before closing, so the entered number travels only in
                    // the message.
                    CurrentPalsCardNumber.Value = string.Empty;
                    await CloseAndPublish(new DefaultPalsCardNumberMessage(this, value));
                },
                null,
                true,
                ""
            );
        }
        private IRuleBuilder<EntryCellViewModel, string> NotNullRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            // Rejects null and empty input; digits are requested only through InputType and are
            // not checked here.
            return arg.NotNull().NotEmpty();
        }
    }
}
