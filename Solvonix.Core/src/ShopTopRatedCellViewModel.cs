/*
 * Holds the bindable state for a top rated shop cell with three item slots: left, center and
 * right. Each slot has an image path, a title, a Category, a Filter, accessibility text and a
 * command. The constructor sets only the title and title color. Every slot property and command
 * starts null and is filled in by whoever creates the cell, so the cell runs no logic of its own
 * when an item is tapped.
 */
using System.Drawing;
using MvvmCross.Commands;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class ShopTopRatedCellViewModel : BaseCellViewModel
    {
        private string _title;
        private Color _TitleColor;

        #region ShopTopCategoryHorizontalSliderCellViewModel

        /// <summary>
        /// Backing fields for the three slots, each with the same five values. Every field is
        /// exposed through SetProperty, so changes made after construction notify bindings.
        /// </summary>
        private string _leftItemImagePath;
        private string _leftItemTitle;
        private Category _leftItemCategory;
        private Filter _leftItemFilter;
        private string _LeftItemAccessibilityText;

        private string _rightItemImagePath;
        private string _rightItemTitle;
        private Category _rightItemCategory;
        private Filter _rightItemFilter;
        private string _RightItemAccessibilityText;

        private string _centerItemImagePath;
        private string _centerItemTitle;
        private Category _centerItemCategory;
        private Filter _centerItemFilter;
        private string _CenterItemAccessibilityText;

        /// <summary>
        /// The commands are settable properties rather than created here, so the owner decides what
        /// each item does. Until set, they are null.
        /// </summary>
        private IMvxCommand _leftItemCommand;
        private IMvxCommand _centerItemCommand;
        private IMvxCommand _rightItemCommand;

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public Color TitleColor
        {
            get => _TitleColor;
            set => SetProperty(ref _TitleColor, value);
        }

        public IMvxCommand LeftItemCommand
        {
            get => _leftItemCommand;
            set => SetProperty(ref _leftItemCommand, value);
        }

        public IMvxCommand CenterItemCommand
        {
            get => _centerItemCommand;
            set => SetProperty(ref _centerItemCommand, value);
        }

        public IMvxCommand RightItemCommand
        {
            get => _rightItemCommand;
            set => SetProperty(ref _rightItemCommand, value);
        }

        public string LeftItemImagePath
        {
            get => _leftItemImagePath;
            set => SetProperty(ref _leftItemImagePath, value);
        }

        public string LeftItemTitle
        {
            get => _leftItemTitle;
            set => SetProperty(ref _leftItemTitle, value);
        }

        /// <summary>
        /// Each slot's Category and Filter are stored for the owner's code to read. Nothing in this
        /// class uses them.
        /// </summary>
        public Category LeftItemCategory
        {
            get => _leftItemCategory;
            set => SetProperty(ref _leftItemCategory, value);
        }

        public Filter LeftItemFilter
        {
            get => _leftItemFilter;
            set => SetProperty(ref _leftItemFilter, value);
        }

        /// <summary>
        /// Accessibility text for each slot is also supplied from outside. This class builds none
        /// itself.
        /// </summary>
        public string LeftItemAccessibilityText
        {
            get => _LeftItemAccessibilityText;
            set => SetProperty(ref _LeftItemAccessibilityText, value);
        }

        public string CenterItemImagePath
        {
            get => _centerItemImagePath;
            set => SetProperty(ref _centerItemImagePath, value);
        }

        public string CenterItemTitle
        {
            get => _centerItemTitle;
            set => SetProperty(ref _centerItemTitle, value);
        }

        public Category CenterItemCategory
        {
            get => _centerItemCategory;
            set => SetProperty(ref _centerItemCategory, value);
        }

        public Filter CenterItemFilter
        {
            get => _centerItemFilter;
            set => SetProperty(ref _centerItemFilter, value);
        }

        public string CenterItemAccessibilityText
        {
            get => _CenterItemAccessibilityText;
            set => SetProperty(ref _CenterItemAccessibilityText, value);
        }

        public string RightItemImagePath
        {
            get => _rightItemImagePath;
            set => SetProperty(ref _rightItemImagePath, value);
        }

        public string RightItemTitle
        {
            get => _rightItemTitle;
            set => SetProperty(ref _rightItemTitle, value);
        }

        public Category RightItemCategory
        {
            get => _rightItemCategory;
            set => SetProperty(ref _rightItemCategory, value);
        }

        public Filter RightItemFilter
        {
            get => _rightItemFilter;
            set => SetProperty(ref _rightItemFilter, value);
        }

        public string RightItemAccessibilityText
        {
            get => _RightItemAccessibilityText;
            set => SetProperty(ref _RightItemAccessibilityText, value);
        }

        #endregion

        /// <summary>
        /// Both parameters are optional. A null title becomes "Shop Top Rated" before title-casing,
        /// and a default color becomes charcoal.
        /// </summary>
        public ShopTopRatedCellViewModel(string title = null, Color titleColor = default)
        {
            // The fields are written directly, so no property change is raised during
            // construction.
            _title = (title ?? "Shop Top Rated").ToTitleCase();

            _TitleColor = titleColor == default ? Colors.SolvonixNewCharcoal : titleColor;

        }
    }
}
