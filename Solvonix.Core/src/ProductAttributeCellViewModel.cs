using MvvmCross.Commands;

namespace Solvonix.Core
{
    /// <summary>
    /// One detail section of a product detail (its title, and its text once expanded); its layout is the droid template.
    /// </summary>
    public class ProductAttributeCellViewModel : BaseCellViewModel
    {
        bool _isExpanded;
        IMvxCommand _toggleExpandCommand;

        public ProductAttributeCellViewModel(string title, string text)
        {
            Title = title;
            Text = text;
        }

        public string Title { get; }
        public string Text { get; }
        public string Icon => IsExpanded ? ImageStrings.ic_minus_collapse : ImageStrings.ic_plus_expand;
        public string AccessibilityText => IsExpanded ? $"{Title}. {Text}" : $"{Title}, collapsed";

        public bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                SetProperty(ref _isExpanded, value);
                RaisePropertyChanged(string.Empty);
            }
        }

        public IMvxCommand ToggleExpandCommand => _toggleExpandCommand ?? (_toggleExpandCommand = new MvxCommand(() => IsExpanded = !IsExpanded));
    }
}
