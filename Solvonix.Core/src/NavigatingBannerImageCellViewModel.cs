using System;
using MvvmCross.Commands;

namespace Solvonix.Core
{
    /// <summary>
    /// A banner image that does something when tapped (NavigateAction, run by NavigateCommand).
    /// </summary>
    public class NavigatingBannerImageCellViewModel : BannerImageCellViewModel
    {
        IMvxCommand _navigateCommand;

        /// <summary>
        /// No image and no action: tapping does nothing until NavigateAction is set.
        /// </summary>
        public NavigatingBannerImageCellViewModel() : base(null)
        {
        }

        public NavigatingBannerImageCellViewModel(string imageUrl, Action navigateAction, string accessibilityText = null) : base(imageUrl)
        {
            NavigateAction = navigateAction;
            AccessibilityText = accessibilityText;
        }

        public Action NavigateAction { get; set; }

        public string AccessibilityText { get; set; }

        /// <summary>
        /// NavigateAction is read at tap time, so assigning it after the command exists still takes
        /// effect.
        /// </summary>
        public IMvxCommand NavigateCommand => _navigateCommand ?? (_navigateCommand = new MvxCommand(() => NavigateAction?.Invoke()));
    }
}
