/*
 * A button cell that wraps a command handed in by its parent and carries bindable accessibility
 * text.
 */
using MvvmCross.Commands;

namespace Solvonix.Core
{
    public class FoodClubFindQualifyingPurchasesCellViewModel : BaseCellViewModel
    {
        private string _AccessibilityText;

        public FoodClubFindQualifyingPurchasesCellViewModel(IMvxCommand btnCommand)
        {
            // Each execution of the wrapper calls Execute on the command that was passed in.
            BtnCommand = new MvxCommand (() => { btnCommand.Execute(); }); ;
        }

        public IMvxCommand BtnCommand { get; set; }

        public string AccessibilityText
        {
            get => _AccessibilityText;
            set => SetProperty(ref _AccessibilityText, value);
        }
    }
}
