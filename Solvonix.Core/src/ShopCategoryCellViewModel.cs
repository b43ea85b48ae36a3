/*
 * Wraps one Category as a bindable list cell. The constructor copies the category's image URL,
 * title and child flag into properties whose setters go through SetProperty. It then derives icon
 * visibility and an accessibility label from those copied values. These derived values are set
 * only once, so later changes to ImagePath or CategoryTitle do not update them.
 */
using MvvmCross.ViewModels;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class ShopCategoryCellViewModel : BaseCellViewModel
    {
        private string _imagePath;
        private string _categoryTitle;
        private bool _hasChildren;
        /// <summary>
        /// The constructor does not set this, so it stays false until a caller sets it.
        /// </summary>
        private bool _seperatorVisible;
        private bool _IsIconVisible;
        private string _categoryTitleAccessibilityLabel;

        #region Properties

        /// <summary>
        /// Assigned in the constructor after the first three property setters have run.
        /// </summary>
        internal readonly Category Category;

        public string ImagePath
        {
            get { return _imagePath; }
            set { SetProperty(ref _imagePath, value); }
        }

        public string CategoryTitle
        {
            get { return _categoryTitle; }
            set { SetProperty(ref _categoryTitle, value); }
        }

        public bool HasChildren
        {
            get { return _hasChildren; }
            set { SetProperty(ref _hasChildren, value); }
        }

        public bool SeperatorVisible
        {
            get { return _seperatorVisible; }
            set { SetProperty(ref _seperatorVisible, value); }
        }

        public bool IsIconVisible
        {
            get { return _IsIconVisible; }
            set { SetProperty(ref _IsIconVisible, value); }
        }

        public string CategoryTitleAccessibilityLabel
        {
            get { return _categoryTitleAccessibilityLabel; }
            set { SetProperty(ref _categoryTitleAccessibilityLabel, value); }
        }
        #endregion

        public ShopCategoryCellViewModel(Category category)
        {
            // Null URL and title become empty strings, and the later checks read these normalized
            // properties, so this order matters.
            ImagePath = category.ImageUrl ?? string.Empty;
            CategoryTitle = category.Title ?? string.Empty;
            HasChildren = category.HasChildren;
            Category = category;
            IsIconVisible = !string.IsNullOrEmpty(ImagePath);
            // For example, the title "Shoes" gives "Shoes Button", while an empty or null title
            // gives an empty label.
            CategoryTitleAccessibilityLabel = !string.IsNullOrEmpty(CategoryTitle) ? CategoryTitle + " Button" : "";
        }
    }
}
