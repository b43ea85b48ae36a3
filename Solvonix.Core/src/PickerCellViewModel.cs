using System.Linq;
using Acr.UserDialogs;
using MvvmCross.Commands;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// A personalization option chosen from a list (drop-down or radio list): shows the chosen
    /// value; ShowOptionsCommand offers the option's values and a choice is handed to the owner's
    /// command with this cell.
    /// </summary>
    public class PickerCellViewModel : BaseCellViewModel, IProductOption
    {
        readonly IMvxAsyncCommand<PickerCellViewModel> _optionSelectedCommand;
        FieldOption _selectedFieldOption;
        IMvxCommand _showOptionsCommand;

        /// <summary>
        /// optionSelectedCommand may be null. A choice then only updates SelectedFieldOption.
        /// </summary>
        public PickerCellViewModel(ProductOption productOption, string title, FieldOption selectedFieldOption, IMvxAsyncCommand<PickerCellViewModel> optionSelectedCommand)
        {
            ProductOption = productOption;
            Title = title;
            SelectedFieldOption = selectedFieldOption;
            _optionSelectedCommand = optionSelectedCommand;
        }

        public ProductOption ProductOption { get; }

        public string Title { get; }

        public FieldOption SelectedFieldOption
        {
            get => _selectedFieldOption;
            set => SetProperty(ref _selectedFieldOption, value);
        }

        public IMvxCommand ShowOptionsCommand => _showOptionsCommand ?? (_showOptionsCommand = new MvxCommand(ShowOptions));

        void ShowOptions()
        {
            var config = new ActionSheetConfig { Title = Title };
            // A null option or option list shows a sheet with only Cancel.
            foreach (var option in ProductOption?.FieldOptions ?? Enumerable.Empty<FieldOption>())
            {
                var value = option;
                config.Add(value.Name, () =>
                {
                    // The selection is set before the command runs, so the owner reads the new
                    // value from this cell.
                    SelectedFieldOption = value;
                    _optionSelectedCommand?.Execute(this);
                });
            }
            // Cancel changes nothing and does not run the command.
            config.SetCancel();
            UserDialogs.Instance.ActionSheet(config);
        }
    }
}
