using MvvmCross.Commands;

namespace Solvonix.Core
{
    /// <summary>
    /// An image row of a product list that runs its command when tapped.
    /// </summary>
    public class NavigatingImageCellViewModel : BannerImageCellViewModel
    {
        public NavigatingImageCellViewModel(string imageUrl, IMvxCommand navigateCommand, string accessibilityText) : base(imageUrl)
        {
            NavigateCommand = navigateCommand;
            AccessibilityText = accessibilityText;
        }

        public IMvxCommand NavigateCommand { get; }

        public string AccessibilityText { get; }
    }
}
