/*
 * A modal-capable screen of checkboxes, built from the options in the navigation parameter, with
 * an optional free-text "Other" row at the end. Init stores the options and title, then builds one
 * row per option. Each reload rebuilds the rows from the stored options. SaveCommand gathers the
 * ids of the checked rows and checks the Other text. It then closes the screen and publishes a
 * message carrying the ids, the selection type and the Other value.
 */
using MvvmCross.Commands;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Solvonix.Core
{
    public class MultiSelectCheckBoxListViewModel : BaseListViewModel<CheckBoxParameter>
    {
        private IMvxCommand _saveCommand;
        private List<CheckBoxModel> _listItems;
        private bool _isModal;

        public bool IsModal { get { return _isModal; } }
        public IMvxCommand SaveCommand => _saveCommand ?? (_saveCommand = new MvxCommand(DoSave));
        public Action<CheckBoxModel> SelectionChanged { get; set; }

        public MultiSelectCheckBoxListViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices) { }

        public override bool HandleSelection => false;
        public override bool HandleNavigation => false;

        protected override async Task Init(CheckBoxParameter parameter)
        {
            // The parameter's list itself is kept, so DoReset writes IsSelected back into the
            // caller's models.
            _listItems = parameter.CheckBoxes;
            ViewTitle = parameter.Title.ToTitleCase();
            _isModal = parameter.IsModal;
            await RefreshDataAsync();
        }

        protected override async Task ReloadDataAsync()
        {
            await RefreshDataAsync();
        }

        private Task RefreshDataAsync()
        {
            // With a null or empty option list, ListItems is left as it was and no Other row is
            // added either.
            if (_listItems != null && _listItems.Count > 0)
            {
                ListItems = new MvvmCross.ViewModels.MvxObservableCollection<BaseCellViewModel>();

                for (int i = 0; i < _listItems.Count(); i++)
                {
                    // Each row gets the option's id, title and current selection.
                    ListItems.Add(new SmallCheckBoxCellViewModel(_listItems[i].ItemId, _listItems[i].ItemTitle, _listItems[i].IsSelected, null));
                }

                if (Parameter.HasOtherOption)
                {
                    // The Other row is always last and starts with Parameter.OtherValue.
                    ListItems.Add(new CheckBoxEntryCellViewModel(Parameter.OtherValue));
                }
            }

            return Task.FromResult(0);
        }

        private void DoReset()
        {
            for (int i = 0; i < _listItems.Count(); i++)
            {
                _listItems[i].IsSelected = false;
            }

            ReloadDataAsync();
        }

        private async void DoSave()
        {
            // The ids of the checked option rows, in list order; the Other row is not included.
            var events = ListItems.Where(i => (i is SmallCheckBoxCellViewModel)
                && ((SmallCheckBoxCellViewModel)i).CheckBoxValue.IsSelected)
                .Select(i => ((SmallCheckBoxCellViewModel)i).CheckBoxValue.ItemId).ToList();

            string otherValue = string.Empty;
            if (Parameter.HasOtherOption)
            {
                var otherCell = ListItems?.OfType<CheckBoxEntryCellViewModel>().FirstOrDefault();
                // A checked Other row with empty text shows an alert and returns without closing,
                // so the user can type a value. Unchecked, it sends an empty string.
                if (otherCell?.IsChecked == true)
                {
                    if (string.IsNullOrEmpty(otherCell?.OtherEntry.Value))
                    {
                        await UserDialogs.AlertAsync("Please enter a value for Other", "Enter value");
                        return;
                    }
                    else
                    {
                        otherValue = otherCell.OtherEntry.Value;
                    }
                }
            }

            // Closes the screen and publishes the selection in a single step.
            await CloseAndPublish(new MultiSelectOptionsChangedMessage(this, new CheckBoxSelectedParameter(events, Parameter.SelectionType, otherValue)));
        }

        private void DoCancel()
        {
            Close();
        }
    }
}
