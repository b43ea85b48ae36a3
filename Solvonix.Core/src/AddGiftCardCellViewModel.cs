/*
 * Backs a list row for adding a gift card. The constructor's isEnabled flag picks the title color,
 * the forward-arrow image and whether tapping navigates. The IViewModelDestination members name
 * GiftCardEntryViewModel as the target, with a null parameter.
 */
using System;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

using System.Drawing;

namespace Solvonix.Core
{
    public class AddGiftCardCellViewModel : BaseCellViewModel, IViewModelDestination
    {
        private Color _titleColor;
        public Color TitleColor
        {
            get { return _titleColor; }
            set
            {
                SetProperty(ref _titleColor, value);
            }
        }

        private string _accessoryImage;
        public string AccessoryImage
        {
            get { return _accessoryImage; }
            set
            {
                SetProperty(ref _accessoryImage, value);
            }
        }

        public AddGiftCardCellViewModel(bool isEnabled)
        {
            TitleColor = isEnabled ? Colors.SolvonixNewCharcoal : Colors.SolvonixNewDarkGray;
            AccessoryImage = isEnabled ? ImageStrings.btn_arrow_forward : ImageStrings.btn_arrow_forward_disabled;
            _shouldNavigate = isEnabled;
        }

        /// <summary>
        /// Set only by the constructor, so a row built disabled stays non-navigable for its
        /// lifetime; build a new cell to change it.
        /// </summary>
        private bool _shouldNavigate;
        public bool ShouldNavigate => _shouldNavigate;

        public Type ViewModelDestination =>  typeof(GiftCardEntryViewModel);

        public object ParameterValue => null;
    }
}
